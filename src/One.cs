/*
 * Plays AC01 two seconds after Start and switches to AC02 four seconds later. At that switch it
 * sets GameManage's isOne and isplay flags and calls PB01.GO11.
 */
using UnityEngine;
using DigitalRuby.PyroParticles;
public class One : MonoBehaviour {

    GameManage GM;


    public Play_Base PB01;
    public AudioClip AC01;
    public AudioClip AC02;
    public AudioSource AS01;
	// Use this for initialization
	void Start () {
        GM = GameObject.Find("Main").GetComponent<GameManage>();
        Invoke("next", 2f);


    }

    void next()
    {
        AS01.Stop();
        AS01.clip = AC01;
        AS01.Play();
        Invoke("next01", 4f);
    }

    void next01()
    {
        AS01.Stop();
        AS01.clip = AC02; 
        AS01.Play();
        GM.isOne = true;
        GM.isplay = true;
        PB01.GO11();
    }
}
