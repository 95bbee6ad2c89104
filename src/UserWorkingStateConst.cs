/*
 * Holds the state of the current digging session and the persistent record: pause and share times
 * and flags, the chosen shiire with its pickup probabilities, the chirimon gathered this session,
 * and money and level totals. AddShiireSetInfo loads a master shiire entry and its probabilities
 * by id. AddChirimon accumulates a capped amount for each id and then calls
 * WorkingService.SetChirimonInWorkingInfo. UserFactoryConst writes the level fields of recordModel
 * and reads totalMoney to decide unlocks.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;

public class UserWorkingStateConst : SingletonScriptableObject<UserWorkingStateConst>
{
	[SerializeField]
	public long workingPauseTime;			//中断時のゲーム実測時間

	[SerializeField]
	public long remainderWorkingTime;		//中断時の残り時間

	[SerializeField]
	public long shareStartTime;				//掘始めた時のゲーム実測時間

	[SerializeField]
	public bool shareUpFlg;					//共有時に１にする

	[SerializeField]
	public bool workingShareUpFlg;			// 掘っている途中で共有を押したな用のフラグ
	
	[SerializeField]
	public ShiireSetModel workingShiireInfo = new ShiireSetModel();			//掘り集合

	/// <summary>
	/// Per-session totals reuse ChirimonIllustratedBookInfo entries but live in a separate list
	/// from the illustrated book.
	/// </summary>
	[SerializeField]
	public GetChirimonInWorkingModel getChirimonInWorkingInfo = new GetChirimonInWorkingModel();
	//残り時間はあえて作らない workingShiireInfo.shiireInfo.shiireWorkingTime で掘の終了時にリセットしているので十分


	[SerializeField]
	public RecordModel recordModel = new RecordModel();

	/// <summary>
	/// Separate from workingShiireInfo.chirimonInfo; it is filled only by
	/// ResetWorkingChirimonProbability.
	/// </summary>
	[SerializeField]
	public List<ChirimonPickupProbabilityModel> workingChirimonProbabilityList = new List<ChirimonPickupProbabilityModel>();

	WorkingService workingService = new WorkingService();

	//---------------------------------------------
	// 仕入れのインフォをクリアする
	//---------------------------------------------
	public void ResetWorkingShiireInfo()
	{
		// Resets the existing ShiireInfoModel in place and empties the current chirimonInfo list
		// instance, so any other holder of that list also sees it empty.
		workingShiireInfo.shiireInfo.Reset();
		workingShiireInfo.chirimonInfo.Clear();
	}

	//---------------------------------------------
	// ちりもんのインフォをクリアする
	//---------------------------------------------
	public void ResetWorkingChirimonInfo()
	{
		getChirimonInWorkingInfo.workingChirimonAmountList.Clear();
	}

	//---------------------------------------------
	//ちりもん追加
	//---------------------------------------------
	public void AddChirimon(int _chirimonId, double _amount,int _chirimonType)
	{
		// Same capped accumulate-or-create logic as
		// UserIllustratedBookConst.AddChirimonToIllustratedBook, but applied to the session list.
		if(getChirimonInWorkingInfo.workingChirimonAmountList.Count == 0)
		{
			AddNewWorkingChirimonAmountInfo(_chirimonId,_amount,_chirimonType);
		}
		else
		{
			//あるかどうか調べる
			ChirimonIllustratedBookInfo illustratedBookInfo = getChirimonInWorkingInfo.workingChirimonAmountList
				.Where(x => x.chirimonId == _chirimonId)
				.FirstOrDefault();
			
			//ない場合は、新しいディフォルトデータを入れる
			if(illustratedBookInfo == null)
			{
				AddNewWorkingChirimonAmountInfo(_chirimonId, _amount,_chirimonType);
			}
			else
			{
				//足した時に、積算限界を超えていたら999兆に変更する
				if(illustratedBookInfo.chirimonAmount + _amount > 999999999999999d)
				{
					illustratedBookInfo.chirimonAmount = 999999999999999d;
				}
				else
				{
					illustratedBookInfo.chirimonAmount += _amount;
				}
			}
		}

		//セットする
		workingService.SetChirimonInWorkingInfo();
	}

	//-----------------------------------------
	// 新しく図鑑に追加する時に使用する
	//-----------------------------------------
	private void AddNewWorkingChirimonAmountInfo(int _chirimonId, double _amount, int _chirimonType)
	{
		ChirimonIllustratedBookInfo newModel = new ChirimonIllustratedBookInfo();
		newModel.chirimonId = _chirimonId;

		if(newModel.chirimonAmount + _amount > 999999999999999d)
		{
			newModel.chirimonAmount = 999999999999999d;
		}
		else
		{
			newModel.chirimonAmount += _amount;
		}
		
		newModel.chirimonType = _chirimonType;

		getChirimonInWorkingInfo.workingChirimonAmountList.Add(newModel);
	}

	/// <summary>
	/// MstShiireで入れる
	/// </summary>
	public void AddShiireSetInfo(int _shiireId)
	{
		ShiireInfoModel shiireInfoModel = new ShiireInfoModel();
		
		// Copies the first entry with this id whose shiireFlag is 0; if there is none,
		// FirstOrDefault yields null and Copy throws.
		workingShiireInfo.shiireInfo = shiireInfoModel.Copy(SingletonScriptableObject<Mst_ShiireConst>.Instance.masterShiireList
		                                                    .Where(x => x.shiireId == _shiireId && x.shiireFlag == 0)
		                                                    .FirstOrDefault());
		// Copies the list twice, so the list itself is separate from the master list, but its
		// entries are the same objects as the master entries.
		List<ChirimonPickupProbabilityModel> chirimonProbabilityList = 
			new List<ChirimonPickupProbabilityModel>(SingletonScriptableObject<Mst_ShiireConst>.Instance.masterChirimonProbabilityList.Where(x => x.shiireId == _shiireId).ToList());
		
		workingShiireInfo.chirimonInfo = chirimonProbabilityList;
	}

	public double GetChirimonAmout_ALL()
	{
		double amount = getChirimonInWorkingInfo.workingChirimonAmountList.Sum(x => x.chirimonAmount);

		return amount;
	}

	//-------------------------------------
	//score加算
	//-------------------------------------
	public void AddTotalMoney(double _addMoney)
	{	
		// Unlike chirimon amounts, totalMoney has no cap.
		recordModel.totalMoney += _addMoney;
	}


	//-------------------------------------
	//スコアセット
	//-------------------------------------

	public void SetInThisGameMoney(double _money)
	{
		recordModel.inThisGameMoney = _money;
	}

	public void ResetWorkingChirimonProbability(int _shiireId)
	{
		ClearWorkingChirimonProbability();
		// Clear empties the old list instance, and then the field is pointed at a new filtered
		// list; probability entries are not filtered by shiireFlag.
		workingChirimonProbabilityList = SingletonScriptableObject<Mst_ShiireConst>.Instance.masterChirimonProbabilityList.Where(x => x.shiireId == _shiireId).ToList();
	}

	public void ClearWorkingChirimonProbability()
	{
		workingChirimonProbabilityList.Clear();
	}	

	public double WorkingChirimonProbabilitySum()
	{
		//プニプニ君に10000％になるようにしているから入ってくることはないけどやっておく
		double counter = workingChirimonProbabilityList.Select(x => x.probability).Sum();

		// An empty list, or weights that sum to exactly 0, return 10000 instead, so the result is
		// never 0.
		if(counter == 0)
		{
			return 10000;
		}

		return counter;
	}
}

[System.Serializable]
public class RecordModel
{
	public double inThisGameMoney;				//今回の獲得金額

	public double totalMoney;					//合計獲得金額

	public double totalClickCount;				// きっとのぼっちは必要だよね


	public double humenGetChirimonTotalAmount;	//人が獲得したちりもんの積算数

	public double catGetChirionTotalAmount;		//オートネコが獲得したちりもんの積算数

	public int openedEquipmentLevel;			//解放した設備のレベル,正直これはいらない

	public int nextOpenEquipmentLevel;			//次の設備のレベル,要はこれと解放している設備のレベルを比較して


	////追加

	public string playStartDate;				//どの時間をやったかっていう距離でもってない

	/// <summary>
	/// Sets opened to 1 and next to 2, unlike the field defaults of 0, so after a reset
	/// HaveNextLabel returns true; playStartDate is left unchanged.
	/// </summary>
	public void Reset()
	{
		inThisGameMoney = 0;
		totalMoney = 0;
		totalClickCount = 0;
		humenGetChirimonTotalAmount = 0;
		catGetChirionTotalAmount = 0;
		openedEquipmentLevel = 1;
		nextOpenEquipmentLevel = 2;
	}  
}
