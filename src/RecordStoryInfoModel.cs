/*
 * Wrappers that let UserRecordStoryInfoConst keep a list of story entries, each holding one
 * RecordStoryInfoModel.
 */
using System.Collections.Generic;
using System;

[System.Serializable]
public class RecordStorySetModel
{
    //  ストーリー情報格納変数
    public RecordStoryInfoModel recordStoryInfo = new RecordStoryInfoModel();
}

[System.Serializable]
public class MyRecordStoryListModel
{
    [UnityEngine.SerializeField]
    public List<RecordStorySetModel> recordStorySetList = new List<RecordStorySetModel>();
}
