using LitJson;

/// <summary>
/// Saves and loads the on-device settings and story progress under UserOtherInfo_Json.
/// </summary>
public class OtherService
{
	/// <summary>
	/// 端末から設定情報を取得する。保存がなければ初期値に戻す。
	/// </summary>
	public bool GetUserOtherInfo()
	{
		string userOtherInfo = EasySaveUtils.LoadData(EasySaveUtils.UserOtherInfo_Json);
		if (string.IsNullOrEmpty(userOtherInfo))
		{
			SingletonScriptableObject<UserOtherConst>.Instance.InitUserOtherInfos();
			return false;
		}
		SingletonScriptableObject<UserOtherConst>.Instance.UserOtherInfo = JsonMapper.ToObject<UserOtherConst.OtherConfigModel>(userOtherInfo);
		return true;
	}

	/// <summary>
	/// 設定情報を端末に設定する
	/// </summary>
	public void UpdateUserOtherInfo()
	{
		string userOtherInfo = JsonMapper.ToJson(SingletonScriptableObject<UserOtherConst>.Instance.UserOtherInfo);
		EasySaveUtils.SaveData(userOtherInfo, EasySaveUtils.UserOtherInfo_Json);
	}
}
