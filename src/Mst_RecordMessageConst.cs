/*
 * Stores the master record messages keyed by factory level as a singleton asset. GetRecordModel
 * returns the first entry whose level matches, or null when none does. RecordMessageModel.Copy
 * returns a fresh instance built from its argument and ignores the instance it is called on.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;


public class Mst_RecordMessageConst : SingletonScriptableObject<Mst_RecordMessageConst> 
{
	[SerializeField]
	public List<RecordMessageModel> masterRecordMessageList = new List<RecordMessageModel>();
	
	//-----------------------------------------
	// 設備のレベルによってレコードメッセージを取得する
	//-----------------------------------------
	public RecordMessageModel GetRecordModel(int _factoryLebel)
	{
		// factoryId plays no part in the match, so only the level picks the message.
		RecordMessageModel recordModel = masterRecordMessageList.Where(x => x.factoryLevel == _factoryLebel)
																.FirstOrDefault();

		return recordModel;
	}
}

[System.Serializable]
public class RecordMessageModel
{
	public int factoryId;

	public string recordTitle;

	public string recordContents;

	public int factoryLevel = 1 ;		//レベル
	
	public RecordMessageModel Copy(RecordMessageModel _recordMessageModel)
	{
		return new RecordMessageModel()
		{
				factoryId = _recordMessageModel.factoryId,
				factoryLevel = _recordMessageModel.factoryLevel,
				recordTitle = _recordMessageModel.recordTitle,
				recordContents = _recordMessageModel.recordContents 
		};
	}
}
