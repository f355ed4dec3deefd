/*
 * NextLevel reads the city number saved under the PlayerPrefs key CITY and loads the scene for it.
 * The switch maps numbers 1 to 46 onto eight scene names, and many numbers share one scene.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class SelectLevel : MonoBehaviour {

	// Use this for initialization
	int levelTag;
	public Transform NoKeyShow;
	void Start () {
		
	}

	public void NextLevel(){
		
	

		// CITY defaults to 0 when it was never saved. Zero, and any value outside 1–46, matches no
		// case, so no scene loads.
		levelTag = PlayerPrefs.GetInt ("CITY", 0);
		print ("chengshi"+levelTag);
		// For example, CITY 12 loads xian, while 4, 5 and 7 all load beijing. The names are passed
		// as written, so they must match the scenes in the build, including case.
		switch (levelTag) {
		case 1:
			// Cases 1 and 19 are the only ones that load Shanghai.
			SceneManager.LoadScene ("Shanghai");
			break;
		case 2:
			SceneManager.LoadScene ("beijing");
			break;
		case 3:
			SceneManager.LoadScene ("hangzhou");
			break;
		case 4:
			SceneManager.LoadScene ("beijing");
			break;
		case 5:
			SceneManager.LoadScene ("beijing");
			break;
		case 6:
			// Cases 6 and 9 both load jinan.
			SceneManager.LoadScene ("jinan");
			break;
		case 7:
			SceneManager.LoadScene ("beijing");
			break;
		case 8:
			// Case 8 is the only number mapped to nanjing.
			SceneManager.LoadScene ("nanjing");
			break;
		case 9:
			SceneManager.LoadScene ("jinan");
			break;
		case 10:
			SceneManager.LoadScene ("hangzhou");
			break;
		case 11:
			SceneManager.LoadScene ("hangzhou");
			break;
		case 12:
			// Case 12 is the only number mapped to xian.
			SceneManager.LoadScene ("xian");
			break;
		case 13:
			// Case 13 is the only number mapped to guangzhou.
			SceneManager.LoadScene ("guangzhou");
			break;
		case 14:
			SceneManager.LoadScene ("beijing");
			break;
		case 15:
			SceneManager.LoadScene ("beijing");
			break;
		case 16:
			SceneManager.LoadScene ("hangzhou");
			break;
		case 17:
			SceneManager.LoadScene ("shijiazhuang");
			break;
		case 18:
			SceneManager.LoadScene ("shijiazhuang");
			break;
		case 19:
			SceneManager.LoadScene ("Shanghai");
			break;
		case 20:
			SceneManager.LoadScene ("shijiazhuang");
			break;
		case 21:
			SceneManager.LoadScene ("beijing");
			break;
		case 22:
			SceneManager.LoadScene ("hangzhou");
			break;
		case 23:
			SceneManager.LoadScene ("shijiazhuang");
			break;
		case 24:
			SceneManager.LoadScene ("shijiazhuang");
			break;
		case 25:
			SceneManager.LoadScene ("shijiazhuang");
			break;
		case 26:
			SceneManager.LoadScene ("beijing");
			break;
		case 27:
			SceneManager.LoadScene ("beijing");
			break;
		case 28:
			SceneManager.LoadScene ("shijiazhuang");
			break;
		case 29:
			SceneManager.LoadScene ("beijing");
			break;
		case 30:
			SceneManager.LoadScene ("beijing");
			break;
		case 31:
			SceneManager.LoadScene ("beijing");
			break;
		case 32:
			SceneManager.LoadScene ("hangzhou");
			break;
		case 33:
			SceneManager.LoadScene ("beijing");
			break;
		case 34:
			SceneManager.LoadScene ("beijing");
			break;
		case 35:
			SceneManager.LoadScene ("beijing");
			break;
		case 36:
			SceneManager.LoadScene ("shijiazhuang");
			break;
		case 37:
			SceneManager.LoadScene ("shijiazhuang");
			break;
		case 38:
			SceneManager.LoadScene ("hangzhou");
			break;
		case 39:
			SceneManager.LoadScene ("beijing");
			break;
		case 40:
			SceneManager.LoadScene ("shijiazhuang");
			break;
		case 41:
			SceneManager.LoadScene ("hangzhou");
			break;
		case 42:
			SceneManager.LoadScene ("beijing");
			break;
		case 43:
			SceneManager.LoadScene ("beijing");
			break;
		case 44:
			SceneManager.LoadScene ("shijiazhuang");
			break;
		case 45:
			SceneManager.LoadScene ("beijing");
			break;
		case 46:
			SceneManager.LoadScene ("hangzhou");
			break;
		}
	}
}
