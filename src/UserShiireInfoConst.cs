/*
 * Keeps the player's owned supply runs in a serializable list and adds new runs from master data
 * one level at a time. AddShiireInfoByLevel takes the master runs of a level whose shiireFlag is
 * 0, skips any id that GetShiireSetInfo already finds, and stores a copy of each remaining entry
 * with the probability rows that share its shiireId.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;

/// <summary>
/// Player's owned supply runs, each with its pickup probabilities.
/// </summary>
public class UserShiireInfoConst : SingletonScriptableObject<UserShiireInfoConst>
{
	[SerializeField]
	public MyShiireListModel myShiireSetList = new MyShiireListModel();

	//-----------------------------------------
	// 所持している仕入れを取得する、なければnull
	//-----------------------------------------
	public ShiireSetModel GetShiireSetInfo(int _shiireId)
	{
		ShiireSetModel shiireSetInfo = myShiireSetList.shiireSetList.Where(x => x.shiireInfo.shiireId == _shiireId)
																	.FirstOrDefault();
		return shiireSetInfo;
	}

	//-----------------------------------------
	// レベルの仕入れをマスターから追加する（所持済みは追加しない）
	//-----------------------------------------
	public void AddShiireInfoByLevel(int _level)
	{
		// A level with no matching master runs adds nothing.
		List<ShiireInfoModel> masterShiireList = SingletonScriptableObject<Mst_ShiireConst>.Instance.masterShiireList
			.Where(x => x.shiireLevel == _level && x.shiireFlag == 0)
			.ToList();

		foreach (ShiireInfoModel masterShiire in masterShiireList)
		{
			// The check reads the list as it grows, so two master rows with the same id add that
			// run only once.
			if (GetShiireSetInfo(masterShiire.shiireId) != null)
			{
				continue;
			}
			ShiireSetModel shiireSetModel = new ShiireSetModel();
			shiireSetModel.shiireInfo = shiireSetModel.shiireInfo.Copy(masterShiire);
			shiireSetModel.chirimonInfo = SingletonScriptableObject<Mst_ShiireConst>.Instance.masterChirimonProbabilityList
				.Where(x => x.shiireId == masterShiire.shiireId)
				.ToList();
			myShiireSetList.shiireSetList.Add(shiireSetModel);
		}
	}
}

[System.Serializable]
public class MyShiireListModel
{
	[SerializeField]
	public List<ShiireSetModel> shiireSetList = new List<ShiireSetModel>();
}
