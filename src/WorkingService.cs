/*
 * Loads and saves the game's working state between device storage and several singleton
 * ScriptableObjects, and runs the startup sequence that ties them together. Each Get method reads
 * one key through EasySaveUtils and either replaces the singleton's model with parsed JSON or
 * resets it when the key is empty. Each Set method writes the singleton's current value back under
 * its key. InitWorkingData decides first launch from whether a stored shiire list exists, seeds
 * and saves level-1 data, then loads records, factories, active shiire state and the picture book
 * in a fixed order before invoking the callback. Share timing compares stored ticks with the
 * current UTC time.
 */
using System;
using LitJson;

/// <summary>
/// The class has no fields of its own; all state lives in the singletons, so separate instances
/// read and write the same data.
/// </summary>
public class WorkingService  {
    /// <summary>
    /// ゲーム開始時(初回起動時はボタンクリック時)呼び出し
    /// 各DBを設定
    /// 引数にdelegate指定可能
    /// </summary>
    /// <param name="_callback">各DB設定が完了したら呼び出され、処理を継続する</param>
	public void InitWorkingData(Action _callback = null) {
        // シンク情報が初回起動時
        if (!GetMyShiireListInfo()) {
            // 風車のみレベル１からスタート
            int chirimonLevel = 1;
            // 所有風車情報を設定する。
            SingletonScriptableObject<UserFactoryConst>.Instance.AddMyFactoryByLebel(chirimonLevel);
            // 端末に、所有風車情報を設定（2階層）					
            this.SetMyFactoryInfo();
            // Runs after the level-1 factory data has been saved. If the shiire list built here is
            // non-empty, SetMyShiireListInfo stores it and the next launch skips this branch; an
            // empty list is not saved, so this branch would run again.
            SingletonScriptableObject<UserShiireInfoConst>.Instance.AddShiireInfoByLevel(chirimonLevel);
            // 端末に、マイシリーズの情報を設定（1階層）
            this.SetMyShiireListInfo();
            // 記録情報の設定
            SingletonScriptableObject<UserWorkingStateConst>.Instance.recordModel.openedEquipmentLevel = 1;
            // ③発電機レベルを取得する。
            SingletonScriptableObject<UserFactoryConst>.Instance.CheckOpenEquipmentLevel();
            // 端末に、記録情報を設定
            this.SetRecordInfo();
            // アプリを終了した時間の設定
            this.SetWorkingPauseTime(0);
            // ワーキング残り時間を設定
            this.SetRemainderWorkingTime(0);
            // ④ワーキングを開始した時の日付の設定を削除
            SingletonScriptableObject<UserWorkingStateConst>.Instance.recordModel.playStartDate = null;
        }

        // 記録情報の取得
        this.GetRecordInfo();
        // 所有風車情報を取得する。
        this.GetMyFactoryInfo();

        // ワーキング中風車確率のリセット
        SingletonScriptableObject<UserWorkingStateConst>.Instance.ClearWorkingChirimonProbability();

        // シンク情報の取得
        if (this.GetShiireStateInfo())
        {
            // ワーキング中風車の取得
            this.GetChirimonInWorkingInfo();
            // ワーキング残り時間を取得
            this.GetRemainderWorkingTime();
            // アプリを終了した時間の取得
            this.GetWorkingPauseTime();
            // ワーキング中風車確率の再設定
            SingletonScriptableObject<UserWorkingStateConst>.Instance.ResetWorkingChirimonProbability(SingletonScriptableObject<UserWorkingStateConst>.Instance.workingShiireInfo.shiireInfo.shiireId);
        }
        else
        {
            // ワーキングパラメーターの初期化
            WorkingContext.Instance.workingView.InitWorkingParameter();
        }

        // イラストブック情報の取得
        IllustratedBookService illustratedBookService = new IllustratedBookService();
        // Loaded after the working state so the book is ready before the callback; its boolean
        // result is ignored.
        illustratedBookService.GetIllustratedBookInfo();

        // ④ワーキングを開始した時の日付の取得
        if ( string.IsNullOrEmpty(SingletonScriptableObject<UserWorkingStateConst>.Instance.recordModel.playStartDate) )
        {
            // Stamps today's date only when the loaded record has none, and saves the record
            // again.
            this.SetGameStartDate();
        }

        if ( _callback != null )
        {
            // Called synchronously, after every load above has finished.
            _callback();
        }
	}

