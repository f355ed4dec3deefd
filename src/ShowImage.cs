/*
 * Grants a daily energy allowance and controls a popup. Power is reset to 1000 once per local
 * calendar day, the first child is hidden at start, and Show reveals it for six seconds.
 */
using UnityEngine;
using UnityEngine.UI;

public class ShowImage : MonoBehaviour {
	public Transform Objects;
	public Text Showtime;
	string showpower01;
	int power01;
	int power02;
	System.DateTime date;
	// Use this for initialization
	void Start () {
		System.DateTime date = System.DateTime.Now.ToLocalTime();
		showpower01 = PlayerPrefs.GetString ("Powertime", "000");
		// The date is compared as a yyyy-MM-dd string. The default "000" never matches, so the
		// first run always resets Power.
		if (showpower01 != date.ToString ("yyyy-MM-dd")) {
			PlayerPrefs.SetString ("Powertime", date.ToString ("yyyy-MM-dd"));
			PlayerPrefs.SetInt ("Power", 1000);
		}
		power01 = PlayerPrefs.GetInt ("Power", 0);
		Objects = transform.GetChild (0);
		Objects.gameObject.SetActive (false);
		InvokeRepeating ("Showlist", 1f, 1f);
	}

	//Open
	public void Show(){
		Invoke ("Close",6f);
		Objects.gameObject.SetActive (true);
	}
	public void Close(){
		Objects.gameObject.SetActive (false);
	}
	private void Showlist(){
	}
}
