/*
 * Registers the device with the score server on first run and otherwise fetches its best scores.
 * Start reads the device identifier and the URL-escaped model name, then checks the saved "ID"
 * key. If it is 0, the local score keys are zeroed and One01 runs: it posts the device details and
 * stores any non-zero integer reply as the ID. Any other value runs Get00, which splits a
 * '#'-separated reply into fields and PlayerPrefs. The upload coroutines all identify the device
 * by ID, and the two level uploads also stamp the current time.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System;

public class Login01 : MonoBehaviour {
    public System.DateTime EndTime;
    string PhoneInfo;
    string Name;

    public string Info0;
    /// <summary>
    /// Device ID cached from the "ID" PlayerPrefs key, where 0 means not yet registered; every
    /// request sends it as the "ID" field.
    /// </summary>
    int ID;
    /// <summary>
    /// Time of the latest level upload, formatted yyyy/MM/dd HH:mm:ss. It is written to the
    /// "LastTime" key only when that upload succeeds.
    /// </summary>
    private string LastTime;
    //排行榜////////
    public int AllTag;
    public int NowTag;
    public int quanguoList;
    public int onceBest;
    //闯关榜
    public int pass;
    public int passBest;
    //计时器
    public int count;

    // Use this for initialization
    void Start () {
        //机器码
        PhoneInfo = SystemInfo.deviceUniqueIdentifier;
        print(PhoneInfo);//获取机器码
                         //手机名称
        Name = SystemInfo.deviceModel;
        print(SystemInfo.deviceModel);//手机型号
        // Escaped so the model name can be sent as a form value without breaking on spaces or
        // symbols.
        Name = WWW.EscapeURL(Name);
        print(Name);//手机类型


        // 0 is the default for a missing key, so a fresh install takes the registration branch.
        ID = PlayerPrefs.GetInt("ID", 0);
        if (ID == 0)
        {
            PlayerPrefs.SetInt("AllTag", 0);
            PlayerPrefs.SetInt("NowTag", 0);
            PlayerPrefs.SetInt("quanguoList", 0);
            PlayerPrefs.SetInt("onceBest", 0);
            PlayerPrefs.SetInt("pass", 0);
            PlayerPrefs.SetInt("passBest", 0);
            PlayerPrefs.SetInt("pass", 0);
            PlayerPrefs.SetInt("Count", 0);
            AllTag = 0;
            NowTag = 0;
            quanguoList = 0;
            onceBest = 0;
            pass = 0;
            passBest = 0;
            StartCoroutine(One01());
            count = 0;
        }
        else
        {
            // Already registered: refresh the best scores from the server instead.
            StartCoroutine(Get00());
        }

        print(ID);
    }

    // 第一次连网
    IEnumerator One01()
    {
        print(" One01()");
        WWWForm form = new WWWForm();   //提交数据表单
        form.AddField("paw", "PAW_PLACEHOLDER");
        form.AddField("PhoneNumber", PhoneInfo);
        form.AddField("Tag", count);
        form.AddField("DeviceName", Name);
        form.AddField("Info0", Info0);
        form.AddField("ID", ID);

        string url = "http://server.example/Projects/Class/lajifenlei/Login01.php";
        WWW GetID = new WWW(url, form);         //连接服务器
        yield return GetID;
        // A transport error invokes replay after 5 seconds, which restarts this coroutine, so
        // registration keeps retrying.
        if (!string.IsNullOrEmpty(GetID.error))
        {
            print("第一次联网失败");
            Invoke("replay", 5);
        }
        else
        {
            try
            {
                print(GetID.text);
                // The reply must be a bare integer; anything else throws and takes the same
                // 5-second retry. A reply of 0 parses without error but stores nothing, so ID
                // stays 0 and no retry is scheduled.
                int op = int.Parse(GetID.text);
                if (op != 0)
                {
                    PlayerPrefs.SetInt("ID", op);
                    ID = op;
                    print(op);
                }
            }
            catch
            {
                print("第一次联网失败ID数据解析失败");
                Invoke("replay", 5);
            }
        }
    }

    /// <summary>
    /// Invoked by name from One01's failure paths; each call starts a fresh registration attempt.
    /// </summary>
    void replay()
    {
        print("第一次联网失败,尝试重连");
        StartCoroutine(One01());
    }
    //连接档位
    IEnumerator Update_LevelTag(int Tag, string levelTag)
    {
        LastTime = System.DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss");
        WWWForm form = new WWWForm();   //提交数据表单
        form.AddField("paw", "PAW_PLACEHOLDER");
        form.AddField("Tag", Tag);
        form.AddField("LevelTag", levelTag);
        form.AddField("ID", ID);
        form.AddField("time", LastTime);
        string url = "http://server.example/Projects/Class/lajifenlei/Update_list.php";
        WWW LevelTag01 = new WWW(url, form);    //连接服务器
        yield return LevelTag01;
        if (string.IsNullOrEmpty(LevelTag01.error))    //判断联网是否成功
        {
            print(LevelTag01.text);
            print(LastTime);
            PlayerPrefs.SetString("LastTime", LastTime);
        }
        else
        {
            print("联网失败");
        }
    }
    //连接通过次数
    IEnumerator Update_LevelNumb(int Tag, string levelTag)
    {
        LastTime = System.DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss");
        WWWForm form = new WWWForm();   //提交数据表单
        form.AddField("paw", "PAW_PLACEHOLDER");
        form.AddField("Tag", Tag);
        form.AddField("LevelTag", levelTag);
        form.AddField("ID", ID);
        form.AddField("time", LastTime);
        string url = "http://server.example/Projects/Class/lajifenlei/Update_Numb.php";
        WWW LevelNumb01 = new WWW(url, form);    //连接服务器
        yield return LevelNumb01;
        if (string.IsNullOrEmpty(LevelNumb01.error))    //判断联网是否成功
        {
            print(LevelNumb01.text);
            print(LastTime);
            PlayerPrefs.SetString("LastTime", LastTime);
        }
        else
        {
            print("联网失败");
        }
    }


    IEnumerator UpdateToServer()
    {
        WWWForm form = new WWWForm();   //提交数据表单
        form.AddField("paw", "PAW_PLACEHOLDER");
        form.AddField("ID", ID);
        form.AddField("AllTag", AllTag);
        form.AddField("NowTag", NowTag);
        form.AddField("onceBest", onceBest);
        form.AddField("pass", pass);
        form.AddField("passBest", passBest);
        string url = "http://server.example/Projects/Class/lajifenlei/GetAll.php";
        WWW Get = new WWW(url, form);         //连接服务器
        yield return Get;
        if (!string.IsNullOrEmpty(Get.error))
        {
            print("WWWBug");
        }
        else
        {
            print("服务器+//" + Get.text);
        }
    }

    /// <summary>
    /// Adds 30 to the local "AllTime" total before sending, so the local count grows even if the
    /// upload fails. For example, a stored 90 becomes 120, and 120 is sent as TimeTag.
    /// </summary>
    IEnumerator UpdateTime()
    {
        int AllTime = PlayerPrefs.GetInt("AllTime", 0);
        AllTime = AllTime + 30;
        PlayerPrefs.SetInt("AllTime", AllTime);

        WWWForm form01 = new WWWForm();   //提交数据表单
        form01.AddField("paw", "PAW_PLACEHOLDER");
        form01.AddField("ID", ID);
        form01.AddField("TimeTag", AllTime);

        string url1 = "http://server.example/Projects/Class/lajifenlei/UpdateTime.php";
        WWW Get = new WWW(url1, form01);         //连接服务器
        yield return Get;
        if (!string.IsNullOrEmpty(Get.error))
        {
            print("WWWBug");
        }
    }

    IEnumerator Get00()
    {
        WWWForm form01 = new WWWForm();   //提交数据表单
        form01.AddField("paw", "PAW_PLACEHOLDER");
        form01.AddField("ID", ID);

        string url1 = "http://server.example/Projects/Class/lajifenlei/GetAll.php";

        WWW Get = new WWW(url1, form01);         //连接服务器

        yield return Get;

        print(Get.text);

        if (!string.IsNullOrEmpty(Get.error))
        {
            print("WWWBug");
        }
        else {
            try
            {
                // Expected reply is passBest#AllTag#onceBest; for example, "12#340#95" sets
                // passBest 12, AllTag 340 and onceBest 95. A short reply or a non-number throws
                // into the catch, leaving any values parsed before it already saved.
                string[] fields = Get.text.Split('#');
                //闯关榜
                passBest = int.Parse(fields[0]);
                PlayerPrefs.SetInt("passBest", passBest);
                //排行榜总榜
                AllTag = int.Parse(fields[1]);
                PlayerPrefs.SetInt("AllTag", AllTag);
                //单次榜
                onceBest = int.Parse(fields[2]);
                PlayerPrefs.SetInt("onceBest", onceBest);
            }
            catch
            {
                print("解析错误");
            }
        }
    }
}
