/*
 * Drives the settings screen. On start it finds the object named ADS and uses its AudioSource for
 * music. It restores the saved volume (AudioMax, default 1) and the on/off state (AudioOpen), then
 * asks the object's AdsManager for a banner. changAudioMax and ChangAudio write changes back to
 * PlayerPrefs.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Setting : MonoBehaviour {
	// Use this for initialization
	public UnityEngine.UI.Image Audio;
	public Sprite audioOpen, audioStop;

	int audioSetting;

	public AudioSource AS01;
	public Slider Sli01;

	AdsManager AdmobT;
	void Start () {
		// If no ADS object exists, AS01 keeps its inspector value and the slider and icon are not
		// restored.
		GameObject ads = GameObject.Find ("ADS");
		if (ads != null){
			AS01 = ads.GetComponent<AudioSource> ();
			float volume = PlayerPrefs.GetFloat ("AudioMax", 1);
			AS01.volume = volume;
			Sli01.value = volume;
			audioSetting = PlayerPrefs.GetInt ("AudioOpen", 0);
			// An AudioOpen value of 0 means music on, so a fresh install starts with music
			// playing.
			if (audioSetting == 0) {
				Audio.sprite = audioOpen;
				if (!AS01.isPlaying) {
					AS01.Play ();
				}
			} else {
				Audio.sprite = audioStop;
				AS01.Stop ();
			}
		}

		ads = GameObject.Find ("ADS");
		if(ads != null){
			AdmobT = ads.GetComponent<AdsManager>();

			if (AdmobT != null) {
				AdmobT.showBannerAd ();
			} else {
				print("Dontadmob");
			}
		}
	}
		


	public void changAudioMax(){
		AS01.volume = Sli01.value;
		PlayerPrefs.SetFloat ("AudioMax", Sli01.value);
	}
	public void ChangAudio(){
		audioSetting = PlayerPrefs.GetInt ("AudioOpen", 0);
		if (audioSetting == 0) {
			PlayerPrefs.SetInt ("AudioOpen", 1);
			Audio.sprite = audioStop;
			AS01.Stop ();
		} else {
			PlayerPrefs.SetInt ("AudioOpen", 0);
			Audio.sprite = audioOpen;
			AS01.Play ();
		}
	}
	// Update is called once per frame
	void Update () {

	}
}
