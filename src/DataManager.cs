using System.Collections.Generic;
using UnityEngine;

public class DataManager : MonoBehaviour
{

	private string RandomList;
	private int randomTag;
	private int LoopRandomTag;


	// Use this for initialization
	void Start()
	{
		string  DD = WWW.UnEscapeURL(PlayerPrefs.GetString("BaseList", ""));
		namelist = DD.Split ('#');
		namelist01 = namelist [0].Split ('/');
		RandomList = PlayerPrefs.GetString(Levelname + "List", "");

		if (RandomList.Length < 2)
		{
			for (int j = 0; j < 186; j++)
			{
				RandomList = RandomList + j.ToString() + "#";
				mList.Add(j.ToString());
			}
			print(RandomList);
			PlayerPrefs.SetString(Levelname + "List", RandomList);
		}
		else
		{
			string[] I = RandomList.Split ('#');
			mList = new List<string> ();
			for (int q = 0; q < I.Length; q++) {
				mList.Add(I [q]);
			}
		}
	}

	public int getRandomTag()
	{
		if (mList.Count < 5) {
			RandomList = "";
			mList = new List<string> ();
			for (int j = 0; j < 186; j++) {
				RandomList = RandomList + j.ToString () + "#";
				mList.Add(j.ToString ());
			}
			PlayerPrefs.SetString (Levelname + "List", RandomList);
		}
		int A = Random.Range (1, mList.Count-1);
		print (A);
		int C =int.Parse( mList[A]);
		print (C);
		mList.RemoveAt (A);
		Invoke ("save", 1);
		namelist01 = namelist [C-1].Split ('/');
		Name = namelist01 [1];
		return C;
	}

	void save()
	{
		Savelist (Getlist (mList));
	}

	public void Savelist(string AA)
	{
		PlayerPrefs.SetString (Levelname + "List" , AA);
		RandomList = AA;
	}

	string Getlist (List<string> DD)
	{
		string EE = "";
		for (int i = 0; i < DD.Count; i++) {
			if (DD [i] != "")
				EE = EE + DD [i] + "#";
		}
		return EE;
	}


	public List<string> mList = new List<string> ();



	public string[] namelist;
	public string[] namelist01;
	public string listName;
	private string Name;

	public string Levelname;
}
