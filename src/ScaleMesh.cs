/*
 * Pulses the object's height: the Y scale swings between 1 and 1 + Scale + 0.03, rising over one
 * third of a second and falling over the next.
 */
using UnityEngine;

public class ScaleMesh : MonoBehaviour {
	public float Scale;
	float pulse;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		pulse = Mathf.PingPong (Time.time*3 ,1);
		transform.localScale =   Vector3.one + (Vector3.up* ((Scale+0.03f) * pulse));
	}
}
