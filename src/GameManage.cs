/*
 * Runs a two-minute sorting round. Once isplay is set, Update counts elapsed time minus paused
 * time and shows the remaining time. Past 109 seconds it plays a closing sound once; past 119
 * seconds it stores the correct count and score and loads "chengji". Answers arrive through play2,
 * which checks the item tag against the bin named by the wave's parent ("BA" to "BD" for tags 1 to
 * 4). A match adds to the count and to the streak-based score; a miss resets the streak and shows
 * an error panel. Both paths call PB.nextAdd.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class GameManage : MonoBehaviour
{

    public bool isplay;
    public bool isESC;
    public bool isOne;
    public bool pause;
    public Text ShowText;
    public Transform xingxing;
    public Text ShowTag;
    public int ShowTag0;
    public AudioSource AS01;
    public AudioSource AS02;
    public AudioSource AS03;
    public AudioSource OverAudio;
    public AudioClip[] AC001;
    public float time0;
    public float time1;
    public AudioClip[] AC01;
    public Transform firstUI;
    private int Number0;
    public Text Number;
    public float Base;
    private int Bad;
    public Transform Over;
    public Transform Over01;
    public Text overGrade;
    public Text Grade01;
    public Text Grade02;
    public Text LoopTime;
    public Transform ESCGUI;
    public Transform Tag01;
    private NameTag NameT;
    public Play_Base PB;
    public NameTag2 cuowuTag;
    private int AddNew;
    private bool AudioTag;
    public Animator zhishidian;
    public Transform[] errorUI;
    public Transform ling;
    Best_1 AddTag;
    Best_ bestUI;
    int addTarget;
    int BestTag;
    private bool ShowBest;
    // Use this for initialization
    void Start()
    {
        // Objects named "Best0" and "Add" must exist in the scene when Start runs.
        bestUI = GameObject.Find("Best0").GetComponent<Best_>();
        AddTag = GameObject.Find("Add").GetComponent<Best_1>();
        ShowBest = false;
        BestTag = PlayerPrefs.GetInt("Best001", 0);
        if (BestTag != 0)
        {
            ShowBest = true;
        }
        AudioTag = false;
        Time.timeScale = 1;
        NameT = Tag01.GetComponent<NameTag>();
        isESC = false;
        Bad = 0;
        Base = 0.0f;
        Number0 = 0;
        isOne = false;
        ShowTag.text = "0000";
        ShowText.text = "02:00";
        ShowTag0 = 0;
        isplay = false;
        time0 = Time.time;
        time1 = 0f;
        AddNew = 0;
        pause = false;
        // Only the first four error panels are hidden; the fifth is driven through its animator in
        // ShowErrorUI.
        for (int j = 0; j < 4; j++)
        {
            errorUI[j].gameObject.SetActive(false);
        }
    }
    public void ShowNameTag(string itemName)
    {
        NameT.UPUP(itemName);
    }

    public void GoDownNameTag()
    {
        NameT.DownDown();
    }

    public void stopAll()
    {
        AS01.Stop();
        AS02.Stop();
    }

    public void play()
    {
        AS01.Play();
    }

    public void tag0()
    {
        Number0++;
        Number.text = Number0.ToString("00");
    }

    public void zhengque()
    {
        AddTag.isOpen = true;
        AS02.Stop();
        // The integer Random.Range excludes 3, so a success plays AC01[1] or AC01[2]; AC01[0] is
        // the clip for a miss.
        AS02.clip = AC01[Random.Range(1, 3)];
        AS02.Play();
        PB.nextAdd();
    }

    public IEnumerator ShowErrorUI(int itemTag)
    {
        // Tags 1 to 4 activate panel itemTag-1, so tag 2 uses errorUI[1]; higher tags replay state
        // 0 of errorUI[4]'s animator. After 1.5 seconds the first four panels are hidden again.
        if (itemTag < 5)
        {
            errorUI[itemTag - 1].gameObject.SetActive(true);
            Animator animator = errorUI[itemTag - 1].GetComponent<Animator>();
            if (animator != null)
            {
                animator.Play("Touch01");
            }
        }
        else
        {
            errorUI[4].GetComponent<Animator>().Play(0);
        }
        yield return new WaitForSeconds(1.5f);
        for (int j = 0; j < 4; j++)
        {
            errorUI[j].gameObject.SetActive(false);
        }
    }

    public void cuowu()
    {
        // With addTarget back at 0, the next correct answer earns only the first streak bonus in
        // Tag.
        addTarget = 0;
        AddTag.isOpen = false;
        zhishidian.Play("Loopshansuo");
        PB.nextAdd();
     }

    public void play2(int itemTag, Transform wave)
    {
        firstUI.gameObject.SetActive(false);
        AS03.Play();
        PB.UpName();
        // A parent name outside these four cases gets only the sound and the PB.UpName call made
        // above.
        switch (wave.transform.parent.name)
        {
            case "BA":
                if (itemTag == 1)
                {
                    tag0();
                    zhengque();
                    Tag();
                    // Invoking onClick runs the star button's listeners as if it had been pressed.
                    xingxing.transform.GetComponent<Button>().onClick.Invoke();
                }
                else
                {
                    AS02.Stop();
                    AS02.clip = AC01[0];
                    AS02.Play();
                    Bad++;
                    cuowu();
                    StartCoroutine(ShowErrorUI(itemTag));
                }
                break;
            case "BB":
                if (itemTag == 2)
                {
                    tag0();
                    zhengque();
                    Tag();
                    xingxing.transform.GetComponent<Button>().onClick.Invoke();
                }
                else
                {
                    AS02.Stop();
                    AS02.clip = AC01[0];
                    AS02.Play();
                    Bad++;
                    cuowu();
                    StartCoroutine(ShowErrorUI(itemTag));
                }
                break;
            case "BC":
                if (itemTag == 3)
                {
                    tag0();
                    zhengque();
                    Tag();
                    xingxing.transform.GetComponent<Button>().onClick.Invoke();
                }
                else
                {
                    AS02.Stop();
                    AS02.clip = AC01[0];
                    AS02.Play();
                    Bad++;
                    cuowu();
                    StartCoroutine(ShowErrorUI(itemTag));
                }
                break;
            case "BD":
                if (itemTag == 4)
                {
                    tag0();
                    zhengque();
                    Tag();
                    xingxing.transform.GetComponent<Button>().onClick.Invoke();
                }
                else
                {
                    AS02.Stop();
                    AS02.clip = AC01[0];
                    AS02.Play();
                    Bad++;
                    cuowu();
                    StartCoroutine(ShowErrorUI(itemTag));
                }
                break;
        }
    }

    public void rePlay()
    {
        isESC = false;
    }

    public void reset()
    {
        Scene scene = SceneManager.GetActiveScene();
        print(scene.name);
        // Reloading the active scene restarts the round, because Start resets every counter.
        SceneManager.LoadScene(scene.name);
    }

    public void quit()
    {
        // LoadScene completes on a later frame, so the current scene's "ADS" object can still be
        // found here.
        SceneManager.LoadScene("Base");
        GameObject ads = GameObject.Find("ADS");
        if(ads != null)
        {
            AdsManager adsManager = ads.GetComponent<AdsManager>();
            if (adsManager != null)
            {
                adsManager.CloseBannerAd();
            }else
            {
                print("Dontadmob");
            }
        }
    }

    // Update is called once per frame
    void Update()
    {



        if (isplay)
        {
            if (!pause)
            {

                // Base is the number of seconds played. For example, 45 s since time0 with 5 s
                // paused gives 40, shown as 01:20, because 80/60 is 1 and 80%60 is 20.
                Base = Time.time - time0 - time1;
                ShowText.text = ((int)((120 - Base) / 60)).ToString("00") + ":" + ((int)((120 - Base) % 60)).ToString("00");
                if (Time.time - time0 - time1 > 109)
                {
                    // AudioTag makes the closing sound and animation start only once per round.
                    if(!AudioTag && !OverAudio.isPlaying)
                    {
                        ling.GetComponent<Over_animation>().isplay = true;
                        OverAudio.clip = AC001[0];
                        OverAudio.Play();
                        AudioTag = true;

                    }

                }

                if (Time.time - time0 - time1 > 119)
                {
                    // The results scene reads the correct count from "pass" and the score from
                    // "NowTag".
                    PlayerPrefs.SetInt("pass", Number0);
                    PlayerPrefs.SetInt("NowTag", ShowTag0);
                    SceneManager.LoadScene("chengji");
                }


            }
            else
            {
                // While paused, each frame's duration is added to time1, so the countdown stays
                // frozen.
                time1 += Time.deltaTime;
            }

        }
        else
        {
            // Until play starts, time0 tracks the current time, so the countdown begins when
            // isplay turns true.
            time1 = 0;
            time0 = Time.time;
        }
    }

    public void Tag()
    {
        addTarget++;
        AddTag.BestNew = addTarget*10;
        // Each consecutive correct answer raises the bonus by 10: 210, then 220, then 230, so
        // three in a row score 660.
        ShowTag0 = ShowTag0 + 200+ addTarget*10;
        ShowTag.text = ShowTag0.ToString("00000");
        bestUI.BestNew = ShowTag0;
    }

	/// <summary>
	/// Unused assets are released, then garbage is collected twice around the finalizer wait, so
	/// objects freed by finalizers are reclaimed too.
	/// </summary>
	IEnumerator Over0()
	{
		yield return new WaitForEndOfFrame ();
		GoDownNameTag ();

		Resources.UnloadUnusedAssets ();
		System.GC.Collect ();
		System.GC.WaitForPendingFinalizers ();
		System.GC.Collect ();
	}

    /// <summary>
    /// true freezes the countdown in Update; false resumes it.
    /// </summary>
    public void PlayTag(bool paused)
    {
        pause = paused;
    }
}