    /// <summary>
    ///  シンク情報の取得
    /// </summary>
    /// <returns>存在判定</returns>
    public bool GetShiireStateInfo()
    {
        // シンク情報の取得
        string recordLog = EasySaveUtils.LoadData(EasySaveUtils.ShiireInfo_Json);
        if (string.IsNullOrEmpty(recordLog))
        {
            // 情報を初期化する
            SingletonScriptableObject<UserWorkingStateConst>.Instance.workingShiireInfo.shiireInfo.Reset();
            // With nothing stored, the existing shiire record is reset and its probability list
            // cleared in place rather than replaced.
            SingletonScriptableObject<UserWorkingStateConst>.Instance.workingShiireInfo.chirimonInfo.Clear();
            // ワーキング初回起動かシンク終了
            return false;
        }
        // The parsed JSON replaces the whole ShiireSetModel, probability list included.
        SingletonScriptableObject<UserWorkingStateConst>.Instance.workingShiireInfo = JsonMapper.ToObject<ShiireSetModel>(recordLog);
        // シンクが終了の場合
        if (SingletonScriptableObject<UserWorkingStateConst>.Instance.workingShiireInfo.shiireInfo.shiireId == 0)
        {
            // A stored id of 0 means no shiire is running, so false is returned even though data
            // exists and InitWorkingData takes the reset branch.
            return false;
        }
        return true;
    }

    /// <summary>
    /// シンク情報の設定
    /// </summary>
	public void SetShiireStateInfo() {
        // シンク情報の設定（1階層Json）
        string shiireList = JsonMapper.ToJson(SingletonScriptableObject<UserWorkingStateConst>.Instance.workingShiireInfo);
        // Saves whatever the singleton holds, including an id of 0, which GetShiireStateInfo later
        // reads as not running.
        EasySaveUtils.SaveData(shiireList, EasySaveUtils.ShiireInfo_Json);
	}

    /// <summary>
    /// シンク削除
    /// </summary>
    public void ShiireInfoClear() {
        // シンク情報をクリアし中風車を再設定
        SingletonScriptableObject<UserWorkingStateConst>.Instance.ResetWorkingShiireInfo();
        // シンク情報の設定
        this.SetShiireStateInfo();
	}

    public bool IsShiireWorking() {
        // Reads only the in-memory id, so it matches storage only after GetShiireStateInfo has
        // run.
        if( SingletonScriptableObject<UserWorkingStateConst>.Instance.workingShiireInfo.shiireInfo.shiireId == 0 ) {
            return false;
        }
        return true;
    }

    /// <summary>
    /// ワーキング中の風車情報の取得
    /// </summary>
    public bool GetChirimonInWorkingInfo() {
        // ワーキング中の風車およびたまの情報の取得
        string outContentsLog = EasySaveUtils.LoadData(EasySaveUtils.ChirimonAmoutInWorking_Json);
        if (string.IsNullOrEmpty(outContentsLog)) {
            // 初回起動の場合
            SingletonScriptableObject<UserWorkingStateConst>.Instance.ResetWorkingChirimonInfo();
            return false;
        }
        else {
            // The parsed JSON replaces the model; ResetWorkingChirimonInfo is used only when
            // nothing is stored.
            SingletonScriptableObject<UserWorkingStateConst>.Instance.getChirimonInWorkingInfo = JsonMapper.ToObject<GetChirimonInWorkingModel>(outContentsLog);
            // 風車情報を更新
            return true;
        }
	}

	//	ワーキング中の風車情報の設定
	public void SetChirimonInWorkingInfo() {
        // ワーキング中の風車およびたまの情報の設定
        string getChirimonList = JsonMapper.ToJson(SingletonScriptableObject<UserWorkingStateConst>.Instance.getChirimonInWorkingInfo);
        EasySaveUtils.SaveData(getChirimonList, EasySaveUtils.ChirimonAmoutInWorking_Json);
	}

