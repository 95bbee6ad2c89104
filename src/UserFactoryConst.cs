/*
 * Tracks the factories the player owns and the unlock progress between equipment levels, reading
 * master factory data and writing the level fields of UserWorkingStateConst.recordModel.
 * CheckOpenEquipmentLevel derives the opened level from the highest owned level and sets the next
 * level. It must run before HaveNextLabel, GetNextLevelFactoryInfo and CanNextLebelOpen, because
 * those methods only read the fields it writes. Adding by id or by level copies a master entry
 * whose factoryFlag is 0 into the owned list, and is refused if an entry with the same id or level
 * is already owned.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;

/// <summary>
/// Player's owned factories; entries are copies of master entries.
/// </summary>
public class UserFactoryConst : SingletonScriptableObject<UserFactoryConst>
{
	[SerializeField]
	public MyFactoryModel myFactoryList = new MyFactoryModel();

	//-----------------------------------------
	// 所持リストを空にする
	//-----------------------------------------
	public void ClearMyFactoryInfo()
	{
		myFactoryList.myFactoryList.Clear();
	}

	/// <summary>
	/// ユーザが今保持している工場の最大レベルを取得する
	/// 搬入のタイミングで求める
	/// </summary>
	public int GetMaxMyFactoryLebel()
	{
		// DefaultIfEmpty makes an empty owned list yield 0 instead of throwing from Max.
		int maxLevel = myFactoryList.myFactoryList.Select(x => x.factoryLevel)
													.DefaultIfEmpty()
													.Max();

		return maxLevel;
	}

	public void CheckOpenEquipmentLevel()
	{
		int maxLebel = SingletonScriptableObject<Mst_FactoryConst>.Instance.masterFactoryList.Count ;

		//現在解放している設備をチェックするのは
		//掘を終了した後なので、レコードからとってくる、
		//解放している設備レベルをセットする
		//MyFactoryConstから求めて setする
		//解放している設備レベル
		SingletonScriptableObject<UserWorkingStateConst>.Instance.recordModel.openedEquipmentLevel = GetMaxMyFactoryLebel();

		//マスターから最大のレベルを取ってくる
		int maxFactoryLevel = SingletonScriptableObject<Mst_FactoryConst>.Instance.GetMaxFactoryLebel();

		// Example with master levels 1 to 5: owning up to level 3 gives opened 3 and next 4;
		// owning level 5 gives 5 and 5, so HaveNextLabel returns false; owning nothing gives
		// opened 0 and next 1.
		if(SingletonScriptableObject<UserWorkingStateConst>.Instance.recordModel.openedEquipmentLevel >= maxFactoryLevel)
		{
			// Clamps both fields to the master maximum, so opened never exceeds the highest level
			// in the master list.
			SingletonScriptableObject<UserWorkingStateConst>.Instance.recordModel.openedEquipmentLevel = maxFactoryLevel;
			SingletonScriptableObject<UserWorkingStateConst>.Instance.recordModel.nextOpenEquipmentLevel = maxFactoryLevel;
		}
		else
		{
			// 現時点でマスターデータのレベルは、1から始まっているので
			// 現在解放している設備のレベルを取ってきて+1すればいい
			SingletonScriptableObject<UserWorkingStateConst>.Instance.recordModel.nextOpenEquipmentLevel = SingletonScriptableObject<UserWorkingStateConst>.Instance.recordModel.openedEquipmentLevel + 1;
		}
	}

	public bool CanNextLebelOpen()
	{
		// Opening needs both conditions: totalMoney at least openPrecondition_1 and the
		// illustrated-book percent at least openPrecondition_2. For example, with thresholds of
		// 1000 and 30, a player with 1200 money at 25% gets false.
		FactoryModel factoryModel = GetNextLevelFactoryInfo(); 

		//nullだったらfalseを返す,ちゃんとnullだったらマスターのcountより
		//openレベルが高くなっているはずなので、ここは引っかからないはず
		if(factoryModel == null)
		{
			return false;
		}

		//フラグ初期化
		bool inputPrice = false;
		bool achievePercent = false;

		if(SingletonScriptableObject<UserWorkingStateConst>.Instance.recordModel.totalMoney >= factoryModel.openPrecondition_1)
		{
			inputPrice = true;
		}

		if(SingletonScriptableObject<UserIllustratedBookConst>.Instance.GetAchievementPersent() >= factoryModel.openPrecondition_2)
		{
			achievePercent = true;
		}

		if(inputPrice && achievePercent)
		{
			return true;
		}

		return false;
	}

	/// <summary>
	/// nowLevel とnextLevelを比較して、
	/// next > nowだったら表示　 
	/// </summary>
	public bool HaveNextLabel()
	{
		// Returns true only when next is strictly above opened; after CheckOpenEquipmentLevel this
		// is false only once the master maximum is reached.
		if(SingletonScriptableObject<UserWorkingStateConst>.Instance.recordModel.openedEquipmentLevel >= SingletonScriptableObject<UserWorkingStateConst>.Instance.recordModel.nextOpenEquipmentLevel)
		{
			return false;
		}
		else
		{
			//関東ボタンの表示非表示にはここのreturnでおけ
			return true;
		}
	}

	public FactoryModel GetNextLevelFactoryInfo()
	{
		int maxLevel = SingletonScriptableObject<Mst_FactoryConst>.Instance.GetMaxFactoryLebel();

		// At or past the master maximum this returns null. Otherwise it returns the master entry
		// at nextOpenEquipmentLevel, which is also null if no entry has that level.
		if(SingletonScriptableObject<UserWorkingStateConst>.Instance.recordModel.openedEquipmentLevel >= maxLevel)
		{
			return null;
		}

		FactoryModel nextModel = SingletonScriptableObject<Mst_FactoryConst>.Instance.GetFactoryModelByLebel(SingletonScriptableObject<UserWorkingStateConst>.Instance.recordModel.nextOpenEquipmentLevel);
		
		return nextModel;
	}

	public bool AddMyFactoryByLebel(int _level)
	{
		// Level 0 is refused before any lookup.
		if(_level == 0)
		{
			return false;
		}

		// Only one owned entry per level is allowed; a second add for the same level returns false
		// and changes nothing.
		int factoryCount = myFactoryList.myFactoryList.Where(x => x.factoryLevel == _level).Count();

		//もし、すでに保持していたらリターン
		if(factoryCount > 0)
		{
			return false;
		}

		//ここでFirstかDefaultかでnullかどうするか
		//もし、areaが0だったり、存在しなかったり。
		FactoryModel factoryModel = SingletonScriptableObject<Mst_FactoryConst>.Instance.masterFactoryList
			.Where(x => x.factoryLevel == _level && x.factoryFlag == 0)
			.FirstOrDefault();


		if(factoryModel == null)
		{
			return false;
		}

		//newして入れるのがいいのかそのまま入れるのがいいのか
		//でもレベルだけの氷を開ける処理なので、これでいい
		FactoryModel newFactoryModel = new FactoryModel();

		// Stores a copy, so later edits to the owned entry leave the master entry untouched; the
		// fresh FactoryModel only serves to call Copy, which ignores its own fields.
		myFactoryList.myFactoryList.Add(newFactoryModel.Copy(factoryModel));

		return true;
	}


	//-----------------------------------
	//1つのインフォ取得、工場ID
	//-----------------------------------
	
	public FactoryModel GetMyFactoryInfo(int _factoryId)
	{
		// Id 0 returns null without searching the owned list.
		if(_factoryId == 0)
		{
			return null;
		}
		
		FactoryModel myFactoryModel = myFactoryList.myFactoryList.Where(x => x.factoryId == _factoryId)
												.FirstOrDefault();
		return myFactoryModel;
	}


	//-----------------------------------
	//マスターから設備情報を手持ちに入れる
	//-----------------------------------

	public bool AddMyFactoryInfo(int _factoryId)
	{

		if(_factoryId == 0)
		{
			return false;
		}
		
		//手持ちに追加する設備がすでに所持しているか-------------
		
		int factoryCount = myFactoryList.myFactoryList.Where(x => x.factoryId == _factoryId).Count();

		//もし、すでに保持していたらリターン
		if(factoryCount > 0)
		{
			return false;
		}
		//ここでFirstかDefaultかでnullかどうするか
		//もし、areaが0だったり、存在しなかったり。
		FactoryModel factoryModel = SingletonScriptableObject<Mst_FactoryConst>.Instance.masterFactoryList
			.Where(x => x.factoryId == _factoryId && x.factoryFlag == 0)
			.FirstOrDefault();

		if(factoryModel == null)
		{
			return false;
		}

		// Adds a copy of the non-event entry found above, so later edits to the owned entry do not
		// touch master data.
		FactoryModel factory = new FactoryModel().Copy(factoryModel);


		
		//手持ちに入れる
		myFactoryList.myFactoryList.Add(factory);
		
		return true;
	}
}

[System.Serializable]
public class MyFactoryModel
{
	[SerializeField]
	public List<FactoryModel>myFactoryList = new List<FactoryModel>();
}
