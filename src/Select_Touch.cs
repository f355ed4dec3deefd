/*
 * Declares a component whose Start and Update are empty, so attaching it runs no logic.
 */
using UnityEngine;

public class Select_Touch : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
