/*
 * Animates a best-score panel. The number shown follows BestNew, and the animator flag on But01 is
 * pulsed for 0.1 s whenever BestNew changes. The panel slides in toward (0,-210) once BestNew
 * exceeds the stored "onceBest" record and back out toward (-410,-210) when it falls below. An
 * equal value leaves the panel moving to wherever it was heading.
 */
using UnityEngine;
using UnityEngine.UI;

public class Best_ : MonoBehaviour {
    public bool isOpen;
    public float BestTag;

    float BestNewBase;
    public float BestNew;

    RectTransform Rect01;
    public Text BestShow;

    public Image But01;
    // Use this for initialization
    void Start () {
        Rect01 = transform.GetComponent<RectTransform>();
        BestTag = PlayerPrefs.GetInt("onceBest",0);
        print("bestTag:" + BestTag);
        isOpen = false;
        BestShow.text = BestTag.ToString("00000");

        BestNewBase = BestNew;
    }

    void stopAnimator()
    {
        But01.GetComponent<Animator>().SetBool("Loop0", false);
    }
    // Update is called once per frame
    void Update () {

        // Snapping BestNewBase to BestNew here means the Lerp below finds the two equal, so the
        // text shows the new value at once.
        if (BestNewBase != BestNew)
        {
            But01.GetComponent<Animator>().SetBool("Loop0", true);
            BestNewBase = BestNew;
            Invoke("stopAnimator", 0.1f);
        }



        BestNewBase = Mathf.Lerp(BestNewBase, BestNew, 0.1f);
        BestShow.text = BestNewBase.ToString("00000");
        
        
        if (BestNew > BestTag)
        {
            isOpen = true;
        }
        if (BestNew < BestTag)
        {
            isOpen = false;
        }
        if (isOpen)
        {
            transform.GetComponent<RectTransform>().anchoredPosition3D = Vector3.Lerp(transform.GetComponent<RectTransform>().anchoredPosition3D, new Vector3(0, -210, 0), 0.1f);
        }
        else
        {
            transform.GetComponent<RectTransform>().anchoredPosition3D = Vector3.Lerp(transform.GetComponent<RectTransform>().anchoredPosition3D, new Vector3(-410, -210, 0), 0.1f);
        }
	}
}
