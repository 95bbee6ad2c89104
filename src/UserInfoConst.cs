/// <summary>
/// Account details held in memory. All values are strings, including flags and numbers.
/// </summary>
public class UserInfoConst : SingletonScriptableObject<UserInfoConst>
{
    // ユーザー情報の保持
    [UnityEngine.SerializeField]
    public UserInfoModel UserInfo = new UserInfoModel();

    /// <summary>
    /// Defaults here must match InitUserInfos.
    /// </summary>
    [System.Serializable]
    public class UserInfoModel
    {
        /// <summary>ユーザーID</summary>
        public string user_id = string.Empty;

        /// <summary> 所持猫</summary>
        public string cat_id = "0";

        /// <summary> プレイヤーのレベル情報（レベルは④ワーキングの生産レベル）</summary>
        public string factory_id ="0";

        /// <summary> ②発電機レベル</summary>
        public string equipment_id = "0";

        /// <summary>デバイスコード</summary>
        public string device_code = string.Empty;

        /// <summary>デバイストークン</summary>
        public string device_token = string.Empty;

        /// <summary> RegistrationID(Android)用</summary>
        public string registration = string.Empty;

        /// <summary>デバイスコード</summary>
        public string device_cd = "0";

        /// <summary>プッシュフラグ</summary>
        public string push_flg = "0";

        /// <summary>引継ぎフラグ</summary>
        public string account_flg = "0";

        /// <summary>作成時刻</summary>
        public string created_at = string.Empty;

        /// <summary>更新時刻</summary>
        public string updated_at = string.Empty;

        /// <summary>削除フラグ</summary>
        public string deleted_flg = "0";
    }

    /// <summary>
    /// Puts every field back to its declared default; keep in step with UserInfoModel.
    /// </summary>
    public void InitUserInfos() {
        this.UserInfo.user_id = string.Empty;
        this.UserInfo.cat_id = "0";
        this.UserInfo.factory_id = "0";
        this.UserInfo.equipment_id = "0";
        this.UserInfo.device_code = string.Empty;
        this.UserInfo.device_token = string.Empty;
        this.UserInfo.registration = string.Empty;
        this.UserInfo.device_cd = "0";
        this.UserInfo.push_flg = "0";
        this.UserInfo.account_flg = "0";
        this.UserInfo.created_at = string.Empty;
        this.UserInfo.updated_at = string.Empty;
        this.UserInfo.deleted_flg = "0";
    }

    /// <summary>
    /// ユーザーID設定
    /// </summary>
    /// <param name="userid"></param>
    public void SetUserId(string userid) {
        this.UserInfo.user_id = userid;
    }

    /// <summary>
    /// ユーザーID取得
    /// </summary>
    /// <returns></returns>
    public string GetUserId() {
        // Returns an empty string, not null, before an id is set.
        return this.UserInfo.user_id;
    }

    /// <summary>
    /// 現在猫ID設定
    /// </summary>
    /// <param name="catid"></param>
    public void SetCatId(string catid) {
        this.UserInfo.cat_id = catid;
    }

    /// <summary>
    /// 現在猫ID取得
    /// </summary>
    /// <returns></returns>
    public string GetCatId() {
        return this.UserInfo.cat_id;
    }

    /// <summary>
    /// ファクトリーID設定
    /// </summary>
    /// <param name="factoryid"></param>
    public void SetFactoryId(string factoryid) {
        // Stored as a string, so callers must convert it themselves.
        this.UserInfo.factory_id = factoryid;
    }

    /// <summary>
    /// ファクトリーID取得
    /// </summary>
    /// <returns></returns>
    public string GetFactoryId() {
        return this.UserInfo.factory_id;
    }

    /// <summary>
    /// 設備ID設定
    /// </summary>
    /// <param name="equipmentid"></param>
    public void SetEquipmentId(string equipmentid) {
        this.UserInfo.equipment_id = equipmentid;
    }

