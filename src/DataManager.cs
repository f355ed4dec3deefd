/*
 * Keeps a persisted pool of the numbers 0 to 185, drawn without repeats, saved under Levelname +
 * "List" as '#'-terminated text. Start splits the '#'-separated "BaseList" into records, then
 * seeds the full pool or restores the saved one. getRandomTag removes one entry, reads that
 * record's second '/' field, and schedules save a second later. Levelname must be set before
 * Start, because it forms the storage key.
 */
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
		string  baseList = WWW.UnEscapeURL(PlayerPrefs.GetString("BaseList", ""));
		namelist = baseList.Split ('#');
		namelist01 = namelist [0].Split ('/');
		RandomList = PlayerPrefs.GetString(Levelname + "List", "");

		// Text shorter than two characters counts as no saved pool; the seeded text reads
		// "0#1#...#185#".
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
			// The trailing '#' leaves an empty last entry; Getlist skips empty entries when the
			// list is written back.
			string[] saved = RandomList.Split ('#');
			mList = new List<string> ();
			for (int q = 0; q < saved.Length; q++) {
				mList.Add(saved [q]);
			}
		}
	}

	public int getRandomTag()
	{
		// When fewer than five entries remain, the pool refills to all 186 numbers.
		if (mList.Count < 5) {
			RandomList = "";
			mList = new List<string> ();
			for (int j = 0; j < 186; j++) {
				RandomList = RandomList + j.ToString () + "#";
				mList.Add(j.ToString ());
			}
			PlayerPrefs.SetString (Levelname + "List", RandomList);
		}
		// The integer Random.Range excludes its maximum, so index runs from 1 to Count-2; with 186
		// entries it picks 1 to 184, never the first or last slot.
		int index = Random.Range (1, mList.Count-1);
		print (index);
		int item =int.Parse( mList[index]);
		print (item);
		mList.RemoveAt (index);
		// Each draw schedules its own save, and every save writes the whole current mList.
		Invoke ("save", 1);
		// item is used 1-based against namelist, so item 5 reads namelist[4].
		namelist01 = namelist [item-1].Split ('/');
		Name = namelist01 [1];
		return item;
	}

	void save()
	{
		Savelist (Getlist (mList));
	}

	public void Savelist(string list)
	{
		PlayerPrefs.SetString (Levelname + "List" , list);
		RandomList = list;
	}

	string Getlist (List<string> list)
	{
		string text = "";
		for (int i = 0; i < list.Count; i++) {
			if (list [i] != "")
				text = text + list [i] + "#";
		}
		return text;
	}


	public List<string> mList = new List<string> ();



	public string[] namelist;
	public string[] namelist01;
	public string listName;
	private string Name;

	public string Levelname;
}
