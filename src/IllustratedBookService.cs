/*
 * Moves the picture-book list between device storage and the UserIllustratedBookConst singleton,
 * and builds per-id detail records from it. Loading replaces the singleton's model with the parsed
 * JSON, or clears its list when nothing is stored. Saving serializes that same model back under a
 * single key. The detail lookup merges master data from Mst_ChirimonConst with the amount recorded
 * in the list, so it reflects storage only after loading has run.
 */
using System.Linq;
using LitJson;

public class IllustratedBookService  {
	/// <summary>
	/// イラストブック情報を取得し、グローバル変数のデータに設定
    /// 引数にdelegate指定可能
	/// </summary>
    /// <param name="_callback">各DB設定が完了したら呼び出され、処理を継続する</param>
	public void InitIllustratedBookData( System.Action _callback = null ) {
        // 図鑑情報を端末から取得する
        this.GetIllustratedBookInfo();
        // The callback runs synchronously after loading, whether or not stored data existed, and
        // the load result is not passed on.
        if (_callback != null)
        {
            _callback();
        }
	}

    /// <summary>
    /// 端末から図鑑リスト情報を取得する
    /// </summary>
    /// <returns>存在判定</returns>
    public bool GetIllustratedBookInfo()
    {
        string illustratedInfo = EasySaveUtils.LoadData(EasySaveUtils.IllustrateHandbookInfo_Json);

        if (string.IsNullOrEmpty(illustratedInfo))
        {
            // Clearing keeps the existing model object, so the in-memory list ends up empty rather
            // than holding entries from an earlier load.
            SingletonScriptableObject<UserIllustratedBookConst>.Instance.illustratedBookModel.illustratedBookList.Clear();
            return false;
        }
        // Replaces the whole model object, so a reference kept to the previous model no longer
        // sees the loaded data.
        SingletonScriptableObject<UserIllustratedBookConst>.Instance.illustratedBookModel = JsonMapper.ToObject<ChirimonIllustratedBookModel>(illustratedInfo);
        // 図鑑リスト情報を更新
        return true;
    }

    /// <summary>
    /// 図鑑リスト情報を端末に設定する
    /// </summary>
	public void SetIllustratedBookInfo() {

        // 図鑑追加がなかったら更新しない
        if (SingletonScriptableObject<UserIllustratedBookConst>.Instance.illustratedBookModel.illustratedBookList.Count == 0)
        {
            // An empty list is never written, so a list saved earlier stays on the device even
            // after the in-memory list has been emptied.
            return;
        }
        // 図鑑情報の設定（1階層Json）
        string illustratedInfo = JsonMapper.ToJson(SingletonScriptableObject<UserIllustratedBookConst>.Instance.illustratedBookModel);
        EasySaveUtils.SaveData(illustratedInfo, EasySaveUtils.IllustrateHandbookInfo_Json);
    }

    public ChirimonIllustratedBookDetailInfo GetChirimonIllustratedBookDetailInfo(int _chirimonId)
    { 
        ChirimonModel chirimonInfo = SingletonScriptableObject<Mst_ChirimonConst>.Instance.GetChirimonInfo(_chirimonId);
        if(chirimonInfo == null)
        {
            // Returns null when the id is missing from master data, even if the book list holds an
            // entry for it.
            return null;
        }

        ChirimonIllustratedBookDetailInfo chirimon = new ChirimonIllustratedBookDetailInfo();
        chirimon.chirimonId = _chirimonId;
        chirimon.chirimonName = chirimonInfo.chirimonName;
        chirimon.chirimonType = chirimonInfo.chirimonType;
        chirimon.chirimonContents = chirimonInfo.chirimonContents;
        chirimon.chirimonContentsOff = chirimonInfo.chirimonContentsOff;

        // Only the first entry with a matching id is used; with no match, chirimonAmount keeps its
        // default of 0.
        var illustratedBook = SingletonScriptableObject<UserIllustratedBookConst>.Instance.illustratedBookModel.illustratedBookList.Where(x => x.chirimonId == _chirimonId).FirstOrDefault();
        if(illustratedBook != null)
        {
            chirimon.chirimonAmount = illustratedBook.chirimonAmount;
        }
        return chirimon;
    }
}
