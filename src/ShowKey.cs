/*
 * One second after start, and every second after that, shows as many of the Child objects as the
 * saved Key0 count, in array order.
 */
using UnityEngine;

public class ShowKey : MonoBehaviour {
	/// <summary>
	/// Child needs at least four entries, or the indexing in loopShow throws.
	/// </summary>
	public Transform[] Child;
	// Use this for initialization
	void Start () {
		InvokeRepeating ("loopShow",1,1);
	}

	void loopShow() {
		int keys = PlayerPrefs.GetInt ("Key0", 0);
		print ("Key" + keys);

		// For example, Key0 = 2 shows Child[0] and Child[1] and hides the other two. Values below
		// 0 or above 4 match no case and leave the current display as it is.
		switch (keys) {
		case 0:
			Child [0].gameObject.SetActive (false);
			Child [1].gameObject.SetActive (false);
			Child [2].gameObject.SetActive (false);
			Child [3].gameObject.SetActive (false);
			break;
		case 1:
			Child [0].gameObject.SetActive (true);
			Child [1].gameObject.SetActive (false);
			Child [2].gameObject.SetActive (false);
			Child [3].gameObject.SetActive (false);
			break;
		case 2:
			Child [0].gameObject.SetActive (true);
			Child [1].gameObject.SetActive (true);
			Child [2].gameObject.SetActive (false);
			Child [3].gameObject.SetActive (false);
			break;
		case 3:
			Child [0].gameObject.SetActive (true);
			Child [1].gameObject.SetActive (true);
			Child [2].gameObject.SetActive (true);
			Child [3].gameObject.SetActive (false);
			break;
		case 4:
			Child [0].gameObject.SetActive (true);
			Child [1].gameObject.SetActive (true);
			Child [2].gameObject.SetActive (true);
			Child [3].gameObject.SetActive (true);
			break;
		}
	}
	// Update is called once per frame
	void Update () {

	}
}
