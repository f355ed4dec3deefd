/*
 * Checks at start-up whether this device may keep using the app. It posts the device identifier,
 * device name, TagA and Toname to a remote script and acts on the plain-text reply. "B" and "time"
 * record a passing state, and "time" also stores an end date 15 days ahead. "Over" records a block
 * and loads the "Over" scene. If the request fails, a saved "Over" or the absence of a saved "B"
 * also loads "Over".
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class Lock : MonoBehaviour
{
    public System.DateTime StartTime001;
    public System.DateTime EndTime;
    Time dd;
    double Nowtime;
    double lasttime;
    string PhoneInfo;
    string Name;
    string sss;
    int TagA;
    public string Toname;
    bool CanPlay;
    System.DateTime DM;
    System.DateTime DMNow;
    System.DateTime ddd1;
    // Use this for initialization
    void Start()
    {
        DMNow = System.DateTime.Now;
        print(DMNow.ToString("yyyy-MM-dd"));
        PhoneInfo = SystemInfo.deviceUniqueIdentifier;
        Name = SystemInfo.deviceName;
        StartCoroutine(WWW_1());
    }

    IEnumerator WWW_1()
    {
        WWWForm form = new WWWForm();
        form.AddField("paw", "YOUR_PASSWORD_HERE");
        form.AddField("PhoneNumber", PhoneInfo);
        // TagA keeps its default 0 in this class, so 0 is sent.
        form.AddField("Tag", TagA);
        form.AddField("DeviceName", Name);
        form.AddField("Toname", Toname);
        string url = "http://backup.license-server.example/Projects/Class/lajifenlei/Login01.php";
        WWW Locked = new WWW(url, form);
        // Yielding on the WWW object suspends the coroutine until the request finishes or fails.
        yield return Locked;


        if (!string.IsNullOrEmpty(Locked.error))
        {
            print("WWWBug");
            if (PlayerPrefs.GetString("Over", "") == "Over")
            {
                SceneManager.LoadScene("Over");
            }
            // A device that has never received a "B" reply cannot continue while the request
            // fails.
            if (PlayerPrefs.GetString("B", "") != "B")
            {
                SceneManager.LoadScene("Over");
            }
        }
        else

        {
            print(Locked.text);
            // Any reply other than these three leaves PlayerPrefs unchanged.
            if (Locked.text == "B")
            {
                PlayerPrefs.SetString("B", "B");
                PlayerPrefs.SetString("Over", "B");
            }
            if (Locked.text == "time")
            {
                // The date is computed from the time read in Start and stored as yyyy-MM-dd text.
                PlayerPrefs.SetString("EndTime", DMNow.AddDays(15).ToString("yyyy-MM-dd"));
                PlayerPrefs.SetString("Over", "B");
            }
            if (Locked.text == "Over")
            {
                print("No pass");
                PlayerPrefs.SetString("Over", "Over");
                SceneManager.LoadScene("Over");
            }
        }
    }
}
