/*
 * Slides BaseUI toward the origin while ShowUI is set, then after more than 120 frames clears the
 * flag. Once the flag is clear, the panel slides back down toward y -1000. Start only looks up
 * AdsManager on an object named "ADS".
 */
using UnityEngine;

public class MoviePlay : MonoBehaviour {
    GameObject Base;
    private AdsManager ADB;
    private bool canPlay;
    public Transform BaseUI;
    private int time;
    private bool ShowUI;
    // Use this for initialization
    void Start () {
        ShowUI = false;
        Base = GameObject.Find("ADS");
        if (Base != null)
        {
            ADB = Base.GetComponent<AdsManager>();
        }

    }

    
	
	// Update is called once per frame
	void Update () {

        if (ShowUI)
        {
            time = time + 1;
            BaseUI.localPosition = Vector3.Lerp(BaseUI.localPosition, Vector3.zero, 0.1f);
            if (time > 120)
            {
                ShowUI = false;
            }
        }
        else
        {
            time = 0;
            BaseUI.localPosition = Vector3.Lerp(BaseUI.localPosition, Vector3.up * -1000, 0.1f);
        }
    }
}
