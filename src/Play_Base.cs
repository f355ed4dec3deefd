/*
 * Spawns one waste item at a time under this spawn point and sends it to the bin the player taps.
 * GO1 takes a random tag from DataManager, instantiates Prafab/1, fills its Move component from
 * namelist01 and prepares the name and explanation text that UpName shows later. Update raycasts
 * presses on the New layer. A press on bin BA–BD while isGo and Next are both set records the bin,
 * then calls GM.GoDownNameTag and GO2, which detaches the item and gives Move the bin as its
 * target. nextAdd spawns the next item 1.4 seconds later.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Play_Base : MonoBehaviour {

	public GameObject[] Base;
	public GameManage GM;

	public GameObject dd;

	Rigidbody DDD;
	RaycastHit hit;

	Transform NowSelectBox;

	public Transform hitTag;

	public AudioSource AS01, AS02;

	public bool fristTouch;
	public Transform fristGUI1;
	public Transform fristGUI2;

	int TagA, TagB;
	string Nowname;
	Color color01;
	float loopA;
	Material Ma;
	DataManager DataM;

	string NameBase, zhishidianBase;

	public Text Name, zhishidianTag;
    public bool Next;
    public bool isGo;
    public Transform Test;

	public string BaseCityA, BaseCityB, BaseCityC, BaseCityD;

	void Start () {
		
		Rot = 0;
		Rot1 = 0;
		MainC = transform.parent;
        isGo = false;

		// DataManager must sit on this same GameObject, because GO1 reads the random tag and
		// namelist01 from it.
		DataM = GetComponent<DataManager>();

		TagA = 0;
		fristTouch = false;
		hitTag = null;
    }
	float Rot;
	float Rot1;
	public void GO11(){
		StartCoroutine (GO1 ());
	}
	// Update is called once per frame
	public void Update () {

		if (Input.GetMouseButtonDown (0)) {
			if (Physics.Raycast (Camera.main.ScreenPointToRay (Input.mousePosition), out hit, 100, LayerMask.GetMask ("New"))) {
				if (hit.transform.name == "BA" | hit.transform.name == "BB" | hit.transform.name == "BC" | hit.transform.name == "BD") {
					// GO1 sets both flags and they are cleared just below, so each spawned item
					// accepts only one bin tap.
					if (isGo && Next) {
						hitTag = hit.transform;
						Nowname = hitTag.transform.name;
						GM.GoDownNameTag ();
						GO2 ();
						Next = false;
                        isGo = false;
                    }
				}

			} else {
				// A press that hits nothing on the New layer clears the recorded bin, and GO2 then
				// does nothing.
				Nowname = null;
				hitTag = null;
			}

		}
		if (Input.GetMouseButtonUp (0)) {
			Rot = 0;
			Rot1 = 0;
		}
	}

	public void UpName(){
		Name.text = NameBase;
		zhishidianTag.text = zhishidianBase;
	}


	Transform MainC;
	public IEnumerator GO1(){
		
		// An item still parented here blocks a new spawn. When GO2 detaches the item, childCount
		// drops to zero and the slot is free again.
		if (transform.childCount == 0) {
			dd = null;
			
			TagA = DataM.getRandomTag ();
			yield return TagA;
			GameObject prefab = Resources.Load ("Prafab/1") as GameObject;
			dd = Instantiate (prefab);
			Move move = dd.GetComponent<Move> ();
			move.List = TagA;
			// namelist01 needs at least three entries, and entry 2 must parse as an integer or
			// int.Parse throws.
			move.Tag = int.Parse (DataM.namelist01 [2]);
			move.Name = DataM.namelist01 [1];
			Test = dd.transform;
			NameBase = move.Name;
			// With a fourth entry the text joins that entry and the bin's city name, so tag 2
			// gives namelist01[3] + BaseCityB. Tags outside 1–4 keep the previous text.
			if (DataM.namelist01.Length > 3) {
				switch (move.Tag) {
				case 1:
					zhishidianBase = DataM.namelist01 [3] + BaseCityA;
					break;
				case 2:
					zhishidianBase = DataM.namelist01 [3] + BaseCityB;
					break;
				case 3:
					zhishidianBase = DataM.namelist01 [3] + BaseCityC;
					break;
				case 4:
					zhishidianBase = DataM.namelist01 [3] + BaseCityD;
					break;
				}
			} else {
				switch (move.Tag) {
				case 1:
					zhishidianBase =BaseCityA+":即易腐垃圾，是指食材废料、剩菜剩饭、过期食品、瓜皮果核、花卉绿植、中药药渣等易腐的生物质生活废弃物";
					break;
				case 2:
					zhishidianBase =BaseCityB+":是指废电池、废灯管、废药品、废油漆及其容器等对人体健康或者自然环境造成直接或者潜在危害的生活废弃物";
					break;
				case 3:
					zhishidianBase =BaseCityC+":是指废纸张、废塑料、废玻璃制品、废金属、废织物等适宜回收、可循环利用的生活废弃物";
					break;
				case 4:
					zhishidianBase =BaseCityD+":是指除"+BaseCityA+BaseCityB+BaseCityC+"以外的其它生活废弃物";
					break;
				case 5:
					zhishidianBase ="属于未拆分垃圾,需要把里面的内容再次按知识拆分才可按照垃圾分类";
					break;
				}
			}
			dd.transform.parent = transform;
			move.BasePos = transform;
			dd.transform.position = transform.position;
			dd.transform.rotation = transform.rotation;
			dd.transform.localScale = Vector3.one;
			if (!fristTouch) {
                isGo = true;
                fristGUI2.gameObject.SetActive (true);
				fristGUI1.gameObject.SetActive (false);
			}
			fristTouch = true;
			// Bin taps are ignored until Next is set, 0.05 seconds after the item is placed.
			yield return new WaitForSeconds (0.05f);
			Next = true;
            isGo = true;
            yield return new WaitForSeconds(0.1f);

        }
	}

	public void GO2(){
		
		if (transform.childCount != 0 && dd != null && hitTag!= null ) {
			if (hitTag.name [0] == 'B') {
				Move move = dd.transform.GetComponent<Move> ();
				if (move != null) {
					dd.transform.parent = null;
					// The tapped bin needs at least one child, because its first child becomes the
					// item's target.
					move.BB = hitTag.GetChild (0);
					move.isMove = true;
					dd = null;
				}
			}
		}
	}

	public void nextAdd(){
		
		// Invoke calls GO11 by its name as a string, so renaming that method silently stops the
		// respawn.
		Invoke ("GO11", 1.4f);

	}


}
