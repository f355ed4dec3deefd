/*
 * Loads the text asset named listName from Resources and splits it into lines. The lines are
 * joined back into list without their newlines and printed. The asset must exist, since its text
 * is read without a check.
 */
using UnityEngine;
using UnityEngine.UI;



public class SendFiles : MonoBehaviour {
    public string listName;
    public string[] namelist;//电子档案列表
    public string[] namelist01;//电子档案列表
    public string Levelname;
    public string list;
    public string RandomList;
    void Start()
    {
        list = "";
        TextAsset asset = Resources.Load(listName) as TextAsset;
        namelist = asset.ToString().Split('\n');//电子档案列表
        for (int i = 0; i < namelist.Length; i++)
        {
            list = list + namelist[i];
        }
        print(list);

        

    }


    void Update () {
		
	}
}
