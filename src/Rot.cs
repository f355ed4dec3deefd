/*
 * Turns the object about its Z axis at -10 degrees per second, independent of frame rate.
 */
using UnityEngine;

public class Rot : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		transform.Rotate (0, 0, -Time.deltaTime*10);
	}
}
