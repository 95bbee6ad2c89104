/*
 * Stores the master record story list as a singleton asset and has no lookup methods. The nested
 * MasterRecordStory has the same fields as RecordStoryInfoModel, but the list holds the latter
 * type.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class Mst_RecordStoryConst : SingletonScriptableObject<Mst_RecordStoryConst> 
{
    [Serializable]
	public class MasterRecordStory
	{
		public int no;
		public string story_id;
		public string image;
		public string title;
		public string Description;
	}

	[SerializeField]
	public List<RecordStoryInfoModel> masterRecordStoryList = new List<RecordStoryInfoModel>();
}

[System.Serializable]
public class RecordStoryInfoModel
{
	public int no;
	public string story_id;
	public string image;
	public string title;
	public string Description;
}
