/*
 * Keeps the player's illustrated-book totals: one entry per chirimon id with an accumulated amount
 * and a type. Amounts are added with a per-entry cap of 999999999999999, and
 * IllustratedBookService.SetIllustratedBookInfo is called after each add. Progress is measured
 * against the master chirimon list, and UserFactoryConst.CanNextLebelOpen reads
 * GetAchievementPersent as one of its two unlock conditions.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;

public class UserIllustratedBookConst : SingletonScriptableObject<UserIllustratedBookConst> 
{
	[SerializeField]
	public ChirimonIllustratedBookModel illustratedBookModel = new ChirimonIllustratedBookModel();

	IllustratedBookService illustratedBookService = new IllustratedBookService();


	public void AddChirimonToIllustratedBook(int _chirimonId, double _amount, int _chirimonType)
	{
		// The empty-list branch does the same as the not-found branch below; both create a new
		// entry.
		if(illustratedBookModel.illustratedBookList.Count == 0)
		{
			AddNewIllustratedBookInfo(_chirimonId, _amount,_chirimonType);
		}
		else
		{
			// ある場合は加える
			// ない場合は、新しく追加

			//あるかどうか調べる
			ChirimonIllustratedBookInfo illustratedBookInfo = illustratedBookModel.illustratedBookList
				.Where(x => x.chirimonId == _chirimonId)
				.FirstOrDefault();

			//ない場合は、新しいディフォルトデータを入れる
			if(illustratedBookInfo == null)
			{
				AddNewIllustratedBookInfo(_chirimonId, _amount,_chirimonType);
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

		// Runs after every add, whether it created a new entry or updated an existing one.
		illustratedBookService.SetIllustratedBookInfo();
	}

	private void AddNewIllustratedBookInfo(int _chirimonId, double _amount, int _chirimonType)
	{
		ChirimonIllustratedBookInfo newModel = new ChirimonIllustratedBookInfo();
		newModel.chirimonId = _chirimonId;

		// A new entry starts at 0, so this checks only whether _amount alone exceeds the cap.
		if(newModel.chirimonAmount + _amount > 999999999999999d)
		{
			newModel.chirimonAmount = 999999999999999d;
		}
		else
		{
			newModel.chirimonAmount += _amount;
		}

		newModel.chirimonType = _chirimonType;

		// Each id stays unique only while adds go through AddChirimonToIllustratedBook, which
		// searches the list before calling this method.
		illustratedBookModel.illustratedBookList.Add(newModel);
	}


	/// <summary>
	/// //重複データのチェックは、ここで行う
	/// 保持しているかどうか、ちりもんのインフォで get to もしかしてlimit
	/// </summary>
	public ChirimonIllustratedBookInfo GetIllustratedBookInfo(int _chirimonId)
	{
		ChirimonIllustratedBookInfo illustratedBookInfo = illustratedBookModel.illustratedBookList
																	.Where(x => x.chirimonId == _chirimonId)
																	.FirstOrDefault();
		return illustratedBookInfo;
	}

	//-----------------------------------------
	// ユーザが所持しているか属性を見て行う
	// これになんかいいところあるかな
	//-----------------------------------------
	public List<ChirimonIllustratedBookInfo> GetIllustratedBookInfoByChirimonType(ChirimonType _chirimonType)
	{
		List<ChirimonIllustratedBookInfo> illustratedBookList = illustratedBookModel.illustratedBookList
			.Where(x => x.chirimonType == (int)_chirimonType)
			.ToList();

		return illustratedBookList;
	}


	/// <summary>
	/// ちりもん達成率を取得する
	/// </summary>
	public int GetAchievementPersent()
	{
		//元のちりもんの総数
		int chirimonNum = SingletonScriptableObject<Mst_ChirimonConst>.Instance.masterChirimonList.Count;

		//ユーザが獲得しているちりもんの種類数
		int illustratedBookCount = illustratedBookModel.illustratedBookList.Count;

		// Ratio of collected kinds to master kinds, rounded up: 7 of 20 gives 35, and 1 of 30
		// gives 3.33, which rounds up to 4.
		int persent = Mathf.CeilToInt((float)illustratedBookCount/(float)chirimonNum*100);

		return persent;
	}

	/// <summary>
	/// 更新されていなかった場合0 それ以外はカウント
	/// </summary>
	/// <returns>The achivement count.</returns>
	public int GetAchivementCount()
	{
		int counter = illustratedBookModel.illustratedBookList.Count;

		return counter;
	}	

	/// <summary>
	/// 全種類のちりもんの数を取得する
	/// </summary>
	/// <returns>The chirimon amout_A.</returns>
	public double GetChirimonAmout_ALL()
	{
		// The cap applies to each entry, so this sum can exceed 999999999999999.
		double amount = illustratedBookModel.illustratedBookList.Sum(x => x.chirimonAmount);

		return amount;
	}


}


[System.Serializable]
public class ChirimonIllustratedBookInfo
{
	public int chirimonId;			//ちりもんID
	
	public double chirimonAmount;	//所持ちりもん数

	public int chirimonType = 1;			//ちりもんの属性	musicData参照
}
