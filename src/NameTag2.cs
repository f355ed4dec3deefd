/*
 * Works like NameTag but moves along local x. UPUP eases it to x H and DownDown back to its
 * starting x, covering 4% of the gap per frame; the text is left untouched.
 */
using UnityEngine;
using UnityEngine.UI;

public class NameTag2 : MonoBehaviour {

    Vector3 HighPos;
    Vector3 LowPos;
    public float H;
    public float L;

    public bool isDown;

    public Text Tshow;

    int timetag;
    // Use this for initialization
    void Start () {
        isDown = true;
        HighPos = transform.localPosition;
        HighPos.x = H;

        LowPos = transform.localPosition;
        L = LowPos.x;

    }

    public void UPUP()
    {
        isDown = false;
    }

    public void DownDown()
    {
        isDown = true;

    }


	// Update is called once per frame
	void Update () {
        if (isDown)
        {
            timetag = 0;

            transform.localPosition = Vector3.Lerp(transform.localPosition, LowPos, 0.04f);
        }
        else
        {
            transform.localPosition = Vector3.Lerp(transform.localPosition, HighPos, 0.04f);
        }
    }
}
