/*
 * Relays UI calls to Play_Base. up resets TimeTag, sends the current item to the recorded bin and
 * lowers the name tag, while Add starts a new spawn.
 */
using UnityEngine;

public class PlayBase01 : MonoBehaviour {


	[SerializeField]
	private Mesh _sphereMesh;

	private Vector3[] _spherePositions;
    public Play_Base PBase;
    public bool isOpen = true;

    public int TimeTag;
    public AudioSource AS01, AS02;
    public GameManage GM;
	// Use this for initialization
	void Start () {
        TimeTag = 0;
	}
	
	// Update is called once per frame
	void Update () {

	}
	public void up(){
        TimeTag = 0;

        PBase.GO2 ();


        GM.GoDownNameTag ();
	}

	public void Add(){
		StartCoroutine (PBase.GO1 ());
	}
}
