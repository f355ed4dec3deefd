/*
 * Next loads the scene whose name is passed in, replacing the current one.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
public class NextLevel : MonoBehaviour {

    // Use this for initialization
    void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

    public void Next(string sceneName)
    {
        SceneManager.LoadScene(sceneName);
    }
}