    /// <summary>
    /// ワーキング中の風車情報の削除
    /// </summary>
    public void ChirimonInWorkingInfoClear() {
        // ワーキング中風車をクリアする
        SingletonScriptableObject<UserWorkingStateConst>.Instance.ResetWorkingChirimonInfo();
        // ワーキング中の風車の情報の設定
        this.SetChirimonInWorkingInfo();
	}

    /// <summary>
    /// アプリ停止時間の取得
    /// </summary>
    public void GetWorkingPauseTime() {
        // アプリ停止時間の取得
        SingletonScriptableObject<UserWorkingStateConst>.Instance.workingPauseTime = EasySaveUtils.LoadData<long>(EasySaveUtils.AppQuitTime);
    }

	/// <summary>
	/// アプリ停止時間の設定
	/// </summary>
    public void SetWorkingPauseTime(long _appPauseTime) {
        // The singleton field is set before saving, so the in-memory and stored values match once
        // the call returns.
        SingletonScriptableObject<UserWorkingStateConst>.Instance.workingPauseTime = _appPauseTime;
        // アプリ停止時間の設定
        EasySaveUtils.SaveData(SingletonScriptableObject<UserWorkingStateConst>.Instance.workingPauseTime, EasySaveUtils.AppQuitTime);
    }

    /// <summary>
    /// アプリ停止時間のリセット
    /// </summary>
    public void ResetWorkingPauseTime() {
        // アプリを終了した時間の設定
        SingletonScriptableObject<UserWorkingStateConst>.Instance.workingPauseTime = 0;
        // Saves 0 under the same key, so a later GetWorkingPauseTime also reads 0.
        this.SetWorkingPauseTime(0);
	}

    /// <summary>
    /// ワーキング残り時間を取得
    /// </summary>
    public void GetRemainderWorkingTime() {
        // A key never saved loads default(long), so the remaining time reads as 0.
        SingletonScriptableObject<UserWorkingStateConst>.Instance.remainderWorkingTime = EasySaveUtils.LoadData<long>(EasySaveUtils.RemainderWorkingTime);
    }

    /// <summary>
    /// ワーキング残り時間を設定
    /// </summary>
    public void SetRemainderWorkingTime(long _remainderWorkingTime) {
        SingletonScriptableObject<UserWorkingStateConst>.Instance.remainderWorkingTime = _remainderWorkingTime;
        EasySaveUtils.SaveData(SingletonScriptableObject<UserWorkingStateConst>.Instance.remainderWorkingTime, EasySaveUtils.RemainderWorkingTime);
    }

    /// <summary>
    /// ワーキング残り時間のリセット
    /// </summary>
    public void ResetRemainderWorkingTime() {
        SingletonScriptableObject<UserWorkingStateConst>.Instance.remainderWorkingTime = 0;
        // ワーキング残り時間の設定
        this.SetRemainderWorkingTime(0);
    }

    /// <summary>
    /// ワーキングシェア開始時刻の設定
    /// </summary>
    public void SetShareStartTime(long _shareStartTime) {
        SingletonScriptableObject<UserWorkingStateConst>.Instance.shareStartTime = _shareStartTime;
        // Saving and then re-evaluating keeps shareUpFlg in step with the new time.
        EasySaveUtils.SaveData(SingletonScriptableObject<UserWorkingStateConst>.Instance.shareStartTime, EasySaveUtils.ShareTime);

        // シェアUP判定処理
        this.GetShareFlg();
    }

	/// <summary>
	/// ワーキングシェア開始時刻の取得
	/// </summary>
	public void GetShareStartTime() {
        // A key never saved loads 0 ticks, which is below any current time, so shareUpFlg ends up
        // false.
        SingletonScriptableObject<UserWorkingStateConst>.Instance.shareStartTime = EasySaveUtils.LoadData<long>(EasySaveUtils.ShareTime);
        // シェアUP判定処理
        this.GetShareFlg();
	}