    /// <summary>
    /// 設備ID取得
    /// </summary>
    /// <returns></returns>
    public string GetEquipmentId() {
        return this.UserInfo.equipment_id;
    }

    /// <summary>
    /// デバイスコード設定
    /// </summary>
    /// <param name="devicecode"></param>
    public void SetDeviceCode(string devicecode) {
        this.UserInfo.device_code = devicecode;
    }

    /// <summary>
    /// デバイスコード取得
    /// </summary>
    /// <returns></returns>
    public string GetDeviceCode() {
        return this.UserInfo.device_code;
    }

    /// <summary>
    /// デバイストークン設定
    /// </summary>
    /// <param name="devicetoken"></param>
    public void SetDeviceToken(string devicetoken) {
        this.UserInfo.device_token = devicetoken;
    }

    /// <summary>
    /// デバイストークン取得
    /// </summary>
    /// <returns></returns>
    public string GetDeviceToken() {
        return this.UserInfo.device_token;
    }

    /// <summary>
    /// Android registration id; empty by default.
    /// </summary>
    public void SetRegistration(string registration)
    {
        this.UserInfo.registration = registration;
    }

    /// <summary>
    /// RegistrationID取得
    /// </summary>
    /// <returns></returns>
    public string GetRegistration()
    {
        return this.UserInfo.registration;
    }

    /// <summary>
    /// デバイスコード設定
    /// </summary>
    /// <param name="devicecd"></param>
    public void SetDeviceCd(string devicecd)
    {
        this.UserInfo.device_cd = devicecd;
    }

    /// <summary>
    /// デバイスコード取得
    /// </summary>
    /// <returns></returns>
    public string GetDeviceCd()
    {
        return this.UserInfo.device_cd;
    }

    /// <summary>
    /// プッシュ通知設定
    /// </summary>
    /// <param name="pushflg"></param>
    public void SetPushFlg(string pushflg) {
        // Takes the flag as a string, unlike UserOtherConst.SetPush, which takes a bool.
        this.UserInfo.push_flg = pushflg; 
    }

    /// <summary>
    /// プッシュ通知取得
    /// </summary>
    /// <returns></returns>
    public string GetPushFlg() {
        return this.UserInfo.push_flg; 
    }

    /// <summary>
    /// アカウント引継フラグ設定
    /// </summary>
    /// <param name="accountflg"></param>
    public void SetAccountFlg(string accountflg) {
        this.UserInfo.account_flg = accountflg;
    }

    /// <summary>
    /// アカウント引継フラグ取得
    /// </summary>
    /// <returns></returns>
    public string GetAccountFlg() {
        return this.UserInfo.account_flg;
    }

    /// <summary>
    /// 作成時刻設定
    /// </summary>
    /// <param name="createat"></param>
    public void SetCreatedAt(string createat) {
        this.UserInfo.created_at = createat;
    }

    /// <summary>
    /// 作成時刻取得
    /// </summary>
    /// <returns></returns>
    public string GetCreatedAt() {
        return this.UserInfo.created_at;
    }

    /// <summary>
    /// 更新時刻設定
    /// </summary>
    /// <param name="updateat"></param>
    public void SetUpdatedAt(string updateat) {
        this.UserInfo.updated_at = updateat;
    }

    /// <summary>
    /// 更新時刻取得
    /// </summary>
    /// <returns></returns>
    public string GetUpdatedAt() {
        return this.UserInfo.updated_at;
    }

    /// <summary>
    /// 削除フラグ設定
    /// </summary>
    /// <param name="deleteflg"></param>
    public void SetDeletedFlg(string deleteflg) {
        this.UserInfo.deleted_flg = deleteflg;
    }

    /// <summary>
    /// 削除フラグ取得
    /// </summary>
    /// <returns></returns>
    public string GetDeletedFlg() {
        return this.UserInfo.deleted_flg;
    }
}
