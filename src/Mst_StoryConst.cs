/*
 * Stores the master story rows as a singleton asset. Each StoryInfoModel row carries an id, up to
 * six background names, a message and an extra text field, and its Reset method nulls every string
 * and sets no back to 0.
 */
using UnityEngine;
using System.Collections.Generic;

public class Mst_StoryConst : SingletonScriptableObject<Mst_StoryConst> {
	
	[SerializeField]
	public List<StoryInfoModel> masterStoryList = new List<StoryInfoModel>();
}

[System.Serializable]
public class StoryInfoModel
{
	public int no;
	
	public string story_id;
	
	public string background1;
	
	public string background2;
	
	public string background3;
	
	public string background4;
	
	public string background5;
	
	public string background6;
	
	public string message;
	
	public string other;

	/*
		入れるものがあるかもしれないからもし、空だったらリセットしてもいいかもだが・・・。
	*/
	public void Reset()
	{
		no = 0;
		story_id = null;
		background1 = null;
		background2 = null;
		background3 = null;
		background4 = null;
		background5 = null;
		background6 = null;
		message = null;
		other = null;
	}
}