    /// <summary>
    /// ワーキングシェアUP判定処理
    /// </summary>
    public void GetShareFlg() {
        // Both sides are DateTime ticks (100-nanosecond units), and the flag is on while the
        // stored time is at or after now. For example, a value one hour ahead keeps it true for
        // that hour, but the flag changes only when this method runs again.
        if (SingletonScriptableObject<UserWorkingStateConst>.Instance.shareStartTime >= System.DateTime.UtcNow.Ticks) {
            // シェアUPフラグをONする
            SingletonScriptableObject<UserWorkingStateConst>.Instance.shareUpFlg = true;
        }
        else {
            // シェアUPフラグをOFFする
            SingletonScriptableObject<UserWorkingStateConst>.Instance.shareUpFlg = false;
        }
	}

    /// <summary>
    /// ワーキングシェアアップフラグを設定
    /// </summary>
    public void SetWorkingShareUpFlg(bool _flg) {
        SingletonScriptableObject<UserWorkingStateConst>.Instance.workingShareUpFlg = _flg;
        // Stored as a bool; GetWorkingShareFlg reads false when nothing was saved.
        EasySaveUtils.SaveData(SingletonScriptableObject<UserWorkingStateConst>.Instance.workingShareUpFlg, EasySaveUtils.WorkingShareUp);
    }

    /// <summary>
    /// ワーキングシェアアップフラグを取得
    /// </summary>
    public void GetWorkingShareFlg() {
        SingletonScriptableObject<UserWorkingStateConst>.Instance.workingShareUpFlg = EasySaveUtils.LoadData<bool>(EasySaveUtils.WorkingShareUp);
    }

	///*****************************************************
	///	Publicメソッド
	///*****************************************************

    /// <summary>
	/// 風車情報をイラストブックに登録
	/// </summary>
	/// <param name="_chirimonId">風車ID</param>
	/// <param name="_amount">風車の量</param>
	public void UpdateChirimonInfo(int _chirimonId, double _amount) {

        // The type is looked up once from master data and passed to both updates, so the working
        // list and the book record the same type.
        int _chirimonType = SingletonScriptableObject<Mst_ChirimonConst>.Instance.GetChirimonType(_chirimonId);

        // ワーキング中に獲得した風車情報を追加する。
        SingletonScriptableObject<UserWorkingStateConst>.Instance.AddChirimon(_chirimonId, _amount, _chirimonType);
        // イラストブックに風車情報を反映する。
        SingletonScriptableObject<UserIllustratedBookConst>.Instance.AddChirimonToIllustratedBook(_chirimonId, _amount, _chirimonType);
	}

    /// <summary>
    /// マイシリーズから、開始しているシリーズIDのシリーズを削除し、上書します。
    /// </summary>
    public void ResetMyshiireListInfo()
    {
        // 最初から持っているシリーズの削除 又は　シリーズ開催期間外の削除
        SingletonScriptableObject<UserShiireInfoConst>.Instance.myShiireSetList.shiireSetList.RemoveAll(
            x => x.shiireInfo.shiireFlag == 1
            || !DateTimeUtils.CheckDatetimeFromTo(x.shiireInfo.eventFrom, x.shiireInfo.eventTo));
    }
    /// <summary>
    /// マイシリーズの取得
    /// </summary>
    /// <returns>存在判定</returns>
    public bool GetMyShiireListInfo() {
        // マイシリーズ情報の取得
        string outContentsLog = EasySaveUtils.LoadData(EasySaveUtils.MyShiireListInfo_Json);
        if (string.IsNullOrEmpty(outContentsLog)) {
            // シンクが全て終了
            // 初回起動も経由するため
            SingletonScriptableObject<UserShiireInfoConst>.Instance.myShiireSetList.shiireSetList.Clear();
            // This false result is what makes InitWorkingData seed first-launch data, so a missing
            // key makes the next start behave as a first launch.
            return false;
        }
        // マイシリーズ情報の設定
        SingletonScriptableObject<UserShiireInfoConst>.Instance.myShiireSetList = JsonMapper.ToObject<MyShiireListModel>(outContentsLog);
        // RemoveAll drops entries whose shiireFlag is 1 or for which
        // DateTimeUtils.CheckDatetimeFromTo returns false. This changes only memory; storage keeps
        // those entries until the list is saved again.
        ResetMyshiireListInfo();
        return true;
    }

