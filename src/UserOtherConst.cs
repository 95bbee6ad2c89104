/*
 * Holds per-user settings and progress in a singleton ScriptableObject and exposes setters and
 * getters over its OtherConfigModel. Sound, push and tutorial flags are kept as ints. Their
 * setters turn a bool into 1 or 0, and their getters take the value to compare against and return
 * whether the stored int equals it. The sound setters take a mute flag and store its inverse, so
 * muting writes 0. Setting the current story also clears the recorded story ID, so
 * SetRecordStoryID must come after SetNowStoryID when both are needed.
 */
using System;

public class UserOtherConst : SingletonScriptableObject<UserOtherConst>
{
    public GameStartFrom gameStartButton;

    // バージョン情報の保持
    [UnityEngine.SerializeField]
    public VersionInfoModel versionInfo = new VersionInfoModel();

    // ユーザーつなぎ込み情報の保持
    [UnityEngine.SerializeField]
    public OtherConfigModel UserOtherInfo = new OtherConfigModel();

    /// <summary>
    /// Serializable so Unity can store it inside the asset; the field initializers give the
    /// defaults a new instance starts with.
    /// </summary>
    [System.Serializable]
    public class OtherConfigModel
    {
        /// <summary>ユーザーID</summary>
        public string UserId = string.Empty;

        /// <summary>BGMサウンド設定 on/off</summary>
        public int SoundBgm = 1;

        /// <summary>SEサウンド設定 on/off</summary>
        public int SoundSe = 1;

        /// <summary>プッシュ通知 on/off</summary>
        public int Push = 1;

        /// <summary>チュートリアル完了 0：未　1:済み</summary>
        public int TutorialCompletion = 0;

        /// <summary>チュートリアル達成ステージ数</summary>
        public int TutorialAchievement = 0;

        //  プレイ中ストーリーID
        public string NowStoryID = "story0";

        //  プレイ中ストーリー表示状態 0:未表示　1:表示
        public int ShowStory = 0;

        //  プレイした懐古ストーリーID
        public string RecordStoryID = string.Empty;

        //  ランダム動画ボタン表示状態フラグ
        public bool RandomMovieButtonView;

        //  ランダム動画状態フラグ
        public bool RandomMovieShow = false;

        //  リザルト動画ボタン表示状態フラグ
        public bool ResultMovieButtonView = true;

        //  リザルト動画状態フラグ
        public bool ResultMovieShow;
    }

    /// <summary>
    /// Restores the listed fields to the same values as their initializers; ResultMovieButtonView
    /// and ResultMovieShow are not assigned here and keep whatever they held.
    /// </summary>
    public void InitUserOtherInfos()
    {
        this.UserOtherInfo.UserId = string.Empty;
        this.UserOtherInfo.SoundBgm = 1;
        this.UserOtherInfo.SoundSe = 1;
        this.UserOtherInfo.Push = 1;
        this.UserOtherInfo.TutorialCompletion = 0;
        this.UserOtherInfo.TutorialAchievement = 0;
        this.UserOtherInfo.NowStoryID = "story0";
        this.UserOtherInfo.ShowStory = 0;
        this.UserOtherInfo.RecordStoryID = string.Empty;
        this.UserOtherInfo.RandomMovieButtonView = false;
        this.UserOtherInfo.RandomMovieShow = false;
    }

    /// <summary>
    /// userIdをセットします。
    /// </summary>
    /// <param name="UserId"></param>
    public void SetUserId(string UserId)
    {
        this.UserOtherInfo.UserId = UserId;
    }

    /// <summary>
    /// userIdを取得します。
    /// </summary>
    /// <returns></returns>
    public string GetUserId()
    {
        return this.UserOtherInfo.UserId;
    }

    /// <summary>
    /// 設定サウンドBGMをセットします。
    /// </summary>
    /// <param name="isMute"></param>
    public void SetSoundBgm(bool isMute)
    {
        // The mute flag is inverted before conversion: isMute true stores 0 (off), and false
        // stores 1 (on).
        this.UserOtherInfo.SoundBgm = Convert.ToInt32(!isMute);
    }

    /// <summary>
    /// 設定サウンドBGMを取得します。
    /// </summary>
    /// <returns></returns>
    public bool GetSoundBgm(int value)
    {
        // True only when the stored int equals the argument, so GetSoundBgm(1) asks whether BGM is
        // on and GetSoundBgm(0) asks whether it is muted.
        return this.UserOtherInfo.SoundBgm == value ? true : false;
    }

