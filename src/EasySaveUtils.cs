/// <summary>
/// Holds the storage keys and thin wrappers over ES2 that the services use to keep state on the
/// device. The string overloads store JSON text produced by LitJson, while the generic overloads
/// store plain values such as long ticks and bool flags directly. Both load methods check
/// ES2.Exists first, so a missing key yields null for the string form and default(T) for the
/// generic form (0 for long, false for bool). Callers treat those results as first launch or a
/// cleared state. A value written under one constant can only be read back through the same
/// constant, so a save and its matching load must name the same key.
/// </summary>
public class EasySaveUtils {
    public const string MyShiireListInfo_Json = "MyShiireListInfo?tag=shiire";

    public const string ShiireInfo_Json = "ShiireInfo?tag=shiire";

    public const string ChirimonAmoutInWorking_Json = "ChirimonAmoutInWorking?tag=shiire";

    public const string AppQuitTime = "AppQuitTime?tag=application";

    public const string RemainderWorkingTime = "remainderWorkingTime?tag=shiire";

    public const string ShareTime = "ShareTime?tag=share";

    public const string WorkingShareUp = "WorkingShareUp?tag=share";

    public const string IllustrateHandbookInfo_Json = "IllustrateHandbookInfo?tag=json";

    public const string RecordInfo_Json = "RecordInfo?tag=record";

    public const string FactoryInfo_Json = "FactoryInfo?tag=factory";

    public const string RecordStoryInfo_Json = "RecordStoryInfo?tag=record";

    public const string UserInfo_Json = "UserInfo?tag=json";

    public const string UserOtherInfo_Json = "UserOtherInfo?tag=json";

    public const string LocalNotificationHistory_Json = "LocalNotificationHistory?tag=Notification";

    public const string AssetBundle_Json = "AssetBundle?tag=asset";

    #region  String型保存

    public static void SaveData(string saveJson, string _key) {
        ES2.Save(saveJson, _key);
    }

    public static string LoadData(string _key) {
        string strSaveJson = null;
        if (ES2.Exists(_key)) {
            strSaveJson = ES2.Load<string>(_key );
        }
        return strSaveJson;
    }

    public static void DeleteData(string _key) {
        ES2.Delete(_key);
    }
    #endregion
    

    #region 汎用型

    /// <summary>
    /// 汎用型保存
    /// </summary>
    /// <param name="_data">セーブデータ</param>
    /// <typeparam name="T"></typeparam>
    public static void SaveData<T>(T _data, string _key) {
        ES2.Save(_data,_key);
    }

    /// <summary>
    /// 汎用型読込
    /// </summary>
    /// <typeparam name="T">ロードデータ</typeparam>
    /// <returns></returns>
    public static T LoadData<T>(string _key)
    { 
        if (ES2.Exists(_key))
        {
            return ES2.Load<T>(_key);
        }
        return default(T);
    }
    #endregion
}
