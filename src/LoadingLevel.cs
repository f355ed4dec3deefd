/*
 * Shows a loading screen while it checks the server for a newer item list and preloads the next
 * scene. Start refreshes "Key0" to 4 once per day, starts the version check, and begins loading
 * "Base" or LevelName with activation held back. Get00 compares the server's version with the
 * stored one. A higher version runs Get01, which saves the list under "BaseList", records the
 * version and releases the scene; otherwise next releases it after 3 seconds. Network or parse
 * failures retry every 3 seconds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using System;
using UnityEngine.Networking;

public class LoadingLevel : MonoBehaviour
{
    public string LevelName;

    float progress; //记录档午进度 
    public Text Sli;//显示档午进度的UI 

    int mCur;             //当前加载进度
    /// <summary>
    /// Display counter that climbs one step per frame toward mCur and stops at 100.
    /// </summary>
    int mProgress;
    AsyncOperation mAsync;//通过异步方式跳转的类对象 
    bool Open;//跳转的开闭档位
    public bool IsStart;

    public Transform BB;
    private float Rot;
    public Text ShowText;
    public Image BaseImage;
    private Material imagesMat; float MatTag;
    public string[] Shanghailist;
    int version;
    IEnumerator Start()
    {
        {
            // Resetting "Files" to 0 on every start means any positive server version is treated
            // as newer.
            PlayerPrefs.SetInt("Files", 0);
            string nowtime = DateTime.Now.ToString("yyyyMMdd");//获得当前日期
            // The yyyyMMdd string changes once per day, so "Key0" is reset to 4 on the first run
            // of each day.
            if (PlayerPrefs.GetString("DayDay", "") != nowtime)
            {
                PlayerPrefs.SetString("DayDay", nowtime);
                PlayerPrefs.SetInt("Key0", 4);
            }


            // Called before mAsync is assigned; Get00 yields on its first request before anything
            // touches mAsync.
            loop();//先连服务器取列表
            MatTag = 0 ;
            imagesMat = BaseImage.material;
            ShowText.text = "...等...待......";
            Rot = 0;
            if (IsStart)
            {
                mAsync = SceneManager.LoadSceneAsync("Base");
            }
            else
            {
                mAsync = SceneManager.LoadSceneAsync(LevelName);
            }


            // Holding activation keeps the loaded scene waiting until next or Get01 sets this to
            // true.
            mAsync.allowSceneActivation = false;//禁止调到下一个场景立即执行 
            yield return mCur;
        }
    }



    public void Update()
    {
        // Scrolls the base image's texture horizontally by 0.01 per frame as the loading
        // animation.
        MatTag = MatTag + 0.01f;
        imagesMat.SetTextureOffset("_MainTex", new Vector2(MatTag,0));
        BaseImage.material = imagesMat;
        Rot =  Rot - 0.3f;
        mCur = Convert.ToInt32(mAsync.progress * 100);//Convert类Parse方法比强制转换要安全。 

        // With activation held, AsyncOperation.progress stops at 0.9, so 90 is mapped to 100 to
        // let the counter finish.
        if (mCur == 90)
        {
            mCur = 100;
        }

        if (mProgress != 100)
        {
            if (mProgress < mCur)
            {
                mProgress++;
            }
        }
    }
    void loop()
    {
        StartCoroutine(Get00()); 
    }

    IEnumerator Get00()
    {
        WWWForm form01 = new WWWForm();   //提交数据表单
        form01.AddField("paw", "PAW_PLACEHOLDER");

        string url1 = "http://server.example/Projects/Class/lajifenlei/Info/GetA.php";

        UnityWebRequest Getlist = UnityWebRequest.Post(url1, form01);

        yield return Getlist.SendWebRequest();

        print(Getlist.downloadHandler.text);

        // HTTP or network failure repeats the whole version check after 3 seconds.
        if (Getlist.isHttpError || Getlist.isNetworkError)
        {
            Invoke("loop", 3f);
            ShowText.text = ">>网络障碍，即将重新连接>>>";
        }
        else
        {
            try
            {
                print(Getlist.downloadHandler.text);
                // The reply must be a bare integer version; for example, 3 against a stored 0
                // means the list is fetched.
                version= int.Parse(Getlist.downloadHandler.text);

                int files = PlayerPrefs.GetInt("Files", 0);
                if (version > files)
                {
                    //检测到有更新
                    print("NewNewNew");
                    
                    StartCoroutine(Get01());
                    
                    // Stops here so next does not release the scene while the list download is
                    // still running.
                    yield break;
                }
                StartCoroutine(next());
            }
            catch
            {
                Invoke("loop", 3f);
                ShowText.text = ">>网络障碍，即将重新连接>>>";
            }
        }
    }
    IEnumerator next() {
        yield return new WaitForSeconds(3f);
        mAsync.allowSceneActivation = true;
    }
    IEnumerator Get01()
    {
        WWWForm form01 = new WWWForm();   //提交数据表单
        form01.AddField("paw", "PAW_PLACEHOLDER");

        string url1 = "http://server.example/Projects/Class/lajifenlei/Info/Get0.php";

        UnityWebRequest Getlist = UnityWebRequest.Post(url1, form01);

        yield return Getlist.SendWebRequest();

        


        if (Getlist.isHttpError || Getlist.isNetworkError)
        {
            Invoke("loop", 3f);
            ShowText.text = ">>网络障碍，即将重新连接>>>";
        }
        else
        {
            // A reply of 100 characters or fewer saves nothing and retries like a network failure.
            if (Getlist.downloadHandler.text.Length>100 )
            {
                WWW.UnEscapeURL(Getlist.downloadHandler.text);
                PlayerPrefs.SetString("BaseList", Getlist.downloadHandler.text);

                print("OK");
                ShowText.text = ">>>已更新至最新数据>>>";
                yield return new WaitForSeconds(2f);//停留一会确认成功

                // The version is recorded only after the list is saved and the confirmation pause
                // has passed.
                PlayerPrefs.SetInt("Files", version);

                mAsync.allowSceneActivation = true;
            }
            else
            {
                Invoke("loop", 3f);
                ShowText.text = ">>网络障碍，即将重新连接>>>";
            }
        }
    }
   
}
