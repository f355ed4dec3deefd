/*
 * Lets the player pick a city from the buttons under Base and keeps the choice in PlayerPrefs key
 * "CITY" as a 1-based number. Start names each button by its zero-based index and routes clicks
 * through OnClick01 to TouchDown, which parses that name back. Both LoopScalecolor and TouchDown
 * grey out every button and then show the chosen one in white.
 */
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
        // Auto-rotation is allowed only between the two landscape orientations.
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
        // GetInt returns 0 when the key is missing, so 0 means no city chosen yet: Base's parent
        // panel is shown and city 1 is saved as the default.
        if (city01 == 0)
        {
            Base.parent.gameObject.SetActive(true);
            PlayerPrefs.SetInt("CITY", 1);
            city01 = 1;
        }

        for (int i = 0; i < Base.childCount; i++)
        {
            Transform child = Base.GetChild(i);
            Button button = child.GetComponent<Button>();
            // TouchDown parses this name back into an index; for example, child 7 becomes "07",
            // then index 7, then stored value 8.
            child.gameObject.name = i.ToString("00");
            Buttonlist[i] = button;
            // Each loop pass declares a new button variable, so each listener captures its own
            // button.
            button.onClick.AddListener(() =>
           {
               OnClick01(button);
           });
        }
        LoopScalecolor(city01);
        print("City01" + city01);
    }

    public void OnClick01(Button button)
    {
        Debug.Log(button.transform.name);
        TouchDown(button.name);
    }

    public void LoopScalecolor(int city)
    {
        for (int i = 0; i < Buttonlist.Length; i++)
        {
            if (Buttonlist[i] != null)
                Buttonlist[i].image.color = new Color32(150, 150, 150, 255);
        }
        // city is 1-based and must lie between 1 and the number of buttons; for example, city 3
        // lights Buttonlist[2].
        Buttonlist[city - 1].image.color = new Color32(255, 255, 255, 255);


    }

    public void TouchDown(string buttonName)
    {

        int index = int.Parse(buttonName);
        print(index);
        for (int i = 0; i < Buttonlist.Length; i++)
        {
            if (Buttonlist[i] != null)
                Buttonlist[i].image.color = new Color32(150, 150, 150, 255);
        }
        Buttonlist[index].image.color = new Color32(255, 255, 255, 255);
        // The index is stored plus one so that Start can pass it straight to LoopScalecolor.
        PlayerPrefs.SetInt("CITY", index + 1);

    }

}
