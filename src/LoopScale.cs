/*
 * Pulses the object's uniform scale between 80% and 100% of Scale, rising and falling once per
 * second.
 */
using UnityEngine;

public class LoopScale : MonoBehaviour {
    private float pulse;
    public float Scale;
    void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
        pulse = Mathf.PingPong(Time.time * 2, 1);
        transform.localScale=Vector3.one*(Scale* (0.8f+0.2f*pulse));
        
    }
}
