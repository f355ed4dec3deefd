using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.Networking;

public class City : MonoBehaviour
{
    public int city01;
    public Button[] Buttonlist;
    public Transform Base;

    void Awake()
    {
        Screen.orientation = ScreenOrientation.AutoRotation;
        Screen.autorotateToLandscapeLeft = true;
        Screen.autorotateToLandscapeRight = true;
        Screen.autorotateToPortrait = false;
        Screen.autorotateToPortraitUpsideDown = false;
    }

    // Use this for initialization
    void Start()
    {
        Buttonlist = new Button[Base.childCount];
        city01 = PlayerPrefs.GetInt("CITY");
        if (city01 == 0)
        {
            Base.parent.gameObject.SetActive(true);
            PlayerPrefs.SetInt("CITY", 1);
            city01 = 1;
        }

        for (int i = 0; i < Base.childCount; i++)
        {
            Transform as02 = Base.GetChild(i);
            Button de01 = as02.GetComponent<Button>();
            as02.gameObject.name = i.ToString("00");
            Buttonlist[i] = de01;
            de01.onClick.AddListener(() =>
           {
               OnClick01(de01);
           });
        }
        LoopScalecolor(city01);
        print("City01" + city01);
    }

    public void OnClick01(Button AA)
    {
        Debug.Log(AA.transform.name);
        TouchDown(AA.name);
    }

    public void LoopScalecolor(int AA)
    {
        for (int i = 0; i < Buttonlist.Length; i++)
        {
            if (Buttonlist[i] != null)
                Buttonlist[i].image.color = new Color32(150, 150, 150, 255);
        }
        Buttonlist[AA - 1].image.color = new Color32(255, 255, 255, 255);


    }

    public void TouchDown(string BBAA)
    {

        int AA = int.Parse(BBAA);
        print(AA);
        for (int i = 0; i < Buttonlist.Length; i++)
        {
            if (Buttonlist[i] != null)
                Buttonlist[i].image.color = new Color32(150, 150, 150, 255);
        }
        Buttonlist[AA].image.color = new Color32(255, 255, 255, 255);
        PlayerPrefs.SetInt("CITY", AA + 1);

    }

}
