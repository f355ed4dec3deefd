/*
 * Logs a message whenever the A key goes down. next and nextA do nothing.
 */
using UnityEngine;

public class test : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	public void next(){
	}
	public void nextA(){
	}

	// Update is called once per frame
	void Update () {
		if(Input.GetKeyDown(KeyCode.A)){
			print ("AAADown");
		}



		Input.GetKeyUp (KeyCode.A);
	}



}
