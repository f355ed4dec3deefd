/*
 * Loads the "Base" scene 0.1 seconds after this object starts.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Nextlevel02 : MonoBehaviour {

    // Use this for initialization
    void Start () {
        Invoke("Next", 0.1f);
	}

    public void Next()
    {
        SceneManager.LoadScene("Base");
    }
}
