/*
 * Holds the master list of factory entries as a singleton asset, looks entries up by id or by
 * level, and reports the highest level in the list. Lookups return the first match in list order,
 * or null. FactoryModel.Copy builds a new instance field by field; UserFactoryConst uses it so
 * that owned entries are separate objects from the master entries.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;

public class Mst_FactoryConst : SingletonScriptableObject<Mst_FactoryConst> 
{
	[SerializeField]
	public List<FactoryModel> masterFactoryList = new List<FactoryModel>();
	
	//-----------------------------------------
	// 設備の最終レベルを取得する
	//-----------------------------------------
	public int GetMaxFactoryLebel()
	{
		// Max over an int sequence throws InvalidOperationException when the master list is empty,
		// so every caller of this method depends on the list having at least one entry.
		int maxLevel = masterFactoryList.Select(x => x.factoryLevel)
										.Max();

		return maxLevel;
	}

	//-----------------------------------------
	// 工場Idによってインスタンスを返す
	//-----------------------------------------
	public FactoryModel GetFactoryModelByFactoryId(int _factoryId)
	{
		FactoryModel factoryInfo = masterFactoryList.Where(x => x.factoryId == _factoryId)
													.FirstOrDefault();

		return factoryInfo;
	}

	//-----------------------------------------
	// レベルによってインスタンスを返す
	//-----------------------------------------
	public FactoryModel GetFactoryModelByLebel(int _factoryLebel)
	{
		// Several entries may share a level; this returns the first one in list order and ignores
		// factoryFlag, unlike UserFactoryConst.AddMyFactoryByLebel, which only takes entries whose
		// flag is 0.
		FactoryModel factoryInfo = masterFactoryList.Where(x => x.factoryLevel == _factoryLebel)
													.FirstOrDefault();
		return factoryInfo;
	}
}

[System.Serializable]
public class FactoryModel
{
	public int factoryId;				//工場ID

	public int eventId;					//イベントから来た場合のID

	public string factoryName;			//工場名

	public string factoryContents;		//商品名説明文

	public double openPrecondition_1;	//設置条件	金額	<<設備のマスターの条件数値が入る

	public int openPrecondition_2;		//設置条件	達成率	<<設備のマスターの条件数値が入る

	public string eventFrom;			//追加開始期間

	public string eventTo;				//終了期間

	public int factoryFlag;				//フラグ		１はイベント	<<現時点では０を入れる

	public int factoryLevel = 1 ;		//レベル
	
	/// <summary>
	/// Ignores the instance it is called on and returns a new object built from the argument, so
	/// callers write new FactoryModel().Copy(source); a null argument throws
	/// NullReferenceException.
	/// </summary>
	public FactoryModel Copy(FactoryModel _factoryModel)
	{
		return new FactoryModel()
		{
				factoryId = _factoryModel.factoryId,
				eventId = _factoryModel.eventId,
				factoryLevel = _factoryModel.factoryLevel,
				factoryName = _factoryModel.factoryName,
				factoryContents = _factoryModel.factoryContents,
				openPrecondition_1 = _factoryModel.openPrecondition_1,
				openPrecondition_2 = _factoryModel.openPrecondition_2,
				eventFrom = _factoryModel.eventFrom,
				eventTo = _factoryModel.eventTo,
				factoryFlag = _factoryModel.factoryFlag
		};
	}
}
