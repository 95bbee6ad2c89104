/*
 * Holds two master lists as one singleton asset: shiire entries, and chirimon pickup probabilities
 * linked to a shiire by shiireId. Neither list is searched here; UserWorkingStateConst filters
 * both by shiireId when a shiire is chosen. ShiireInfoModel.Reset returns each field to its
 * starting value, and Copy builds a new instance from its argument.
 */
using UnityEngine;
using System.Collections.Generic;

public class Mst_ShiireConst : SingletonScriptableObject<Mst_ShiireConst>
{
	[SerializeField]
	public List<ShiireInfoModel>masterShiireList = new List<ShiireInfoModel>();
	
	[SerializeField]
	public List<ChirimonPickupProbabilityModel> masterChirimonProbabilityList = new List<ChirimonPickupProbabilityModel>();
}

[System.Serializable]
public class ShiireInfoModel
{
	public int shiireId;						//卸ID

	public int eventId;							//2014/05/16時点では追加なし

	public string shiireTitle;					//卸名

	public string shiireContent;				//卸の内容

	public int shiireLevel = 1;					//卸レベル

	public double shiirePrice;					//卸の値段

	public double shiireWorkingTime;			//稼働時間

	public double openProbability;				//解放確率	＃解放があたった時だけ処理したらいいと思う

	public int equipmentLevelUp;				//設備レベル

	public string eventFrom;					//2014/05/16時点では追加なし

	public string eventTo;						//2014/05/16時点では追加なし

	public int shiireFlag;						//2014/05/16時点では追加なし

	/* 		確定で入っていないケースがあるもの
	opendProbabillity
	equupmentLevelUp
	*/
	public void Reset()
	{
		shiireId = 0;
		eventId = 0;
		shiireTitle = null;
		shiireContent = null;
		shiireLevel = 1;
		shiirePrice = 0.0f;
		shiireWorkingTime = 0;
		openProbability = 0;
		equipmentLevelUp = 0; 
		eventFrom = null;
		eventTo = null;
		shiireFlag = 0;
	}

	/// <summary>
	/// 入れるものがあるかもしれないからもし、空だったらリセットしてもいいかもだが・・・。
	/// </summary>
	/// <param name="_shiireInfoModel">Shiire info model.</param>
	public ShiireInfoModel Copy(ShiireInfoModel _shiireInfoModel)
	{
		return new ShiireInfoModel ()
		{
			shiireId = _shiireInfoModel.shiireId,
			eventId = _shiireInfoModel.eventId,
			shiireTitle = _shiireInfoModel.shiireTitle,
			shiireContent = _shiireInfoModel.shiireContent,
			shiireLevel = _shiireInfoModel.shiireLevel,
			shiirePrice = _shiireInfoModel.shiirePrice,
			shiireWorkingTime = _shiireInfoModel.shiireWorkingTime,
			openProbability = _shiireInfoModel.openProbability,
			equipmentLevelUp = _shiireInfoModel.equipmentLevelUp,
			eventFrom = _shiireInfoModel.eventFrom,
			eventTo = _shiireInfoModel.eventTo,
			shiireFlag = _shiireInfoModel.shiireFlag
			
		};
	}
}

[System.Serializable]
public class ChirimonPickupProbabilityModel
{
	public int shiireId;
	
	public int chirimonId;				//ちりもんId
	
	/// <summary>
	/// UserWorkingStateConst.WorkingChirimonProbabilitySum sums this value over the entries of one
	/// shiire.
	/// </summary>
	public double probability;			//確率
}
