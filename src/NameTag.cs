/*
 * Name label that rises to local y H showing the text passed to UPUP. On DownDown it sinks back to
 * its starting position with blank text. It closes 10% of the gap each frame, and Start stores the
 * starting height in L.
 */
using UnityEngine;
using UnityEngine.UI;

public class NameTag : MonoBehaviour {

    Vector3 HighPos;
    Vector3 LowPos;
    public float H;
    public float L;

    public bool isDown;

    public Text Tshow;

    // Use this for initialization
    void Start () {
        Tshow.text = " ";
        isDown = true;
        HighPos = transform.localPosition;
        HighPos.y = H;

        LowPos = transform.localPosition;
        L = LowPos.y;

    }

    public void UPUP(string text)
    {
        isDown = false;
        Tshow.text = text;
    }

    public void DownDown()
    {
        isDown = true;
        Tshow.text = " ";
    }


	// Update is called once per frame
	void Update () {
        if (isDown)
        {
            transform.localPosition = Vector3.Lerp(transform.localPosition, LowPos, 0.1f);
        }
        else
        {
            transform.localPosition = Vector3.Lerp(transform.localPosition, HighPos, 0.1f);
        }
    }
}
