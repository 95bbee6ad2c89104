/*
 * Holds the master list of chirimon entries as a singleton asset and answers every lookup by a
 * linear LINQ scan over it: filter or count entries by type, or find the first entry with a given
 * id and return it or one of its fields. Lookups by id never throw on a missing id; they return
 * the type's default instead, so callers get 0, 0.0 or null rather than an error.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;

public class Mst_ChirimonConst : SingletonScriptableObject<Mst_ChirimonConst>
{
	[SerializeField]
	public List<ChirimonModel> masterChirimonList = new List<ChirimonModel>();

	public List<ChirimonModel> GetChirimonListToChirimonType(ChirimonType _chirimonType)
	{
		// The enum is cast to int and compared with the stored int, so an entry whose chirimonType
		// matches no enum value is never returned by any type-based lookup.
		List<ChirimonModel> getChirimonModelList =  masterChirimonList.Where(x => x.chirimonType == (int)_chirimonType)
											.ToList();

		return getChirimonModelList;
	}

	public int GetChirimonType(int _chirimonId)
	{
		// If several entries share an id, the first in list order wins; an unknown id yields 0,
		// which is not the field's default of 1.
		int chirimonType = masterChirimonList.Where(x => x.chirimonId == _chirimonId)
											.Select(x => x.chirimonType)
											.FirstOrDefault();

		return chirimonType;
	}

	public ChirimonModel GetChirimonInfo(int _chirimonId)
	{
		// Returns null when no entry has this id.
		ChirimonModel chirimonModel = masterChirimonList.Where(x => x.chirimonId == _chirimonId)
														.FirstOrDefault();
		return chirimonModel;
	}

	//-----------------------------------------
	// ちりもんの種類によって総数を取得する
	//-----------------------------------------
	public int GetChirimonCount(ChirimonType _chirimonType)
	{
		int count = masterChirimonList.Where(x => x.chirimonType == (int)_chirimonType).Count();

		return count;
	}

	public double GetChirimonScoreFactor(int _chirimonId)
	{
		// An unknown id yields 0.0 here, not the 1.0 the field starts with.
		double chirimonScoreFactor = masterChirimonList.Where(x => x.chirimonId == _chirimonId)
											.Select(x => x.chirimonScoreFactor)
											.FirstOrDefault();

		return chirimonScoreFactor;
	}

	public double GetChirimonAmountCountupFactor(int _chirimonId)
	{
		double getAmountCountUpFactor = masterChirimonList.Where(x => x.chirimonId == _chirimonId)
											.Select(x => x.chirimonAmountCountupFactor)
											.FirstOrDefault();

		return getAmountCountUpFactor;
	}
}

[System.Serializable]
public class ChirimonModel
{
	public int chirimonId;									//ちりもん_ID

	public string chirimonName;								//ちりもん名		

	public string chirimonContents;								//説明

	public string chirimonContentsOff;						// 図鑑解放前

	public int chirimonType = 1;							//ちりもんのレア度

	public double chirimonScoreFactor = 1.0f;				//何字発しているか

	public double chirimonAmountCountupFactor = 1.0f;		//ちりもんの数字の積算％
}