    /// <summary>
    /// 設定サウンドSEをセットします。
    /// </summary>
    /// <param name="isMute"></param>
    public void SetSoundSe(bool isMute)
    {
        // Same inversion as SetSoundBgm: muting stores 0.
        this.UserOtherInfo.SoundSe = Convert.ToInt32(!isMute);
    }

    /// <summary>
    /// 設定サウンドSEを取得します。
    /// </summary>
    /// <returns></returns>
    public bool GetSoundSe(int value)
    {
        // Same comparison as GetSoundBgm: pass 1 to test for on and 0 to test for muted.
        return this.UserOtherInfo.SoundSe == value ? true : false;
    }

    /// <summary>
    /// 設定プッシュ通知をセットします。
    /// </summary>
    /// <param name="isPush"></param>
    public void SetPush(bool isPush)
    {
        // Unlike the sound setters, the flag is stored as given, so true becomes 1.
        this.UserOtherInfo.Push = Convert.ToInt32(isPush);
    }

    /// <summary>
    /// 設定プッシュ通知を取得します。
    /// </summary>
    /// <returns></returns>
    public bool GetPush(int value)
    {
        return this.UserOtherInfo.Push == value ? true : false;
    }

    /// <summary>
    /// チュートリアル完了をしたか設定します
    /// </summary>
    /// <param name="completion"></param>
    public void SetTutorialCompletion(bool completion)
    {
        // True stores 1, which GetTutorialCompletion(1) then reports as completed.
        this.UserOtherInfo.TutorialCompletion = Convert.ToInt32(completion);
    }

    /// <summary>
    /// チュートリアル完了をしたか　情報を取得する
    /// </summary>
    /// <returns></returns>
    public bool GetTutorialCompletion(int value)
    {
        return this.UserOtherInfo.TutorialCompletion == value ? true : false;
    }

    /// <summary>
    /// チュートリアル達成ステージ数
    /// <param name="achievement"></param>
    /// </summary>
    public void SetTutorialAchievement(int achievement)
    {
        this.UserOtherInfo.TutorialAchievement = achievement;
    }

    /// <summary>
    /// チュートリアル達成ステージ数
    /// </summary>
    /// <returns></returns>
    public int GetTutorialAchievement()
    {
        return this.UserOtherInfo.TutorialAchievement;
    }

    //  現在プレイ中ストーリー
    public void SetNowStoryID(string storyID)
    {
        this.UserOtherInfo.NowStoryID = storyID;
        // Every change of the current story wipes RecordStoryID, so a record ID set before this
        // call is lost.
        this.SetRecordStoryID(String.Empty);
    }

    public string GetNowStoryID()
    {
        return this.UserOtherInfo.NowStoryID;
    }

    //  ストーリー表示状態
    public void SetShowStory(bool isShow)
    {
        // Stored as 1 or 0; GetShowStory hands back the raw int, not a bool.
        this.UserOtherInfo.ShowStory = isShow ? 1 : 0;
    }

    public int GetShowStory()
    {
        return this.UserOtherInfo.ShowStory;
    }

    //  プレイした懐古ストーリー
    public void SetRecordStoryID(string recordStoryID)
    {
        // Does not touch NowStoryID; only SetNowStoryID links the two fields.
        this.UserOtherInfo.RecordStoryID = recordStoryID;
    }

    public string GetRecordStoryID()
    {
        return this.UserOtherInfo.RecordStoryID;
    }

    //  ランダム動画ボタン表示状態フラグ
    public void SetRandomMovieButtonView(bool buttonShowFlg)
    {
        this.UserOtherInfo.RandomMovieButtonView = buttonShowFlg;
    }

    public bool GetRandomMovieButtonView()
    {
        return this.UserOtherInfo.RandomMovieButtonView;
    }

    //  ランダム動画状態フラグ
    public void SetRandomMovieShow(bool movieShowFlg)
    {
        this.UserOtherInfo.RandomMovieShow = movieShowFlg;
    }

    public bool GetRandomMovieShow()
    {
        return this.UserOtherInfo.RandomMovieShow;
    }

    //  リザルト動画ボタン表示状態フラグ
    public void SetResultMovieButtonView(bool buttonShowFlg)
    {
        this.UserOtherInfo.ResultMovieButtonView = buttonShowFlg;
    }

    public bool GetResultMovieButtonView()
    {
        return this.UserOtherInfo.ResultMovieButtonView;
    }

    //  リザルト動画状態フラグ
    public void SetResultMovieShow(bool movieShowFlg)
    {
        this.UserOtherInfo.ResultMovieShow = movieShowFlg;
    }

    public bool GetResultMovieShow()
    {
        return this.UserOtherInfo.ResultMovieShow;
    }
}
