/*
 * Keeps the stories the user has unlocked in a singleton list and adds entries to it from master
 * data by number. IDs take the form "story" followed by the number. An ID already in the list is
 * not added a second time, and unknown IDs add nothing.
 */
using System.Linq;

public class UserRecordStoryInfoConst : SingletonScriptableObject<UserRecordStoryInfoConst>
{
    //  プレイしたストーリー情報格納
    [UnityEngine.SerializeField]
    public MyRecordStoryListModel myRecordStorySetList = new MyRecordStoryListModel();

    //  ユーザが保持しているストーリー情報を取得
    //  引数でストーリーidを指定
    public RecordStorySetModel GetStorySetInfo(string _storyId)
    {
        // An empty ID returns null at once, without searching the list.
        if(_storyId == string.Empty)
        {
            return null;
        }

        var storySetInfo = myRecordStorySetList.recordStorySetList.Where(x => x.recordStoryInfo.story_id == _storyId).FirstOrDefault();
        return storySetInfo;
    }

    //  制限レベルを満たして、ストーリー情報を追加
    public bool AddStoryInfoByLevel(int _storyId)
    {
        // For example, 3 becomes "story3", the same form as the default NowStoryID "story0".
        string strStoryId = "story" + _storyId.ToString();
        int intCount = myRecordStorySetList.recordStorySetList.Where(x => x.recordStoryInfo.story_id == strStoryId).Count();
        if (intCount > 0) {
            // 既にストーリーが追加済み
            return false;
        }
        RecordStoryInfoModel recordStoryInfoModel = SingletonScriptableObject<Mst_RecordStoryConst>.Instance.masterRecordStoryList.Where(x => x.story_id == strStoryId).FirstOrDefault();
        // Returns false when master data has no story with this ID, leaving the list unchanged.
        if (recordStoryInfoModel == null) {
            return false;
        }

        // ストーリー情報格納変数を生成
        RecordStorySetModel recordStorySetModel = new RecordStorySetModel();
        recordStorySetModel.recordStoryInfo = recordStoryInfoModel;

        // ストーリー設定リストにストーリー設定を追加します。
        myRecordStorySetList.recordStorySetList.Add(recordStorySetModel);

        return true;
    }
}
