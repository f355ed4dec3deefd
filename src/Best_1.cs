/*
 * Shows a gained-points panel. When BestNew changes, the animator flag on But01 is pulsed for 0.1
 * s, and BestTag, starting at 0, eases toward the new value and is shown with a plus sign and four
 * digits. isOpen is only reset in Start, so the slide between (0,-210) and (410,-210) follows that
 * public flag.
 */
using UnityEngine;
using UnityEngine.UI;

public class Best_1 : MonoBehaviour {
    public bool isOpen;
    float BestTag;

    float BestNewBase;
    public float BestNew;

    RectTransform Rect01;
    public Text BestShow;
    public Image But01;
    // Use this for initialization
    void Start () {
        Rect01 = transform.GetComponent<RectTransform>();
        BestTag = 0;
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
        if (BestNewBase != BestNew)
        {
            But01.GetComponent<Animator>().SetBool("Loop0", true);
            BestNewBase = BestNew;
            Invoke("stopAnimator", 0.1f);
        }

        // Closes 10% of the gap each frame; for example, easing from 0 toward 50 shows +0005 after
        // one frame and +0010 after two.
        BestTag = Mathf.Lerp(BestTag, BestNewBase, 0.1f);
        BestShow.text = "+" + BestTag.ToString("0000");

        
        if (isOpen)
        {
            transform.GetComponent<RectTransform>().anchoredPosition3D = Vector3.Lerp(transform.GetComponent<RectTransform>().anchoredPosition3D, new Vector3(0, -210, 0), 0.1f);
        }
        else
        {
            transform.GetComponent<RectTransform>().anchoredPosition3D = Vector3.Lerp(transform.GetComponent<RectTransform>().anchoredPosition3D, new Vector3(410, -210, 0), 0.1f);
        }
    }
}