    /// <summary>
    /// マイシリーズの更新
    /// </summary>
    public void SetMyShiireListInfo() {
        // マイシリーズ追加がなかったら更新しない
        if (SingletonScriptableObject<UserShiireInfoConst>.Instance.myShiireSetList.shiireSetList.Count == 0) {
            // An empty list is never saved, so a list stored earlier stays on the device.
            return;
        }

        // マイシリーズの設定
        string shiireSetList = JsonMapper.ToJson(SingletonScriptableObject<UserShiireInfoConst>.Instance.myShiireSetList);
        EasySaveUtils.SaveData(shiireSetList, EasySaveUtils.MyShiireListInfo_Json);
    }

    /// <summary>
    /// 記録情報の取得
    /// </summary>
    /// <returns>存在判定</returns>
    public bool GetRecordInfo() {
        // 記録情報の取得
        string gameLevelsInfo = EasySaveUtils.LoadData(EasySaveUtils.RecordInfo_Json);
        if (string.IsNullOrEmpty(gameLevelsInfo)) {
            // Reset keeps the existing RecordModel instance, whereas stored data replaces it
            // entirely.
            SingletonScriptableObject<UserWorkingStateConst>.Instance.recordModel.Reset();
            return false;
        }
        else {
            SingletonScriptableObject<UserWorkingStateConst>.Instance.recordModel = JsonMapper.ToObject<RecordModel>(gameLevelsInfo);
            return true;
        }
    }

    /// <summary>
    /// 記録情報の更新
    /// </summary>
    public void SetRecordInfo() {
        // 記録情報の設定
        string gameLevelsInfo = JsonMapper.ToJson(SingletonScriptableObject<UserWorkingStateConst>.Instance.recordModel);
        EasySaveUtils.SaveData(gameLevelsInfo, EasySaveUtils.RecordInfo_Json);
    }

    /// <summary>
    /// マイ風車情報の取得
    /// </summary>
    /// <returns>存在判定</returns>
    public bool GetMyFactoryInfo() {
        // 工場情報の取得
        string myFactoryInfo = EasySaveUtils.LoadData(EasySaveUtils.FactoryInfo_Json);
        if (string.IsNullOrEmpty(myFactoryInfo)) {
            // Clears the nested list in place when nothing is stored.
            SingletonScriptableObject<UserFactoryConst>.Instance.myFactoryList.myFactoryList.Clear();
            return false;
        }
        else {
            SingletonScriptableObject<UserFactoryConst>.Instance.myFactoryList = JsonMapper.ToObject<MyFactoryModel>(myFactoryInfo);
            return true;
        }
	}

    /// <summary>
    /// マイ風車情報の更新
    /// </summary>
    public void SetMyFactoryInfo() {
        // 工場情報の設定
        string myFactoryInfo = JsonMapper.ToJson(SingletonScriptableObject<UserFactoryConst>.Instance.myFactoryList);
        // Unlike the shiire list, factory data is saved even when empty.
        EasySaveUtils.SaveData(myFactoryInfo, EasySaveUtils.FactoryInfo_Json);
    }

    /// <summary>
    /// マイ風車情報の削除
    /// </summary>
    public void MyFactoryInfoClear() {
        // 工場情報をクリアする
        SingletonScriptableObject<UserFactoryConst>.Instance.ClearMyFactoryInfo();
        // 工場情報の設定
        this.SetMyFactoryInfo();
	}

	/// <summary>
	/// ゲーム開始日時を設定
	/// </summary>
	public void SetGameStartDate() {
        // DateTime.Today is local midnight, so only the local calendar day is kept.
        DateTime dt = DateTime.Today;

        // In a .NET custom format, '/' is the culture's date separator, so the stored text can
        // differ between device locales.
        string datestr = dt.ToString("yyyy/MM/dd");

        // Any non-empty value here stops InitWorkingData from stamping the date again.
        SingletonScriptableObject<UserWorkingStateConst>.Instance.recordModel.playStartDate = datestr;

        // 記録情報の設定
        this.SetRecordInfo();
	}
}
