/*
 * Empty behaviour: Start and Update do nothing, so attaching it has no effect.
 */
using UnityEngine;
public class looppower : MonoBehaviour {

	void Start () {


    }

    // Update is called once per frame
    void Update () {
		
	}
}
