/*
 * On start, requests a fixed web address and loads the Main scene only if the request succeeds and
 * the reply text equals one fixed expected string.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class WWWW : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
		StartCoroutine (LoadTexture ());
	}
	IEnumerator LoadTexture()
	{
		WWW www1 = new WWW("Http://203.0.113.10/Book.php");
		yield return www1;

		if (www1.error == null) {
			if (www1.text == "EXPECTED_RESPONSE_TOKEN") {
				Application.LoadLevel ("Main");
			}
		}
	}
}
