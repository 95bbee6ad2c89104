/*
 * Runs the main factory screen of the game. A one-time Init subscribes LoopUpdate to
 * WorkingContext's update event and resolves the canvases, buttons and texts, keeping Inspector
 * references and otherwise searching fixed child paths. InitWorking then restores an unfinished
 * purchase run or prepares a new one. During a run, each LoopUpdate tick counts the remaining work
 * time down, spawns chirimoner objects and times the tap lock, while GetChirimonCountUp and
 * UpdateChirimonCountUp add each capture to the run money and saved records. When the time reaches
 * zero, a result popup lists the captured items and may double the money through share or
 * reward-video flags; closing it saves the record and clears the run. Pause, resume and quit save
 * a UTC tick stamp, so time away both shortens the run and pays a small offline amount, and they
 * schedule or cancel local notifications.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Collections;
using LitJson;
using System.Collections.Generic;


/// <summary>
/// 工場管理を行うクラス
/// </summary>
public class WorkingView : BaseView
{

	/// <summary>
	/// 納品作業にかかる時間
	/// </summary>
    [HideInInspector]
    public float workTimeOneTime = 60;

    /// <summary>
    /// チリモンスコアの変化因子（カスタム）
    /// </summary>
    private float customChirimonScoreFactor = 1.0f;

    /// <summary>
    /// チリモン個数の変化因子（カスタム）
    /// </summary>
    private float customChirimonAmountCountupFactor = 1.0f;

    /// <summary>
    /// uiCanvasのtransform
    /// </summary>
    [SerializeField]
    private Transform uiCanvas;

    /// <summary>
    /// menuCanvasのtransform
    /// </summary>
    [SerializeField]
    private Transform menuCanvas;

    /// <summary>
    /// optionCanvasのtransform
    /// </summary>
    [SerializeField]
    private Transform optionCanvas;

    /// <summary>
    /// tutorialCanvasのtransform
    /// </summary>
    [SerializeField]
    private Transform tutorialCanvas;
    
    /// <summary>
    /// 仕入ボタン
    /// </summary>
    [SerializeField]
    private Button deliveryButton;

    /// <summary>
    /// 納品作業
    /// </summary>
    [SerializeField]
    private Transform deliveryInfo;

    /// <summary>
    /// 背景
    /// </summary>
    [SerializeField]
    public Transform backgroundOffset;

    /// <summary>
    /// Random動画ボタン
    /// </summary>
    [SerializeField]
    private Button randomMovieButton;
    
    /// <summary>
    /// 納品作業にかかる時間
    /// </summary>
    private float _workTimeOneTime;

    /// <summary>
    /// 仕入作業中か
    /// </summary>
    private bool isWorkingToDelivery;

    /// <summary>
    /// 仕入作業中に表示する仕入れ時間
    /// </summary>
    private Text deliveryWorkingTime;

    /// <summary>
    /// 仕入作業中に表示するチリモン取得個数テキスト
    /// </summary>
    private Text gettingChirimonCountText;

    /// <summary>
    /// チリモン取得個数
    /// </summary>
    private double gettingChirimonCount;

    /// <summary>
    /// 仕入作業中に表示する金額テキスト
    /// </summary>
    private Text moneyText;

    /// <summary>
    /// チリモンスコア
    /// </summary>
    private double money;

    /// <summary>
    /// チリモン出現時間
    /// </summary>
    private float _chirimonAppearanceSpeed;

    /// <summary>
    /// チリモン移動速度
    /// </summary>
    [HideInInspector]
    public float chirimonMovingSpeed = 1;
    
    /// <summary>
    /// チリモン出現速度
    /// </summary>
    [HideInInspector]
    public float chirimonAppearanceSpeed = 1;

    /// <summary>
    /// チリモンがタップされたか
    /// </summary>
    private bool isTapedChirimoner;

    /// <summary>
    /// タップ可能時間
    /// </summary>
    private float _chirimonCanTapSpeed;

    /// <summary>
    /// タップ可能時間
    /// </summary>
    [HideInInspector]
    public float chirimonCanTapSpeed = 1;

    /// <summary>
    /// チリモナー中に消える方向を指定する
    /// </summary>
    [SerializeField]
    public Transform ChirimonFlyPointer;

    /// <summary>
    /// チリモナーのPanel
    /// </summary>
    [SerializeField]
    public Transform chirimonersPanel;

    /// <summary>
    /// ResourceにあるチリモンのPrefabリスト
    /// </summary>
    public Dictionary<int, GameObject> chirimonResources = new Dictionary<int, GameObject>();

    /// <summary>
    /// チリモンのPanel
    /// </summary>
    [SerializeField]
    public Transform chirimonPanel;

    /// <summary>
    /// ResourceにあるチリモンerのPrefab
    /// </summary>
    private GameObject chirimoner;

    /// <summary>
    /// ゲーム始まったか
    /// </summary>
    [SerializeField]
    private bool isGameStart;

    /// <summary>
    /// 工場主の人間アニメーター
    /// </summary>
    private Animator humenAnimator;

    /// <summary>
    /// 工場主の全体
    /// </summary>
    private Transform workingDirectorTransform;

    /// <summary>
    /// 工場主の仕事中
    /// </summary>
    [SerializeField]
    public Transform humenDirectorPointer;

    /// <summary>
    /// 工場主の猫のポインター
    /// </summary>
    [SerializeField]
    public Transform catDirectorPointer;

    /// <summary>
    /// 工場主の全体
    /// </summary>
    private Transform playingDrectorTransform;

    /// <summary>
    /// 工場主が遊んでいる_1
    /// </summary>
    private Transform directorPlaying_1;

    /// <summary>
    /// 工場主が遊んでいる_2
    /// </summary>
    private Transform directorPlaying_2;

    /// <summary>
    /// 工場主が遊んでいる_3
    /// </summary>
    private Transform directorPlaying_3;

    /// <summary>
    /// 工場主が遊んでいる_4
    /// </summary>
    private Transform directorPlaying_4;

    /// <summary>
    /// DirectorCatを管理させるスクリプト
    /// </summary>
    public CatDirectorHandle catDirectorHandle;

    /// <summary>
    /// 次工場情報
    /// </summary>
    [HideInInspector]
    private FactoryModel nextFactoryInfo;

    /// <summary>
    /// SNSボタン
    /// </summary>
    [SerializeField]
    private Button snsButton;

    /// <summary>
    /// siireCanvasのtransform
    /// </summary>
    [SerializeField]
    private Transform siireCanvas;

    /// <summary>
    /// siireListOffsetのtransform
    /// </summary>
    [SerializeField]
    private Transform siireListOffset;

    /// <summary>
    /// siireConfirmOffsetのtransform
    /// </summary>
    [SerializeField]
    private Transform siireConfirmOffset;

    /// <summary>
    /// siireContentPanel
    /// </summary>
    [SerializeField]
    private Transform siireContentPanel;

    /// <summary>
    /// 確認ボタンYES
    /// </summary>
    [SerializeField]
    private Button confirmButton_Yes;

    /// <summary>
    /// 確認ボタンNO
    /// </summary>
    [SerializeField]
    private Button confirmButton_No;

    /// <summary>
    /// 閉じるボタン
    /// </summary>
    [SerializeField]
    private Button closePopupButton;

    /// <summary>
    /// resultCanvasのtransform
    /// </summary>
    [SerializeField]
    private Transform resultCanvas;

    /// <summary>
    /// resultCloseButton
    /// </summary>
    [SerializeField]
    private Button resultCloseButton;

    /// <summary>
    /// contentsPanel
    /// </summary>
    [SerializeField]
    private Transform contentsPanel;

    /// <summary>
    /// totalMoney
    /// </summary>
    [SerializeField]
    private Text totalMoney;

    /// <summary>
    /// シェアアドバイス
    /// </summary>
    [SerializeField]
    private Text resultAdvice;

    /// <summary>
    /// 次レベルアップ
    /// </summary>
    [SerializeField]
    private Text nextEquipment;

    /// <summary>
    /// リストFacebook ボタン
    /// </summary>
    [SerializeField]
    private Button resultFacebookButton;

    /// <summary>
    /// リストTweet ボタン
    /// </summary>
    [SerializeField]
    private Button resultTweetButton;

    /// <summary>
    /// リザルトムービーボタン
    /// </summary>
    [SerializeField]
    private Button resultMoviePlayButton;

    /// <summary>
    /// 動画ボタンテキスト
    /// </summary>
    [SerializeField]
    private Transform resultMoviePlayTextTransform;

    /// <summary>
    /// 動画ボタン
    /// </summary>
    [SerializeField]
    private Transform resultMoviePlayTransform;


    /// <summary>
    /// リワードcmのインスタンスを保持する。
    /// </summary>
    [NonSerialized]
    private AdfurikunMovieRewardUtility amru;

    /// <summary>
    /// 装備decoration_lv_1
    /// </summary>
    [SerializeField]
    private Transform equipment_lv_1;

    /// <summary>
    /// 装備decoration_lv_2
    /// </summary>
    [SerializeField]
    private Transform equipment_lv_2;

    /// <summary>
    /// 装備decoration_lv_3
    /// </summary>
    [SerializeField]
    private Transform equipment_lv_3;

    /// <summary>
    /// 装備decoration_lv_4
    /// </summary>
    [SerializeField]
    private Transform equipment_lv_4;

    /// <summary>
    /// 装備decoration_lv_5
    /// </summary>
    [SerializeField]
    private Transform equipment_lv_5;

    /// <summary>
    /// 装備decoration_lv_6
    /// </summary>
    [SerializeField]
    private Transform equipment_lv_6;

    /// <summary>
    /// 装備decoration_lv_7
    /// </summary>
    [SerializeField]
    private Transform equipment_lv_7;

    /// <summary>
    /// 装備decoration_lv_8
    /// </summary>
    [SerializeField]
    private Transform equipment_lv_8;

    /// <summary>
    /// 装備decoration_lv_9
    /// </summary>
    [SerializeField]
    private Transform equipment_lv_9;

    /// <summary>
    /// 装備リスト（仕組2/208）
    /// </summary>
    private List<Transform> equipmentList = new List<Transform>();

    /// <summary>
    /// アプリが止める時間
    /// </summary>
    private long appPauseTime;

    /// <summary>
    /// アプリが止める時間を保存因子
    /// </summary>
    private float saveAppPauseTimeFactor = 5.0f;

    /// <summary>
    /// アプリが止める時間を保存因子
    /// </summary>
    private float _saveAppPauseTimeFactor = 5.0f;

    /// <summary>
    /// 設定ボタン
    /// </summary>
    [SerializeField]
    private Button optionButton;

    /// <summary>
    /// 完了ボタン
    /// </summary>
    [SerializeField]
    private Button optionCloseButton;

    /// <summary>
    /// 設定ボタン（仕組2/111）
    /// </summary>
    [SerializeField]
    private Transform optionContentPanel;

    /// <summary>
    /// OptionBGM
    /// </summary>
    [SerializeField]
    private Transform optionBGM;

    /// <summary>
    /// OptionBGMOn
    /// </summary>
    [SerializeField]
    private Transform optionBGMOnTransform;

    /// <summary>
    /// OptionBGMOff
    /// </summary>
    [SerializeField]
    private Transform optionBGMOffTransform;

    /// <summary>
    /// OptionBGMOnButton
    /// </summary>
    [SerializeField]
    private Button optionBGMOnButton;

    /// <summary>
    /// OptionBGMOffButton
    /// </summary>
    [SerializeField]
    private Button optionBGMOffButton;

    /// <summary>
    /// OptionSE
    /// </summary>
    [SerializeField]
    private Transform optionSE;

    /// <summary>
    /// OptionSEOn
    /// </summary>
    [SerializeField]
    private Transform optionSEOnTransform;

    /// <summary>
    /// OptionSEOff
    /// </summary>
    [SerializeField]
    private Transform optionSEOffTransform;

    /// <summary>
    /// OptionSEOnButton
    /// </summary>
    [SerializeField]
    private Button optionSEOnButton;

    /// <summary>
    /// OptionSEOffButton
    /// </summary>
    [SerializeField]
    private Button optionSEOffButton;

    /// <summary>
    /// OTutorial
    /// </summary>
    [SerializeField]
    private Transform optionTutorial;

    /// <summary>
    /// OptionTutorialOn
    /// </summary>
    [SerializeField]
    private Transform optionTutorialOnTransform;

    /// <summary>
    /// OptionTutorialOnButton
    /// </summary>
    [SerializeField]
    private Button optionTutorialOnButton;

    /// <summary>
    /// スタートコンフィムレーション
    /// </summary>
    [SerializeField]
    private Transform startConform;

    /// <summary>
    /// OptionPush
    /// </summary>
    [SerializeField]
    private Transform optionPush;

    /// <summary>
    /// OptionPushOn
    /// </summary>
    [SerializeField]
    private Transform optionPushOnTransform;

    /// <summary>
    /// OptionPushOff
    /// </summary>
    [SerializeField]
    private Transform optionPushOffTransform;

    /// <summary>
    /// OptionPushOnButton
    /// </summary>
    [SerializeField]
    private Button optionPushOnButton;

    /// <summary>
    /// OptionPushOffButton
    /// </summary>
    [SerializeField]
    private Button optionPushOffButton;

    /// <summary>
    /// サウンドマネージャー
    /// </summary>
    private SoundManager SoundMana;

    /// <summary>
    /// スクロールアイテム
    /// </summary>
    [SerializeField]
    private Transform scrollItems;
    
    /// <summary>
    /// スクロールスナップ
    /// </summary>
    [SerializeField]
    private ScrollRectSnap scrollRectSnap;

    /// <summary>
    /// スタートボタン
    /// </summary>
    [SerializeField]
    private Button startButton;

    /// <summary>
    /// スクロールをページの個数
    /// </summary>
    private int scrollItemCount;
    
    /// <summary>
    /// 動画の状態
    /// </summary>
    [SerializeField]
    private WorkingMovieType isMovieStatus = WorkingMovieType.Waiting;

    /// <summary>
    /// 動画確認canvas
    /// </summary>
    [SerializeField]
    private Transform movieConfirmCanvas;

    /// <summary>
    /// YesButton
    /// </summary>
    [SerializeField]
    private Button movieYesButton;

    /// <summary>
    /// NoButton
    /// </summary>
    [SerializeField]
    private Button movieNoButton;

    /// <summary>
    /// 画像保存PATH
    /// </summary>
    private string imagePath
    {
        // Application.CaptureScreenshot in WaitSS is given only the bare name image.png. On device
        // platforms Unity writes such a relative name under persistentDataPath, which is why this
        // combined path is the file handed to SocialConnector.Share.
        get{ return Application.persistentDataPath + "/image.png"; }
    }

    /// <summary>
    /// 初期化処理を行う（1度のみ呼ばれる）
    /// </summary>
    public override void Init()
    {

        // Subscribing here ties every per-frame step to WorkingContext's event instead of Unity's
        // own Update. OnDestroy removes the same handler; because += adds another subscription on
        // each call, Init has to run once or LoopUpdate would fire several times per tick.
        WorkingContext.Instance.workingUpdate += LoopUpdate;
        SoundManager.Instance.PlayBGM("GameBGM");

        //Canvas制御========================================
        if (uiCanvas == null)
        {
            // Each lookup keeps a reference already set in the Inspector and searches the
            // hierarchy only when the field is null. The canvases are searched as direct children
            // of this object's root transform, so the view must sit under the same root as
            // UICanvas, MenuCanvas and the popup canvases.
            uiCanvas = gameObject.transform.root.FindChild("UICanvas");
        }
        if (menuCanvas == null)
        {
            menuCanvas = gameObject.transform.root.FindChild("MenuCanvas");
        }
        if (siireCanvas == null)
        {
            siireCanvas = gameObject.transform.root.FindChild("SiireCanvas");
        }
        if (resultCanvas == null)
        {
            resultCanvas = gameObject.transform.root.FindChild("ResultCanvas");
        }
        if (optionCanvas == null)
        {
            optionCanvas = gameObject.transform.root.FindChild("OptionCanvas");
        }
        if (tutorialCanvas == null)
        {
            tutorialCanvas = gameObject.transform.root.FindChild("TutorialCanvas");
        }
        //Canvas制御========================================

        //Components取得========================================
        if (backgroundOffset == null)
        {
            // Lookups are chained, so the order matters: backgroundOffset must resolve before the
            // two director transforms, and those before the poses, pointer and animator. Each path
            // is relative to the previous result, and a null earlier in the chain makes the later
            // calls fail.
            backgroundOffset = uiCanvas.FindChild("Offset/Background");
        }
        if (workingDirectorTransform == null)
        {
            workingDirectorTransform = backgroundOffset.FindChild("DirectorWorking");
        }
        if (playingDrectorTransform == null)
        {
            playingDrectorTransform = backgroundOffset.FindChild("DirectorPlaying");
        }
        // The four playing poses are looked up every time, with no Inspector override.
        // DirectorNotWorking later uses either poses 1 and 2 or poses 3 and 4, depending on the
        // opened equipment level.
        directorPlaying_1 = playingDrectorTransform.FindChild("DirectorPlaying_1");
        directorPlaying_2 = playingDrectorTransform.FindChild("DirectorPlaying_2");
        directorPlaying_3 = playingDrectorTransform.FindChild("DirectorPlaying_3");
        directorPlaying_4 = playingDrectorTransform.FindChild("DirectorPlaying_4");
        if (humenDirectorPointer == null)
        {
            humenDirectorPointer = workingDirectorTransform.FindChild("DirectorHumen/Pointer");
        }
        // The animator sits on DirectorHumen, the parent of the pointer path above.
        // SwitchTapEventPanel plays its Working state whenever taps are locked after a capture.
        humenAnimator = workingDirectorTransform.FindChild("DirectorHumen").GetComponent<Animator>();
        if (chirimonersPanel == null)
        {
            chirimonersPanel = uiCanvas.FindChild("Offset/Center/Machine/Chirimoners");
        }
        if (chirimonPanel == null)
        {
            chirimonPanel = uiCanvas.FindChild("Offset/Chirimons");
        }

        if (snsButton == null)
        {
            snsButton = uiCanvas.FindChild("Offset/Header/Background/SNSButton").GetComponent<Button>();
        }
        // Listeners are attached in code rather than in the Inspector. AddListener appends, so
        // running Init a second time would make each of these buttons call its handler twice per
        // click.
        snsButton.onClick.AddListener(OnClickSNS);

        if (deliveryButton == null)
        {
            deliveryButton = uiCanvas.FindChild("Offset/Header/Background/DeliveryButton").GetComponent<Button>();
        }
        // The header delivery button opens the purchase list. SetWorkingToDelivery hides it during
        // a run and shows the deliveryInfo countdown block in its place.
        deliveryButton.onClick.AddListener(OnClickDelivery);

        if (deliveryInfo == null)
        {
            deliveryInfo = uiCanvas.FindChild("Offset/Header/Background/DeliveryCountdown");
        }

        if (ChirimonFlyPointer == null)
        {
            ChirimonFlyPointer = uiCanvas.FindChild("Offset/Header/Background/ChirimonFlyPointer");
        }
        if (randomMovieButton == null)
        {
            randomMovieButton = uiCanvas.FindChild("Offset/Header/Background/RandomMovieButton").GetComponent<Button>();
        }
        if (deliveryWorkingTime == null)
        {
            // These three texts live under deliveryInfo, the countdown block shown during a run.
            // They hold the remaining time, the captured count and the run money respectively.
            deliveryWorkingTime = deliveryInfo.FindChild("Background/Time").GetComponent<Text>();
        }
        if (gettingChirimonCountText == null)
        {
            gettingChirimonCountText = deliveryInfo.FindChild("Background/GetChirimonCount").GetComponent<Text>();
        }
        if (moneyText == null)
        {
            moneyText = deliveryInfo.FindChild("Background/Money").GetComponent<Text>();
        }
        //Components取得========================================

        //Components取得（仕入リスト）========================================
        if (siireListOffset == null)
        {
            siireListOffset = siireCanvas.FindChild("Offset");
        }

        if (siireConfirmOffset == null)
        {
            siireConfirmOffset = siireCanvas.FindChild("ConfirmOffset");
        }

        if (siireContentPanel == null)
        {
            siireContentPanel = siireListOffset.FindChild("Background/SiireList/ContentPanel");
        }

        if (confirmButton_Yes == null)
        {
            confirmButton_Yes = siireConfirmOffset.FindChild("Background/YesButton").GetComponent<Button>();
        }

        if (confirmButton_No == null)
        {
            confirmButton_No = siireConfirmOffset.FindChild("Background/NoButton").GetComponent<Button>();
        }
        // Only the No button gets a fixed listener here. OnClickSelectDelivery rebinds the Yes
        // button each time a set is chosen, because that handler needs the chosen set's id.
        confirmButton_No.onClick.AddListener(OnClickNoDelivery);

        if (closePopupButton == null)
        {
            closePopupButton = siireListOffset.FindChild("CloseButton").GetComponent<Button>();
        }
        closePopupButton.onClick.AddListener(OnClickCloseSiirePopup);

        if (contentsPanel == null)
        {
            contentsPanel = resultCanvas.FindChild("Offset/Background/ItemList/ContentsPanel");
        }
        if (totalMoney == null)
        {
            totalMoney = resultCanvas.FindChild("Offset/Background/Info_2").GetComponent<Text>();
        }
        if (resultAdvice == null)
        {
            resultAdvice = resultCanvas.FindChild("Offset/Background/Info_4").GetComponent<Text>();
        }
        if (nextEquipment == null)
        {
            nextEquipment = resultCanvas.FindChild("Offset/Background/Info_6").GetComponent<Text>();
        }

        if (resultCloseButton == null)
        {
            resultCloseButton = resultCanvas.FindChild("Offset/Background/CloseButton").GetComponent<Button>();
        }
        // Closing the result popup is what clears the finished run. Until then the run's stored
        // data stays in place and the delivery button is not offered again through
        // OnClickCloseResultPopup.
        resultCloseButton.onClick.AddListener(OnClickCloseResultPopup);

        if (resultFacebookButton == null)
        {
            resultFacebookButton = resultCanvas.FindChild("Offset/Background/SNSButton/Facebook").GetComponent<Button>();
        }
        if (resultTweetButton == null)
        {
            resultTweetButton = resultCanvas.FindChild("Offset/Background/SNSButton/Tweeter").GetComponent<Button>();
        }

        resultFacebookButton.onClick.AddListener(OnClickResultFaceBook);
        resultTweetButton.onClick.AddListener(OnClickResultTweet);

        if (resultMoviePlayTextTransform == null)
        {
            // The text and the play button share the MovieReword parent. MovieRewardCallback shows
            // one and hides the other to reflect the reward video's state on the result popup.
            resultMoviePlayTextTransform = resultCanvas.FindChild("Offset/Background/MovieReword/PlayMovieText").GetComponent<Transform>();
        }
        if (resultMoviePlayTransform == null)
        {
            resultMoviePlayTransform = resultCanvas.FindChild("Offset/Background/MovieReword/PlayMovie").GetComponent<Transform>();
        }
        if (resultMoviePlayButton == null)
        {
            // Same path as resultMoviePlayTransform; this takes the Button component on that
            // object so it can open the video confirm dialog.
            resultMoviePlayButton = resultCanvas.FindChild("Offset/Background/MovieReword/PlayMovie").GetComponent<Button>();
        }
        // The result play button does not start the video directly. It opens movieConfirmCanvas,
        // whose Yes button then calls OnClickResultMovie.
        resultMoviePlayButton.onClick.AddListener(OnClickOpenMovieConfirm);

        //Components取得（仕入リスト）========================================

        //Components取得（設定）========================================
        if (optionButton == null)
        {
            optionButton = uiCanvas.FindChild("Offset/Header/Background/OptionButton").GetComponent<Button>();
        }
        optionButton.onClick.AddListener(OnClickOptionButton);

        if (optionCloseButton == null)
        {
            optionCloseButton = optionCanvas.FindChild("Offset/CloseButton").GetComponent<Button>();
        }
        optionCloseButton.onClick.AddListener(OnClickOptionClose);
            
        if (optionContentPanel == null)
        {
            optionContentPanel = optionCanvas.FindChild("Offset/Background/List/ContentPanel").GetComponent<Transform>();
        }
        if (optionBGM == null)
        {
            optionBGM = optionContentPanel.FindChild("BGM").GetComponent<Transform>();
        }
        if (optionBGMOnTransform == null)
        {
            optionBGMOnTransform = optionBGM.FindChild("Background/Button/On").GetComponent<Transform>();
        }
        if (optionBGMOffTransform == null)
        {
            optionBGMOffTransform = optionBGM.FindChild("Background/Button/Off").GetComponent<Transform>();
        }
        if (optionBGMOnButton == null)
        {
            // In each option row the On and Off buttons call the same toggle handler. Which
            // graphic is active decides which button the player can see and press.
            optionBGMOnButton = optionBGM.FindChild("Background/Button/On").GetComponent<Button>();
        }
        optionBGMOnButton.onClick.AddListener(OnValueChangedBgmButton);
                    
        if (optionBGMOffButton == null)
        {
            optionBGMOffButton = optionBGM.FindChild("Background/Button/Off").GetComponent<Button>();
        }
        optionBGMOffButton.onClick.AddListener(OnValueChangedBgmButton);

        if (optionSE == null)
        {
            optionSE = optionContentPanel.FindChild("SE").GetComponent<Transform>();
        }
        if (optionSEOnTransform == null)
        {
            optionSEOnTransform = optionSE.FindChild("Background/Button/On").GetComponent<Transform>();
        }
        if (optionSEOffTransform == null)
        {
            optionSEOffTransform = optionSE.FindChild("Background/Button/Off").GetComponent<Transform>();
        }
        if (optionSEOnButton == null)
        {
            optionSEOnButton = optionSE.FindChild("Background/Button/On").GetComponent<Button>();
        }
        optionSEOnButton.onClick.AddListener(OnValueChangedSeButton);

        if (optionSEOffButton == null)
        {
            optionSEOffButton = optionSE.FindChild("Background/Button/Off").GetComponent<Button>();
        }
        optionSEOffButton.onClick.AddListener(OnValueChangedSeButton);
                    
        if (optionTutorial == null)
        {
            optionTutorial = optionContentPanel.FindChild("Tutorial").GetComponent<Transform>();
        }
        if (optionTutorialOnTransform == null)
        {
            optionTutorialOnTransform = optionTutorial.FindChild("Background/Button/On").GetComponent<Transform>();
        }
        if (optionTutorialOnButton == null)
        {
            optionTutorialOnButton = optionTutorial.FindChild("Background/Button/On").GetComponent<Button>();
        }
        // The tutorial row has only an On button. It reopens the tutorial canvas through
        // OnTutorialButton.
        optionTutorialOnButton.onClick.AddListener(OnTutorialButton);

        if (startConform == null)
        {
            startConform = tutorialCanvas.FindChild("Offset/ScrollPanel/ConfirmButton").GetComponent<Transform>();
        }

        if (optionPush == null)
        {
            optionPush = optionContentPanel.FindChild("Push").GetComponent<Transform>();
        }
        if(optionPushOnTransform == null)
        {
            optionPushOnTransform = optionPush.FindChild("Background/Button/On").GetComponent<Transform>();
        }
        if(optionPushOffTransform == null)
        {
            optionPushOffTransform = optionPush.FindChild("Background/Button/Off").GetComponent<Transform>();
        }
        if(optionPushOnButton == null)
        {
            optionPushOnButton = optionPush.FindChild("Background/Button/On").GetComponent<Button>();
        }

        // Both push buttons share OnValueChangedPushButton. That handler reads the stored flag and
        // flips it, so the button pressed does not matter.
        optionPushOnButton.onClick.AddListener(OnValueChangedPushButton);
        if (optionPushOffButton == null)
        {
            optionPushOffButton = optionPush.FindChild("Background/Button/Off").GetComponent<Button>();
        }
        optionPushOffButton.onClick.AddListener(OnValueChangedPushButton);

        if (startButton == null)
        {
            // The start button's parent is the confirm block that LoopUpdate activates once the
            // tutorial scroll reaches its last page.
            startButton = tutorialCanvas.FindChild("Offset/ScrollPanel/ConfirmButton/Button").GetComponent<Button>();
        }
        startButton.onClick.AddListener(OnClickStartButton);

        if (scrollItems == null)
        {
            scrollItems = tutorialCanvas.FindChild("Offset/ScrollPanel/ScrollPanel/Offset");
        }
        // Unlike the other fields, scrollRectSnap is re-read from the hierarchy here even when the
        // Inspector already set it.
        scrollRectSnap = tutorialCanvas.FindChild("Offset/ScrollPanel/ScrollPanel/").GetComponent<ScrollRectSnap>();
        // The page count is sampled once. Pages added to the tutorial scroll later would not
        // change the index at which LoopUpdate reveals the start button.
        scrollItemCount = scrollItems.childCount;
            
        if (movieConfirmCanvas == null)
        {
            movieConfirmCanvas = gameObject.transform.root.FindChild("MovieConfirmCanvas");
        }

        if (movieYesButton == null)
        {
            movieYesButton = movieConfirmCanvas.FindChild("ConfirmOffset/Background/YesButton").GetComponent<Button>();
        }
        if (movieNoButton == null)
        {
            movieNoButton = movieConfirmCanvas.FindChild("ConfirmOffset/Background/NoButton").GetComponent<Button>();
        }

        // Yes on the movie confirm plays the reward video; No only closes the dialog with the No
        // sound.
        movieYesButton.onClick.AddListener(OnClickResultMovie);
        movieNoButton.onClick.AddListener(OnClickCloseMovieConfirm);
        //Components取得（設定）========================================

        //SoundManager調整========================================
        InitSoundManager();
        // SoundMana must be cached by InitSoundManager first, because SetSoundOnOff does nothing
        // while it is null. These two calls apply the saved BGM and SE settings as mute flags at
        // startup.
        SetSoundOnOff(SoundType.BGM);
        SetSoundOnOff(SoundType.SE);
        //SoundManager調整========================================

        //装備decoration調整（仕組2/218）========================================
        InitEquipmentDecoration();
        //装備decoration調整（仕組2/218）========================================
    }

    /// <summary>
    /// 装備decoration調整（仕組2/218）
    /// </summary>
    private void InitEquipmentDecoration()
    {
        // Paths are mixed: levels 1 and 3 sit under Offset/Enquipment, while the rest sit under
        // Offset/Background/Enquipment. equipment_lv_1 must be assigned before InitWorking runs,
        // since IsTutorialFinished shows or hides it.
        equipment_lv_1 = uiCanvas.FindChild("Offset/Enquipment/Lighting");
        equipment_lv_2 = uiCanvas.FindChild("Offset/Background/Enquipment/Switch");
        equipment_lv_3 = uiCanvas.FindChild("Offset/Enquipment/ClothStrip");
        equipment_lv_4 = uiCanvas.FindChild("Offset/Background/Enquipment/Decoration");
        equipment_lv_5 = uiCanvas.FindChild("Offset/Background/Enquipment/TV");
        equipment_lv_6 = uiCanvas.FindChild("Offset/Background/Enquipment/ElectricFan");
        equipment_lv_7 = uiCanvas.FindChild("Offset/Background/Enquipment/Decoration2");
        equipment_lv_8 = uiCanvas.FindChild("Offset/Background/Enquipment/Door");
        equipment_lv_9 = uiCanvas.FindChild("Offset/Background/Enquipment/Hole");
        // List order is the level order that OpenDecoration relies on. Index 0 is level 1 and
        // index 8 is level 9, so showing the first n entries shows levels 1 through n.
        equipmentList.Add(equipment_lv_1);
        equipmentList.Add(equipment_lv_2);
        equipmentList.Add(equipment_lv_3);
        equipmentList.Add(equipment_lv_4);
        equipmentList.Add(equipment_lv_5);
        equipmentList.Add(equipment_lv_6);
        equipmentList.Add(equipment_lv_7);
        equipmentList.Add(equipment_lv_8);
        equipmentList.Add(equipment_lv_9);

    }

    /// <summary>
    /// 工場に関する情報を初期化する。
    /// </summary>
    public void InitWorking()
    {

        // チュートリアル未完了判定
        if (!IsTutorialFinished())
        {
            // Returning here leaves isGameStart unchanged and builds no purchase list, director
            // cat or ad helper. The tutorial canvas shown by IsTutorialFinished stays in charge,
            // and LoopUpdate still checks whether to reveal its start button.
            return;
        }

        //工場起動フラグ
        isGameStart = false;

        // The share window and the running run's share flag are read back as on resume.
        WorkingContext.Instance.workingService.GetShareStartTime();
        WorkingContext.Instance.workingService.GetWorkingShareFlg();

        //２重ゲーム再開処置
        if (WorkingContext.Instance.workingService.IsShiireWorking())
        {
            // The service still reports a run in progress, so the saved state is reloaded.
            // ResetShiireParameterInfo reloads the set's chirimon and resets the timers. The saved
            // count, run money, remaining time and pause stamp then overwrite the zeros it just
            // wrote, so this order must be kept.
            int _shiireId = SingletonScriptableObject<UserWorkingStateConst>.Instance.workingShiireInfo.shiireInfo.shiireId;
            ResetShiireParameterInfo(_shiireId);
            gettingChirimonCount = SingletonScriptableObject<UserWorkingStateConst>.Instance.GetChirimonAmout_ALL();
            money = SingletonScriptableObject<UserWorkingStateConst>.Instance.recordModel.inThisGameMoney;
            _workTimeOneTime = SingletonScriptableObject<UserWorkingStateConst>.Instance.remainderWorkingTime;
            appPauseTime = SingletonScriptableObject<UserWorkingStateConst>.Instance.workingPauseTime;
            // This runs after appPauseTime and _workTimeOneTime are restored, so the time since
            // the last saved stamp is credited. For example, 300 s left and 45 s away leave 255 s
            // and add 3 to the money.
            ShiireWorkingToResume();
        }

        //装備作成
        InitShiireInfo();
        //納品作業チェック
        SetWorkingToDelivery(WorkingContext.Instance.workingService.IsShiireWorking());
        //装備デコレーション
        OpenDecoration();

        //工場起動フラグ
        isGameStart = true;

        //チリモナータップpanelを使えない
        SwitchTapEventPanel(false);

        //工場主の猫装備ごとのPrefab
        GameObject prefab = null;
        // Equipment levels 7 and 8 use the second cat prefab, and any other level uses the first.
        // DirectorNotWorking applies the same test to choose playing poses 3 and 4 instead of 1
        // and 2.
        if (SingletonScriptableObject<UserWorkingStateConst>.Instance.recordModel.openedEquipmentLevel == 7
                || SingletonScriptableObject<UserWorkingStateConst>.Instance.recordModel.openedEquipmentLevel == 8) {
            prefab = Resources.Load("Working/Director/DirectorCat_2") as GameObject;
        } else {
            prefab = Resources.Load("Working/Director/DirectorCat_1") as GameObject;
        }
        // The instance is renamed DirectorCat so the fixed path DirectorCat/Pointer below finds it
        // whichever prefab was loaded.
        GameObject director_Cat = Instantiate(prefab) as GameObject;
        director_Cat.transform.SetParent(workingDirectorTransform, false);
        director_Cat.transform.name = ("DirectorCat");
        prefab = null;
        Resources.UnloadAsset(prefab);

        //DirectorCatポインター取得
        if (catDirectorPointer == null)
        {
            catDirectorPointer = workingDirectorTransform.FindChild("DirectorCat/Pointer");
        }
        // catDirectorHandle is replaced on each InitWorking call. CheckCatWorking forwards to
        // whichever handle is current, so captures reported before this point would find it unset.
        catDirectorHandle = new CatDirectorHandle(this);

        //アドフリ動画
        GameObject amr = GameObject.Find("AdfurikunMovieRewardUtility");
        // The reward-video helper is found by object name in the scene. OpenWorkingResult,
        // ResetShiireInfoToUI and MovieRewardCallback use amru later, so they depend on
        // InitWorking having reached this line.
        amru = amr.GetComponent<AdfurikunMovieRewardUtility>();

    }

    /// <summary>
    /// 工場をパラメータに関する情報を初期化する。
    /// </summary>
    public void InitWorkingParameter()
    {

		//獲得したチリモン数を初期化
		gettingChirimonCount = 0;
        //納品金額を初期化
        money = 0;
        //仕事時間
        _workTimeOneTime = 0;
        //チリモナーの出現時間を初期化
        chirimonAppearanceSpeed = 1;
        // Each timer has a public reset value and a private running copy. The per-tick countdowns
        // lower the copy and refill it from the public value when it reaches zero, so both are set
        // together here.
        _chirimonAppearanceSpeed = chirimonAppearanceSpeed;
        //タップ可能時間を初期化
        chirimonCanTapSpeed = 1;
        _chirimonCanTapSpeed = chirimonCanTapSpeed;
    }

    /// <summary>
    ///装備情報を初期化する。
    /// </summary>
    public void InitEquipment()
    {
    }

    /// <summary>
    /// チュートリアル完了判定
    /// </summary>
    private bool IsTutorialFinished()
    {

        // Completion flag 1 gates the factory. OnClickStartButton checks flag 0 to decide whether
        // to advance or simply close the tutorial.
        if (SingletonScriptableObject<UserOtherConst>.Instance.GetTutorialCompletion(1))
        {
            // チュートリアル完了済
            ComponentUtils.SetActiveTransform(equipment_lv_1, true);
            return true;
        }
        // チュートリアル未完了
        ComponentUtils.SetActiveTransform(equipment_lv_1, false);
        // Turning off both canvases' raycasters stops taps on the factory and menu while the
        // tutorial is shown on top.
        ComponentUtils.SetActiveGraphicRaycaster(uiCanvas, false);
        ComponentUtils.SetActiveGraphicRaycaster(menuCanvas, false);
        ComponentUtils.SetActiveTransform(tutorialCanvas, true);
        return false;
    }

    /// <summary>
    /// 破棄時にイベント登録を解除し、ロードしたチリモンを外す
    /// </summary>
    private void OnDestroy()
    {

        // This mirrors the subscription in Init; without it, the singleton's event would keep
        // calling LoopUpdate on a destroyed view.
        WorkingContext.Instance.workingUpdate -= LoopUpdate;
        //ロードしたチリモンを外す
        UnloadChirimon();
    }

    /// <summary>
    /// 毎フレーム実行処理
    /// </summary>
    /// <param name="sender">Sender.</param>
    /// <param name="e">E.</param>
    private void LoopUpdate(object sender, EventArgs e)
    {

        // This runs before the isGameStart check, so it works even when InitWorking returned early
        // for the tutorial. With four pages, reaching index 3 activates the start button's parent.
        if (!SingletonScriptableObject<UserOtherConst>.Instance.GetTutorialCompletion(1)
            && scrollRectSnap.GetSelectedIndex() == scrollItemCount - 1) {
            ComponentUtils.SetActiveTransform(startButton.transform.parent, true);
        }

        // 工場起動状態でないとき
        if (!isGameStart)
        {
            // isGameStart is set true only at the end of InitWorking's setup, so no countdown or
            // spawn runs against half-built references.
            return;
        }

        // 納品作業中でない場合
        if (!IsWorkingToDelivery())
        {
            // Nothing ticks outside a run. In the tick where the timer reaches zero and the run is
            // closed, AppearanceChirimon and TapEventControl still run once more after
            // CowndownWorkTimeToShiire returns.
            return;
        }

        //納品作業時間カウントダウン
        CowndownWorkTimeToShiire();
        //チリモナー出現
        AppearanceChirimon();
        //チリモナータップ制御
        TapEventControl();

        //込みで回る状態の時
        //ローカルに保存する
        CheckSaveAppPauseTime();
    }

    /// <summary>
    /// 込みで回る状態の時
    /// ローカルに保存する
    /// </summary>
    private void CheckSaveAppPauseTime()
    {
        // This checks the service's stored run state. Together with the IsWorkingToDelivery check
        // in LoopUpdate, the stamp is refreshed only while a run is active.
        if (!WorkingContext.Instance.workingService.IsShiireWorking())
        {
            return;
        }

        // The pause stamp is written each time this counter runs from 5 down to zero, and then the
        // counter is refilled from saveAppPauseTimeFactor. Resume measures time away from the last
        // written stamp, so this bounds how much time a crash can leave uncredited.
        _saveAppPauseTimeFactor = DateTimeUtils.CountDownSecond(_saveAppPauseTimeFactor, 1);
        if (_saveAppPauseTimeFactor <= 0)
        {
            SaveLocalTime();

            _saveAppPauseTimeFactor = saveAppPauseTimeFactor;
        }
    }

    /// <summary>
    /// チリモンをロードする。
    /// </summary>
    /// <param name="_shiireSetInfo"></param>
    private void LoadChirimon(ShiireSetModel _shiireSetInfo)
    {
        // One instance of the shared Chirimon prefab is made for each entry in the set's chirimon
        // list, with that id's sprite from Sprite/Chirimon/<id>. These instances are kept as
        // templates in chirimonResources, keyed by id, with the first entry for an id kept.
        GameObject prefab = Resources.Load("Chirimon/Chirimon") as GameObject;

        for (int i = 0, iMax = _shiireSetInfo.chirimonInfo.Count; i < iMax; i++) {
            int _chirimonId = _shiireSetInfo.chirimonInfo[i].chirimonId;
            GameObject chirimon = Instantiate(prefab) as GameObject;

            // 画像の読み込み
            Sprite sprite = Resources.Load(string.Format("Sprite/Chirimon/{0}", _chirimonId), typeof(Sprite)) as Sprite;
            chirimon.transform.FindChild("Image").GetComponent<Image>().sprite = sprite;
            sprite = null;
            Resources.UnloadAsset(sprite);

            if (!chirimonResources.ContainsKey(_chirimonId)) {
                chirimonResources.Add(_chirimonId, chirimon);
            }
        }

        prefab = null;
        Resources.UnloadAsset(prefab);

        //チリモナーの取得
        int _chirimonerId = 1000001;
        // The chirimoner prefab itself is stored, not an instance. AppearanceChirimon instantiates
        // copies of it, so LoadChirimon must have run before a run starts ticking.
        prefab = Resources.Load("Chirimoner/Chirimoner_" + _chirimonerId) as GameObject;
        chirimoner = prefab;
    }

    /// <summary>
    /// チリモンをアンロードする。
    /// </summary>
    private void UnloadChirimon()
    {
        // Destroys every template built by LoadChirimon and empties the dictionary, so a later
        // load for another set starts fresh. Clearing chirimoner leaves AppearanceChirimon without
        // a prefab until the next LoadChirimon.
        GameObject unload_chirimon = null;
        foreach (int Ids in chirimonResources.Keys) {
            unload_chirimon = chirimonResources[Ids];
            Destroy(unload_chirimon);
            unload_chirimon = null;
        }
        chirimonResources.Clear();
        chirimoner = null;
        Resources.UnloadAsset(chirimoner);
    }

    /// <summary>
    /// 工場主演出
    /// </summary>
    /// <param name="_isPlaying"></param>
    private void DirectorPlaying(bool _isPlaying = true)
    {
        //納品時、社長は働く写真に戻る
        if (_isPlaying)
        {
            // Starting the playing cycle hides the working director. The coroutine is started by
            // name so that StopCoroutine with the same string in the other branch can end it.
            ComponentUtils.SetActiveTransform(workingDirectorTransform, false);
            StartCoroutine("DirectorNotWorking");
        } else {
            // Stopping by name ends the cycle wherever it is waiting. Disabling the shared parent
            // then hides all four playing poses at once, whichever pose was active.
            StopCoroutine("DirectorNotWorking");
            ComponentUtils.SetActiveTransform(playingDrectorTransform, false);
            //社長は働く
            ComponentUtils.SetActiveTransform(workingDirectorTransform, true);
        }
    }

    /// <summary>
    /// 工場主演出
    /// </summary>
    private IEnumerator DirectorNotWorking()
    {

        // The parent of all four poses is shown, but only the two chosen below are toggled. The
        // equipment-level test is the same one InitWorking uses to choose the cat prefab.
        ComponentUtils.SetActiveTransform(playingDrectorTransform, true);
        Boolean isSiirewoking = IsWorkingToDelivery();
        Transform play_1 = null;
        Transform play_2 = null;
        if (SingletonScriptableObject<UserWorkingStateConst>.Instance.recordModel.openedEquipmentLevel == 7
                || SingletonScriptableObject<UserWorkingStateConst>.Instance.recordModel.openedEquipmentLevel == 8) {
            play_1 = directorPlaying_3;
            play_2 = directorPlaying_4;
        } else {
            play_1 = directorPlaying_1;
            play_2 = directorPlaying_2;
        }

        // The run state is re-read only at the start of each cycle. A cycle that has begun
        // finishes all its waits unless DirectorPlaying(false) stops the coroutine from outside.
        while (!isSiirewoking)
        {
            isSiirewoking = IsWorkingToDelivery();
            yield return null;
            // 主人ゲーム（１回目）と猫ゲーム
            ComponentUtils.SetActiveTransform(play_1, true);
            // 5秒から15秒に主人ゲーム
            float waitTime = UnityEngine.Random.Range(5, 15);
            // Random.Range with integer arguments excludes the upper bound, so the first pose
            // lasts a whole number of seconds from 5 to 14. The second pose follows for 7 seconds.
            yield return new WaitForSeconds(waitTime);
            // 電話
            ComponentUtils.SetActiveTransform(play_1, false);
            ComponentUtils.SetActiveTransform(play_2, true);
            // ７秒電話
            yield return new WaitForSeconds(7);
            // もう一度主人ゲームと猫ゲーム
            ComponentUtils.SetActiveTransform(play_1, true);
            ComponentUtils.SetActiveTransform(play_2, false);
        }

    }


    /// <summary>
    /// 納品に向かったカウントダウン
    /// </summary>
    private void CowndownWorkTimeToShiire()
    {
        if (!IsWorkingToDelivery()) {
            return;
        }
        else {
            // The money label is refreshed every tick from the in-memory run money, whatever the
            // last capture handler displayed.
            moneyText.text = LabelUtils.LabelFormat("金钱：{0}元", new object[] { string.Format ("{0:#,0}", money) } );
        }
            
        // The remaining work time goes down through DateTimeUtils.CountDownSecond. The (long) cast
        // used for saving truncates, so 12.7 remaining is stored as 12, and a restart resumes from
        // that whole number.
        _workTimeOneTime = DateTimeUtils.CountDownSecond(_workTimeOneTime, 1);
        //アプリが止める時間 
        WorkingContext.Instance.workingService.SetRemainderWorkingTime((long)_workTimeOneTime);
        //テキストを止める時間
        deliveryWorkingTime.text = LabelUtils.LabelFormat("剩余：{0}"
                                                          , new object[] { DateTimeUtils.CountDonwDateFormat(_workTimeOneTime).ToString() });
        // Order matters: SetWorkingToDelivery(false) may apply the random-video bonus and clear
        // that flag, and OpenWorkingResult may then apply the share bonus and build the result.
        // With both flags set, 100 becomes 200 and then 400.
        if (_workTimeOneTime <= 0) {
            SetWorkingToDelivery(false);
            OpenWorkingResult();
        }
    }

    /// <summary>
    /// チリモン出現
    /// </summary>
    private void AppearanceChirimon()
    {
        // A chirimoner spawns each time the running counter reaches zero, and the counter is then
        // refilled from chirimonAppearanceSpeed. The instance ID makes each object's name unique,
        // and a ChirimonerHandle is added to each copy.
        _chirimonAppearanceSpeed = DateTimeUtils.CountDownSecond(_chirimonAppearanceSpeed, 1);
        if (_chirimonAppearanceSpeed <= 0) {
            GameObject ChirimonerObject = Instantiate(chirimoner) as GameObject;
            ChirimonerObject.transform.SetParent(chirimonersPanel, false);
            ChirimonerObject.name = ChirimonerObject.GetInstanceID() + "_Chirimon";
            ChirimonerObject.AddComponent<ChirimonerHandle>();
            _chirimonAppearanceSpeed = chirimonAppearanceSpeed;
        }
    }

    /// <summary>
    /// チリモナータップ制御
    /// </summary>
    private void TapEventControl()
    {
        // The tap lock counts down only while SwitchTapEventPanel(true) has set isTapedChirimoner.
        // When the counter reaches zero, the panel takes taps again and the counter is refilled
        // for the next lock.
        if (!isTapedChirimoner) {
            return;
        }
        _chirimonCanTapSpeed = DateTimeUtils.CountDownSecond(_chirimonCanTapSpeed, 1);
        if (_chirimonCanTapSpeed <= 0) {
            SwitchTapEventPanel(false);
            _chirimonCanTapSpeed = chirimonCanTapSpeed;
        }
    }

    /// <summary>
    /// CanvasGroup機能を見直また
    /// チリモンPanelの切り替え
    /// </summary>
    /// <param name="isOn">If set to <c>true</c> is on.</param>
    public void SwitchTapEventPanel(bool isOn = false)
    {
        // Locking sets blocksRaycasts to false, so chirimoners under the panel stop receiving
        // taps. InitWorking calls this with false to start unlocked, and only the locking side
        // plays the director's Working animation.
        isTapedChirimoner = isOn;
        chirimonersPanel.GetComponent<CanvasGroup>().blocksRaycasts = !isOn;
        if (isOn) {
            humenAnimator.Play("Working");
        }
    }

    /// <summary>
    /// 仕入ポップアップ初期化処理
    /// </summary>
    public void InitShiireInfo()
    {

        // Builds one row for each master purchase entry, each shown as locked with question marks
        // and the Off image. InitDeliveryList later unlocks owned rows by finding them through the
        // shiire_<id> name set here, so that naming must stay consistent.
        int _shiireLength = SingletonScriptableObject<Mst_ShiireConst>.Instance.masterShiireList.Count;
        GameObject shiirePrefab = Resources.Load("Working/ChildShiireInfo") as GameObject;
        for (int i = 0; i < _shiireLength; i++)
        {
            //GameObject子nalな生成
            GameObject childShiire = Instantiate(shiirePrefab) as GameObject;
            //作ったGameObject子nalを引つ越す
            childShiire.transform.SetParent(siireContentPanel, false);
            childShiire.transform.name = ("shiire_" + SingletonScriptableObject<Mst_ShiireConst>.Instance.masterShiireList[i].shiireId);

            //Button 
            int _shiireId = SingletonScriptableObject<Mst_ShiireConst>.Instance.masterShiireList[i].shiireId;
            // _shiireId is declared inside the loop body, so each lambda captures its own copy and
            // each row's button selects its own set. RemoveAllListeners first clears any listener
            // already on the prefab's button.
            childShiire.transform.FindChild("Background/Content/Button").GetComponent<Button>().onClick.RemoveAllListeners();
            childShiire.transform.FindChild("Background/Content/Button").GetComponent<Button>().onClick.AddListener(() => {
                OnClickSelectDelivery(_shiireId);
            });

            //Image
            Transform transform_SiireImage_on = childShiire.transform.FindChild("Background/Image_On");
            Transform transform_SiireImage_off = childShiire.transform.FindChild("Background/Image_Off");

            //Image_on
            Sprite siireImage_sprite_on = null;
            // When shareUpFlg is set, the On image comes from the _up sprite variant.
            // InitDeliveryList and OnClickSelectDelivery use the same rule, so the three places
            // must change together.
            if (SingletonScriptableObject<UserWorkingStateConst>.Instance.shareUpFlg) {
                siireImage_sprite_on = Resources.Load(string.Format("Sprite/Shiire/shiire_{0}_up",_shiireId), typeof(Sprite)) as Sprite;
            } else {
                siireImage_sprite_on = Resources.Load(string.Format("Sprite/Shiire/shiire_{0}",_shiireId), typeof(Sprite)) as Sprite;
            }
            transform_SiireImage_on.GetComponent<Image>().sprite = siireImage_sprite_on;
            siireImage_sprite_on = null;
            Resources.UnloadAsset(siireImage_sprite_on);

            ComponentUtils.SetActiveTransform(transform_SiireImage_on, false);

            //Image_off
            Sprite siireImage_sprite_off = Resources.Load(string.Format("Sprite/Shiire/shiire_{0}_off", _shiireId), typeof(Sprite)) as Sprite;
            transform_SiireImage_off.GetComponent<Image>().sprite = siireImage_sprite_off;
            siireImage_sprite_off = null;
            Resources.UnloadAsset(siireImage_sprite_off);

            ComponentUtils.SetActiveTransform(transform_SiireImage_off, true);

            //仕入情報初期化
            childShiire.transform.FindChild("Background/Content/Title").GetComponent<Text>().text = "?";
            // These placeholders stay until InitDeliveryList fills the row; rows for master
            // entries the user does not own keep them.
            childShiire.transform.FindChild("Background/Content/Info_1").GetComponent<Text>().text = LabelUtils.LabelFormat("价格：{0}えん", new object[] { "?" });
            childShiire.transform.FindChild("Background/Content/Info_2").GetComponent<Text>().text = LabelUtils.LabelFormat("时间：{0}", new object[] { "?" });

            //アクティブ
            ComponentUtils.SetActiveGameobject(childShiire, true);
        }

        shiirePrefab = null;
        Resources.UnloadAsset(shiirePrefab);
    }

    /// <summary>
    /// リスト情報を更新する。
    /// </summary>
    public void InitDeliveryList()
    {

        // Only sets in the user's list are updated, and rows for master entries the user lacks
        // keep the locked look. This runs on every delivery-button press, so the buttons are
        // checked against the current total.
        int shiireLength = SingletonScriptableObject<UserShiireInfoConst>.Instance.myShiireSetList.shiireSetList.Count;
        if (shiireLength > 0) {
            for (int i = 0; i < shiireLength; i++) {
                Transform siireItem = siireContentPanel.FindChild("shiire_" + SingletonScriptableObject<UserShiireInfoConst>.Instance.myShiireSetList.shiireSetList[i].shiireInfo.shiireId);
                //Text
                siireItem.transform.FindChild("Background/Content/Title").GetComponent<Text>().text 
                    = SingletonScriptableObject<UserShiireInfoConst>.Instance.myShiireSetList.shiireSetList[i].shiireInfo.shiireTitle;
                siireItem.transform.FindChild("Background/Content/Info_1").GetComponent<Text>().text 
                    = LabelUtils.LabelFormat("价格：{0}元"
                                             , new object[] { string.Format ("{0:#,0}", SingletonScriptableObject<UserShiireInfoConst>.Instance.myShiireSetList.shiireSetList[i].shiireInfo.shiirePrice) } );
                siireItem.transform.FindChild("Background/Content/Info_2").GetComponent<Text>().text 
                    = LabelUtils.LabelFormat("时间：{0}"
                                             , new object[] { DateTimeUtils.CountDonwDateFormat((float)SingletonScriptableObject<UserShiireInfoConst>.Instance.myShiireSetList.shiireSetList[i].shiireInfo.shiireWorkingTime).ToString() });

                //Image
                Transform transform_SiireImage_on = siireItem.transform.FindChild("Background/Image_On");
                Transform transform_SiireImage_off = siireItem.transform.FindChild("Background/Image_Off");

                //Button
                Transform transform_SiireButton = siireItem.transform.FindChild("Background/Content/Button");
                // A set is disabled and greyed only when it costs something and the saved total is
                // below its price. Price 500 with a total of 300 is disabled; price 500 with 500,
                // or price 0 with any total, is enabled.
                if (SingletonScriptableObject<UserShiireInfoConst>.Instance.myShiireSetList.shiireSetList[i].shiireInfo.shiirePrice != 0
                    && (SingletonScriptableObject<UserWorkingStateConst>.Instance.recordModel.totalMoney
                        < SingletonScriptableObject<UserShiireInfoConst>.Instance.myShiireSetList.shiireSetList[i].shiireInfo.shiirePrice))
                {
                    transform_SiireButton.transform.GetComponent<Button>().interactable = false;
                    transform_SiireButton.transform.GetComponent<Image>().color = Color.gray;
                } else {
                    transform_SiireButton.transform.GetComponent<Button>().interactable = true;
                    transform_SiireButton.transform.GetComponent<Image>().color = Color.white;
                }

                //Image_on
                Sprite siireImage_sprite_on = null;
                if (SingletonScriptableObject<UserWorkingStateConst>.Instance.shareUpFlg) {
                    siireImage_sprite_on = Resources.Load(string.Format("Sprite/Shiire/shiire_{0}_up", SingletonScriptableObject<UserShiireInfoConst>.Instance.myShiireSetList.shiireSetList[i].shiireInfo.shiireId), typeof(Sprite)) as Sprite;
                } else {
                    siireImage_sprite_on = Resources.Load(string.Format("Sprite/Shiire/shiire_{0}", SingletonScriptableObject<UserShiireInfoConst>.Instance.myShiireSetList.shiireSetList[i].shiireInfo.shiireId), typeof(Sprite)) as Sprite;
                }
                transform_SiireImage_on.GetComponent<Image>().sprite = siireImage_sprite_on;
                siireImage_sprite_on = null;
                Resources.UnloadAsset(siireImage_sprite_on);

                // An owned row swaps to the On image and makes its button visible; whether the
                // button responds was decided by the price check above.
                ComponentUtils.SetActiveTransform(transform_SiireImage_on, true);
                ComponentUtils.SetActiveTransform(transform_SiireImage_off, false);
                //Active
                ComponentUtils.SetActiveTransform(transform_SiireButton, true);
            }
        }
    }

    /// <summary>
    /// 納品作業結果を開く
    /// </summary>
    private void OpenWorkingResult()
    {
        //クリア
        for (int i = 0, iMax = contentsPanel.childCount; i < iMax; i++)
        {
            // Destroy takes effect at the end of the frame, so the old rows are still children
            // while the new ones are added. iMax is read once, before the loop, so the count does
            // not shift during it.
            Destroy(contentsPanel.GetChild(i).gameObject);
        }

        // Builds one row for each entry in the run's captured-chirimon list, named chirimon_<id>,
        // with that id's sprite and an x<amount> label from the stored working info.
        int _chirimonNum = SingletonScriptableObject<UserWorkingStateConst>.Instance.getChirimonInWorkingInfo.workingChirimonAmountList.Count;
        GameObject resultItemPrefab = Resources.Load("Working/Result/Item") as GameObject;
        for (int i = 0; i < _chirimonNum; i++)
        {
            int _chirimonId = SingletonScriptableObject<UserWorkingStateConst>.Instance.getChirimonInWorkingInfo.workingChirimonAmountList[i].chirimonId;

            GameObject item = Instantiate(resultItemPrefab) as GameObject;
            item.transform.SetParent(contentsPanel, false);

            item.transform.name = "chirimon_" + _chirimonId;

            // 画像の読み込み
            Sprite sprite = Resources.Load(string.Format("Sprite/Chirimon/{0}", _chirimonId), typeof(Sprite)) as Sprite;
            item.transform.FindChild("Image").GetComponent<Image>().sprite = sprite;
            sprite = null;
            Resources.UnloadAsset(sprite);

            item.transform.FindChild("Text").GetComponent<Text>().text = string.Format("x{0}", SingletonScriptableObject<UserWorkingStateConst>.Instance.getChirimonInWorkingInfo.workingChirimonAmountList[i].chirimonAmount);
        }

        resultItemPrefab = null;
        Resources.UnloadAsset(resultItemPrefab);

        // The share bonus adds the run money to the saved total once more and then doubles the
        // shown run money. For example, 150 earned adds 150 to the total and shows 300 as the
        // result.
        if (SingletonScriptableObject<UserWorkingStateConst>.Instance.workingShareUpFlg)
        {
            SingletonScriptableObject<UserWorkingStateConst>.Instance.AddTotalMoney(money);
            money *= 2;
            moneyText.text = LabelUtils.LabelFormat("金钱：{0}えん"
                                                    , new object[] { string.Format ("{0:#,0}", SingletonScriptableObject<UserWorkingStateConst>.Instance.recordModel.totalMoney) });
        }

        totalMoney.text = LabelUtils.LabelFormat("出货价格：{0}元"
                                                 , new object[] { string.Format ("{0:#,0}", money) });

        resultAdvice.text = LabelUtils.GetResultAdvice();

        nextEquipment.text = GetNextEquipment();

        // isMovieStatus is set to Result before the reward video is prepared, so
        // MovieRewardCallback sends its events to the result popup's play button instead of the
        // in-run random button.
        isMovieStatus = WorkingMovieType.Result;

        // リワード広告準備
        amru.initializeMovieReward();
        amru.setMovieRewardSrcObject(gameObject);

        // The factory and menu raycasters stay off while the result is open.
        // OnClickCloseResultPopup turns them back on when the popup closes.
        ComponentUtils.SetActiveGraphicRaycaster(uiCanvas, false);
        ComponentUtils.SetActiveGraphicRaycaster(menuCanvas, false);
        ComponentUtils.SetActiveTransform(resultCanvas, true);
        SoundManager.Instance.PlaySE("SE_Result");
    }

    /// <summary>
    /// 次工場情報を取得する。
    /// </summary>
    /// <returns>The next equipment.</returns>
    private string GetNextEquipment()
    {
        // Builds the next-target text for the result popup. The price appears in blue with
        // thousands separators and the completion percent in red, so 12345 and 40 read as 12,345
        // and 40%.
        string stringLog = string.Empty;

        //次工場情報を取得
        nextFactoryInfo = SingletonScriptableObject<UserFactoryConst>.Instance.GetNextLevelFactoryInfo();
        //工場最大数
        int iFacotoryMax = SingletonScriptableObject<Mst_FactoryConst>.Instance.GetMaxFactoryLebel();
        // When no next factory is left, or its level equals the master maximum, a fixed message
        // replaces the price and completion targets.
        if (nextFactoryInfo == null || iFacotoryMax == nextFactoryInfo.factoryLevel)
        {
            //工場最大数にたどり着いたら
            stringLog = "没有标准";
        } else {
            // タグ指定
            stringLog = LabelUtils.LabelFormat("<color=blue>{0}</color>元／图鉴<color=red>{1}%</color>完成"
                                               , new object[] { string.Format ("{0:#,0}", nextFactoryInfo.openPrecondition_1)
                                                                , nextFactoryInfo.openPrecondition_2 });
        }

        return stringLog;
    }

    /// <summary>
    /// 納品中か
    /// </summary>
    /// <returns></returns>
    public bool IsWorkingToDelivery()
    {
        return isWorkingToDelivery;
    }

    /// <summary>
    /// 納品中に変更
    /// </summary>
    /// <param name="isDelivery"></param>
    private void SetWorkingToDelivery(bool isDelivery = false)
    {

        // ResetShiireInfoToUI acts only when isWorkingToDelivery is already true, and this method
        // sets that field only at its end. On a fresh start this call therefore changes nothing,
        // which is why OnClickYesDelivery calls it again afterwards.
        if (isDelivery)
        {
            //前回数値に納品情報を当てる
            ResetShiireInfoToUI();
            ComponentUtils.SetActiveTransform(deliveryButton.transform, false);
            ComponentUtils.SetActiveTransform(deliveryInfo, true);
        } else {
            ComponentUtils.SetActiveTransform(deliveryButton.transform, true);
            deliveryWorkingTime.text = string.Empty;

            // The random-video flag is read here before WorkingMoviePlaying below resets it to
            // false. The timer's earlier call has already cleared it by the time
            // OnClickCloseResultPopup calls this again.
            if (SingletonScriptableObject<UserOtherConst>.Instance.GetRandomMovieShow())
            {
                SingletonScriptableObject<UserWorkingStateConst>.Instance.AddTotalMoney(money);
                money *= 2;
            }
            // After a run, the label switches from run money to the saved total, and the
            // random-video button is hidden.
            moneyText.text = LabelUtils.LabelFormat("金钱：{0}元"
                                                    , new object[] { string.Format ("{0:#,0}", SingletonScriptableObject<UserWorkingStateConst>.Instance.recordModel.totalMoney) });
            ComponentUtils.SetActiveTransform(randomMovieButton.transform, false);
        }

        // Ending a run starts the director's playing cycle, and starting one stops it.
        // isWorkingToDelivery is updated next, and WorkingMoviePlaying then resets the video flags
        // and sets isMovieStatus to Playing or Waiting.
        DirectorPlaying(!isDelivery);
        isWorkingToDelivery = isDelivery;
        WorkingMoviePlaying(isDelivery);
    }

    /// <summary>
    /// SNSボタンを押すと、スクリーンショットをシェアする
    /// </summary>
    public void OnClickSNS()
    {
        SoundManager.Instance.PlayButtonSE();

        // Both coroutines are started by name and run side by side: the screenshot is shared after
        // 0.1 s, and the share start time is stored after 0.5 s.
        StartCoroutine("WaitSS");
        StartCoroutine("WaitSetShareTime");
    }

    /// <summary>
    /// スクリーンショットを保存してシェアする
    /// </summary>
    private IEnumerator WaitSS()
    {

        // スクリーンショットを手動で保存
        Application.CaptureScreenshot("image.png");
        // The short wait gives Unity time to write image.png, since CaptureScreenshot writes the
        // file at the end of the frame rather than during this call.
        yield return new WaitForSeconds(0.1f);

        SocialConnector.Share(LabelUtils.GetSNSContants(), string.Empty, imagePath);
    }

    /// <summary>
    /// シェア開始時間をセットする
    /// </summary>
    private IEnumerator WaitSetShareTime()
    {
        yield return new WaitForSeconds(0.5f);

        // The stored value is UTC ticks for three minutes after the moment of saving. InitWorking
        // and the resume path read it back through GetShareStartTime.
        DateTime nowTime = DateTime.UtcNow;
        nowTime = nowTime.AddMinutes(3);

        WorkingContext.Instance.workingService.SetShareStartTime(nowTime.Ticks);
    }

    /// <summary>
    /// The result popup's Facebook button does what the header SNS button does: capture, share,
    /// then store the share time.
    /// </summary>
    public void OnClickResultFaceBook()
    {
        SoundManager.Instance.PlayButtonSE();
        StartCoroutine("WaitSS");
        StartCoroutine("WaitSetShareTime");
    }

    /// <summary>
    /// Same three steps as the Facebook button; the two buttons differ only in placement.
    /// </summary>
    public void OnClickResultTweet()
    {
        SoundManager.Instance.PlayButtonSE();
        StartCoroutine("WaitSS");
        StartCoroutine("WaitSetShareTime");
    }

    /// <summary>
    /// This only opens the confirm dialog; the video plays from its Yes button. ResetShiireInfoToUI
    /// binds the same handler to the random-video button during a run.
    /// </summary>
    public void OnClickOpenMovieConfirm()
    {
        SoundManager.Instance.PlayButtonSE();
        ComponentUtils.SetActiveTransform(movieConfirmCanvas, true);
    }

    public void OnClickCloseMovieConfirm()
    {
        SoundManager.Instance.PlaySE("SE_No");
        ComponentUtils.SetActiveTransform(movieConfirmCanvas, false);
    }

    public void OnClickResultMovie()
    {
        // Sound is muted while the reward video plays. AD_OPENED in MovieRewardCallback restores
        // both from the saved settings.
        SoundMana.SetBgmMute(true);
        SoundMana.SetSeMute(true);
        amru.playMovieReward();
    }

    /// <summary>
    /// 納品ボタンを押すと、納品に使われる板橋、納品情報を確認する画面に移る。
    /// </summary>
    public void OnClickDelivery()
    {
        // Each opening re-reads the owned sets and the total. It then shows the list page of the
        // purchase popup with the confirm page hidden.
        SoundManager.Instance.PlayButtonSE();

        InitDeliveryList();

        ComponentUtils.SetActiveGraphicRaycaster(uiCanvas, false);
        ComponentUtils.SetActiveGraphicRaycaster(menuCanvas, false);

        ComponentUtils.SetActiveTransform(siireListOffset, true);
        ComponentUtils.SetActiveTransform(siireConfirmOffset, false);
        ComponentUtils.SetActiveTransform(siireCanvas, true);

    }

    /// <summary>
    /// 仕入を選択すると、確認画面に移る。
    /// </summary>
    public void OnClickSelectDelivery(int _shiireId)
    {
        SoundManager.Instance.PlayButtonSE();

        // The confirm page is filled from the user's set record for this id, using the same price
        // and time formats as the list row.
        ShiireSetModel _shiiresetModel = SingletonScriptableObject<UserShiireInfoConst>.Instance.GetShiireSetInfo(_shiireId);

        // 「どっち買いますか」の仕込画像
        Sprite siireComfirm_sprite = null;
        if (SingletonScriptableObject<UserWorkingStateConst>.Instance.shareUpFlg) {
            siireComfirm_sprite = Resources.Load(string.Format("Sprite/Shiire/shiire_{0}_up",_shiireId), typeof(Sprite)) as Sprite;
        } else {
            siireComfirm_sprite = Resources.Load(string.Format("Sprite/Shiire/shiire_{0}",_shiireId), typeof(Sprite)) as Sprite;
        }
        siireConfirmOffset.FindChild("Background/ContentPanel/Siire/Background/Image").GetComponent<Image>().sprite = siireComfirm_sprite;
        siireComfirm_sprite = null;
        Resources.UnloadAsset(siireComfirm_sprite);

        siireConfirmOffset.FindChild("Background/ContentPanel/Siire/Background/Content/Title").GetComponent<Text>().text 
            = _shiiresetModel.shiireInfo.shiireTitle;
        siireConfirmOffset.FindChild("Background/ContentPanel/Siire/Background/Content/Info_1").GetComponent<Text>().text 
            = LabelUtils.LabelFormat("价格：{0}元"
                                     , new object[] { string.Format ("{0:#,0}", _shiiresetModel.shiireInfo.shiirePrice) } );
        siireConfirmOffset.FindChild("Background/ContentPanel/Siire/Background/Content/Info_2").GetComponent<Text>().text 
            = LabelUtils.LabelFormat("时间：{0}"
                                     , new object[] { DateTimeUtils.CountDonwDateFormat((float)_shiiresetModel.shiireInfo.shiireWorkingTime).ToString() });

        ComponentUtils.SetActiveTransform(siireCanvas, true);
        ComponentUtils.SetActiveTransform(siireListOffset, false);
        ComponentUtils.SetActiveTransform(siireConfirmOffset, true);

        // Calling RemoveAllListeners before AddListener keeps exactly one handler on Yes, bound to
        // the id chosen last; otherwise earlier selections would start as well.
        confirmButton_Yes.onClick.RemoveAllListeners();
        confirmButton_Yes.onClick.AddListener(() => {
            OnClickYesDelivery(_shiireId);
        });
    }

    /// <summary>
    /// 確認ボタンYESを押すと、納品画面に移る。
    /// </summary>
    public void OnClickYesDelivery(int _siireId)
    {
        SoundManager.Instance.PlayButtonSE();

        // Order matters: the saved run and chirimon info are cleared, then
        // ResetShiireParameterInfo zeroes the money, sets the work time from the chosen set and
        // loads its chirimon. Only then is that time saved, so the stored remainder is the set's
        // full time.
        SingletonScriptableObject<UserWorkingStateConst>.Instance.ResetWorkingShiireInfo();
        SingletonScriptableObject<UserWorkingStateConst>.Instance.ResetWorkingChirimonInfo();
        ResetShiireParameterInfo(_siireId);

        // 納品作業の残り時間を保存
        WorkingContext.Instance.workingService.SetRemainderWorkingTime((long)_workTimeOneTime);
        ComponentUtils.SetActiveTransform(siireListOffset, false);
        ComponentUtils.SetActiveTransform(siireConfirmOffset, false);
        ComponentUtils.SetActiveTransform(siireCanvas, false);
        ComponentUtils.SetActiveGraphicRaycaster(uiCanvas, true);
        ComponentUtils.SetActiveGraphicRaycaster(menuCanvas, true);

        // The chosen set is recorded and saved, and its capture probabilities replace the old ones
        // before the run is switched on. SetWorkingToDelivery(true) calls
        // WorkingMoviePlaying(true), which sets isMovieStatus to Playing.
        SingletonScriptableObject<UserWorkingStateConst>.Instance.AddShiireSetInfo(_siireId);
        WorkingContext.Instance.workingService.SetShiireStateInfo();
        SingletonScriptableObject<UserWorkingStateConst>.Instance.ClearWorkingChirimonProbability();
        SingletonScriptableObject<UserWorkingStateConst>.Instance.ResetWorkingChirimonProbability(_siireId);

        SetWorkingToDelivery(true);
        // This second refresh is the one that fills the labels and may arm the random-video
        // button, because isWorkingToDelivery became true only at the end of SetWorkingToDelivery.
        ResetShiireInfoToUI();

        // 作業するローカル時間をセーブ
        SaveLocalTime();
        // 広告動画シェアボタン押した時間をセーブ
        SaveShiireUpTime();
    }

    /// <summary>
    /// 確認ボタンNOを押すと、仕入れリストに移る
    /// </summary>
    public void OnClickNoDelivery()
    {
        SoundManager.Instance.PlaySE("SE_No");
        ComponentUtils.SetActiveTransform(siireCanvas, true);
        ComponentUtils.SetActiveTransform(siireListOffset, true);
        ComponentUtils.SetActiveTransform(siireConfirmOffset, false);
    }

    /// <summary>
    /// 閉じるボタンを押すと、納品に使われる板橋、納品情報を確認する画面を閉じる
    /// </summary>
    public void OnClickCloseSiirePopup()
    {
        SoundManager.Instance.PlaySE("SE_No");
        ComponentUtils.SetActiveTransform(siireListOffset, false);
        ComponentUtils.SetActiveTransform(siireConfirmOffset, false);
        ComponentUtils.SetActiveTransform(siireCanvas, false);
        ComponentUtils.SetActiveGraphicRaycaster(uiCanvas, true);
        ComponentUtils.SetActiveGraphicRaycaster(menuCanvas, true);
    }

    /// <summary>
    /// 閉じるボタンを押すと、納品結果画面を閉じる
    /// </summary>
    public void OnClickCloseResultPopup()
    {
        SoundManager.Instance.PlaySE("SE_No");
        ComponentUtils.SetActiveTransform(resultCanvas, false);
        ComponentUtils.SetActiveGraphicRaycaster(uiCanvas, true);
        ComponentUtils.SetActiveGraphicRaycaster(menuCanvas, true);

        // The record is saved before the run info is cleared. Then the chirimon templates are
        // destroyed, and the stored run, captured chirimon and remaining time are reset.
        // SetWorkingToDelivery(false) finally shows the delivery button again.
        WorkingContext.Instance.workingService.SetRecordInfo();

        UnloadChirimon();

        WorkingContext.Instance.workingService.ShiireInfoClear();
        WorkingContext.Instance.workingService.ChirimonInWorkingInfoClear();
        WorkingContext.Instance.workingService.ResetRemainderWorkingTime();

        SetWorkingToDelivery(false);
        // Status returns to Waiting so that later video callbacks no longer change the result
        // popup.
        isMovieStatus = WorkingMovieType.Waiting;
        WorkingContext.Instance.advertisingNendView.ShowAdForWorkingResult();
    }

    /// <summary>
    /// 始め開始ボタン
    /// </summary>
    public void OnClickStartButton()
    {
        SoundManager.Instance.PlayButtonSE();

        // Completion flag 0 sends the player on through the start command. Otherwise, as when the
        // tutorial is reopened from the option popup, the tutorial canvas is simply closed.
        if (SingletonScriptableObject<UserOtherConst>.Instance.GetTutorialCompletion(0))
        {
            WorkingContext.Instance.workingStartCommand.GoNext();
        } else {
            ComponentUtils.SetActiveTransform(tutorialCanvas, false);
        }
    }

    /// <summary>
    /// 設定ボタン（仕組2/111）
    /// </summary>
    private void OnClickOptionButton()
    {
        SoundManager.Instance.PlayButtonSE();
        // Opening the options blocks taps on the factory and menu and redraws the BGM, SE and push
        // graphics from the stored settings.
        ComponentUtils.SetActiveTransform(optionCanvas, true);

        ComponentUtils.SetActiveGraphicRaycaster(uiCanvas, false);
        ComponentUtils.SetActiveGraphicRaycaster(menuCanvas, false);

        //ボタン状態初期化
        InitBGMButton();
        InitSEButton();
        InitPushButton();
    }

    /// <summary>
    /// 設定ポップアップを閉じる
    /// </summary>
    private void OnClickOptionClose()
    {
        SoundManager.Instance.PlaySE("SE_No");
        ComponentUtils.SetActiveTransform(optionCanvas, false);

        ComponentUtils.SetActiveGraphicRaycaster(uiCanvas, true);
        ComponentUtils.SetActiveGraphicRaycaster(menuCanvas, true);
    }

    /// <summary>
    /// ボタン状態初期化(BGM)
    /// </summary>
    private void InitBGMButton()
    {
        Boolean _soundBgm = SingletonScriptableObject<UserOtherConst>.Instance.GetSoundBgm(1);

        // The On graphic is shown when the stored BGM flag reads true, and the Off graphic
        // otherwise.
        if (_soundBgm)
        {
            ComponentUtils.SetActiveTransform(optionBGMOnTransform, true);
            ComponentUtils.SetActiveTransform(optionBGMOffTransform, false);
        } else {
            ComponentUtils.SetActiveTransform(optionBGMOnTransform, false);
            ComponentUtils.SetActiveTransform(optionBGMOffTransform, true);
        }
    }

    /// <summary>
    /// ボタン状態変更（BGM ON → OFF)
    /// </summary>
    private void ValueChangedBgmButtonOn()
    {
        // Shows the Off graphic and stores false for BGM. It neither persists through otherService
        // nor applies the mute.
        Debug.Log("BGM Off");
        ComponentUtils.SetActiveTransform(optionBGMOnTransform, false);
        ComponentUtils.SetActiveTransform(optionBGMOffTransform, true);

        SingletonScriptableObject<UserOtherConst>.Instance.SetSoundBgm(false);
    }

    /// <summary>
    /// ボタン状態変更（BGM Off → ON）
    /// </summary>
    private void ValueChangedBgmButtonOff()
    {
        Debug.Log("BGM On");
        ComponentUtils.SetActiveTransform(optionBGMOnTransform, true);
        ComponentUtils.SetActiveTransform(optionBGMOffTransform, false);

        SingletonScriptableObject<UserOtherConst>.Instance.SetSoundBgm(true);
    }

    /// <summary>
    /// ボタン状態変更（BGM）
    /// </summary>
    public void OnValueChangedBgmButton()
    {
        // Order matters: SoundOnOff writes and persists the setting, SetSoundOnOff applies the
        // stored value as a mute flag, and the confirm sound plays last so it follows the new SE
        // setting.
        SoundOnOff(SoundType.BGM);
        SetSoundOnOff(SoundType.BGM);
        SoundManager.Instance.PlaySE("SE_Yes");
    }

    /// <summary>
    /// ボタン状態初期化（SE）
    /// </summary>
    private void InitSEButton()
    {
        Boolean _soundSe = SingletonScriptableObject<UserOtherConst>.Instance.GetSoundSe(1);

        if (_soundSe)
        {
            ComponentUtils.SetActiveTransform(optionSEOnTransform, true);
            ComponentUtils.SetActiveTransform(optionSEOffTransform, false);
        } else {
            ComponentUtils.SetActiveTransform(optionSEOnTransform, false);
            ComponentUtils.SetActiveTransform(optionSEOffTransform, true);
        }
    }

    /// <summary>
    /// ボタン状態変更（SE ON → OFF）
    /// </summary>
    private void ValueChangedSeButtonOn()
    {
        // Shows the Off graphic and stores false for SE, without persisting the change or applying
        // the mute.
        Debug.Log("SE Off");
        ComponentUtils.SetActiveTransform(optionSEOnTransform, false);
        ComponentUtils.SetActiveTransform(optionSEOffTransform, true);

        SingletonScriptableObject<UserOtherConst>.Instance.SetSoundSe(false);
    }

    /// <summary>
    /// ボタン状態変更（SE Off → ON）
    /// </summary>
    private void ValueChangedSeButtonOff()
    {
        Debug.Log("SE On");
        ComponentUtils.SetActiveTransform(optionSEOnTransform, true);
        ComponentUtils.SetActiveTransform(optionSEOffTransform, false);

        SingletonScriptableObject<UserOtherConst>.Instance.SetSoundSe(true);
    }

    /// <summary>
    /// ボタン状態変更（SE）
    /// </summary>
    public void OnValueChangedSeButton()
    {
        SoundOnOff(SoundType.SE);
        SetSoundOnOff(SoundType.SE);
        SoundManager.Instance.PlaySE("SE_Yes");
    }

    /// <summary>
    /// サウンドの状態変更
    /// </summary>
    /// <param name="sType">音源の種類</param>
    private void SoundOnOff(SoundType sType)
    {
        // For each type, the Off graphic is shown when the stored flag reads true, and the On
        // graphic otherwise. Both branches write the flag and persist it through
        // otherService.UpdateUserOtherInfo; SetSoundOnOff applies the outcome afterwards.
        switch (sType)
        {
        case SoundType.BGM: //音源の種類がBGMのとき
            Boolean _soundBgm = SingletonScriptableObject<UserOtherConst>.Instance.GetSoundBgm(1);

            if (_soundBgm) {
                SingletonScriptableObject<UserOtherConst>.Instance.SetSoundBgm(true);
                ComponentUtils.SetActiveTransform(optionBGMOnTransform, false);
                ComponentUtils.SetActiveTransform(optionBGMOffTransform, true);
                WorkingContext.Instance.otherService.UpdateUserOtherInfo();
                Debug.Log("BGM Off");
            } else {
                SingletonScriptableObject<UserOtherConst>.Instance.SetSoundBgm(false);
                ComponentUtils.SetActiveTransform(optionBGMOnTransform, true);
                ComponentUtils.SetActiveTransform(optionBGMOffTransform, false);
                WorkingContext.Instance.otherService.UpdateUserOtherInfo();
                Debug.Log("BGM On");
            }
            break;

        case SoundType.SE: //音源の種類がSEのとき
            Boolean _soundSe = SingletonScriptableObject<UserOtherConst>.Instance.GetSoundSe(1);

            if (_soundSe) {
                SingletonScriptableObject<UserOtherConst>.Instance.SetSoundSe(true);
                ComponentUtils.SetActiveTransform(optionSEOnTransform, false);
                ComponentUtils.SetActiveTransform(optionSEOffTransform, true);
                WorkingContext.Instance.otherService.UpdateUserOtherInfo();
                Debug.Log("SE Off");
            } else {
                SingletonScriptableObject<UserOtherConst>.Instance.SetSoundSe(false);
                ComponentUtils.SetActiveTransform(optionSEOnTransform, true);
                ComponentUtils.SetActiveTransform(optionSEOffTransform, false);
                WorkingContext.Instance.otherService.UpdateUserOtherInfo();
                    Debug.Log("SE On");
            }
            break;
        }
    }

    /// <summary>
    /// サウンドマネージャー初期化
    /// </summary>
    private void InitSoundManager()
    {
        // Caches the SoundManager singleton once. SetSoundOnOff and OnClickResultMovie use this
        // cached reference rather than the static instance.
        if (SoundMana == null)
        {
            SoundMana = SoundManager.Instance;
        }
    }

    /// <summary>
    /// サウンド設定を適用する
    /// </summary>
    /// <param name="sType">音源の種類</param>
    private void SetSoundOnOff(SoundType sType)
    {
        // Does nothing until InitSoundManager has cached the manager. Mute is the inverse of the
        // stored flag, so a stored true means the sound plays.
        if (SoundMana)
        {
            switch (sType)
            {
            case SoundType.BGM: //音源の種類がBGMのとき
                Boolean _soundBgm = SingletonScriptableObject<UserOtherConst>.Instance.GetSoundBgm(1);
                SoundMana.SetBgmMute(!_soundBgm);
                break;
            case SoundType.SE: //音源の種類がSEのとき
                Boolean _soundSe = SingletonScriptableObject<UserOtherConst>.Instance.GetSoundSe(1);
                SoundMana.SetSeMute(!_soundSe);
                break;
            }
        }
    }

    /// <summary>
    /// チュートリアルボタン（仕組2/92）
    /// </summary>
    public void OnTutorialButton()
    {
        // Reopens the tutorial with the confirm block visible and resets the scroll through
        // ScrollRectSnap.OpenInit.
        SoundManager.Instance.PlayButtonSE();
        ComponentUtils.SetActiveTransform(tutorialCanvas, true);
        ComponentUtils.SetActiveTransform(startConform, true);
        scrollRectSnap.OpenInit();
    }

    /// <summary>
    /// ボタン状態変更（Push）
    /// </summary>
    public void OnValueChangedPushButton()
    {
        SoundManager.Instance.PlayButtonSE();
        // Turning push off cancels every local notification that SetLocalPush schedules and
        // disables server push. Turning it on only enables server push; local notifications are
        // scheduled the next time the app pauses or quits.
        if (SingletonScriptableObject<UserOtherConst>.Instance.GetPush(1)) {
            SingletonScriptableObject<UserOtherConst>.Instance.SetPush(false);
            // プッシュ通知キャンセル(アプリ外でも動く)
            CancelLocalPush();
            SetServerPush(false);
        } else {
            SingletonScriptableObject<UserOtherConst>.Instance.SetPush(true);
            // プッシュ通知を有効化
            SetServerPush(true);
        }
        // The new flag is persisted first; InitPushButton then redraws the On and Off graphics
        // from it.
        WorkingContext.Instance.otherService.UpdateUserOtherInfo();
        InitPushButton();
    }

    /// <summary>
    /// ボタン状態初期化（Push）
    /// </summary>
    public void InitPushButton()
    {
        SoundManager.Instance.PlayButtonSE();

        if (SingletonScriptableObject<UserOtherConst>.Instance.GetPush(1)) {
            ComponentUtils.SetActiveTransform(optionPushOnTransform, true);
            ComponentUtils.SetActiveTransform(optionPushOffTransform, false);
        } else {
            ComponentUtils.SetActiveTransform(optionPushOnTransform, false);
            ComponentUtils.SetActiveTransform(optionPushOffTransform, true);
        }
    }

    /// <summary>
    /// ペットが動作の管理
    /// </summary>
    public void CheckCatWorking(ChirimonerHandle _chirimonerHandle)
    {
        // Forwards the tapped chirimoner to the cat handle that InitWorking created, so this needs
        // InitWorking to have completed.
        catDirectorHandle.CatWorking(_chirimonerHandle);
    }

    /// <summary>
    /// チリモンの取得
    /// </summary>
    public void GetChirimonCountUp(int _chirimonId)
    {
        // Adds this id's amount and score factors from the master data, each multiplied by a
        // custom factor of 1.0. A chirimon with score 10 and amount 1 adds 10 to the money and 1
        // to the count, then the label is refreshed.
        double _chirimonScore = SingletonScriptableObject<Mst_ChirimonConst>.Instance.GetChirimonScoreFactor(_chirimonId);
        double _chirimonAmount = SingletonScriptableObject<Mst_ChirimonConst>.Instance.GetChirimonAmountCountupFactor(_chirimonId);

        gettingChirimonCount += _chirimonAmount * customChirimonAmountCountupFactor;
        money += _chirimonScore * customChirimonScoreFactor;

        NotifyChirimonAmountToUI();
    }

    /// <summary>
    /// チリモンの取得（ユーザー共通のチリモンREDシートを更新する。）
    /// </summary>
    public void UpdateChirimonCountUp(int _chirimonId)
    {
        double _chirimonScore = SingletonScriptableObject<Mst_ChirimonConst>.Instance.GetChirimonScoreFactor(_chirimonId);
        double _chirimonAmount = SingletonScriptableObject<Mst_ChirimonConst>.Instance.GetChirimonAmountCountupFactor(_chirimonId);

        // The scaled amount is stored per id through the service, and the record is saved to the
        // service on every capture.
        WorkingContext.Instance.workingService.UpdateChirimonInfo(_chirimonId, _chirimonAmount * customChirimonAmountCountupFactor);
        // Each capture also adds to the saved total and to the saved run money right away and
        // persists the record, so a crash keeps earnings made before it; money itself only grows
        // when the copy reaches the score.
        SingletonScriptableObject<UserWorkingStateConst>.Instance.AddTotalMoney(_chirimonScore * customChirimonScoreFactor);
        SingletonScriptableObject<UserWorkingStateConst>.Instance.SetInThisGameMoney(money + _chirimonScore * customChirimonScoreFactor);
        WorkingContext.Instance.workingService.SetRecordInfo();
    }

    /// <summary>
    /// チリモン取得情報をUIにNotifyする。
    /// </summary>
    public void NotifyChirimonAmountToUI()
    {
        moneyText.text = LabelUtils.LabelFormat("金钱：{0}元"
                                                , new object[] { string.Format ("{0:#,0}", money) });
    }

    /// <summary>
    /// 仕入情報をUIにNotifyする。
    /// </summary>
    private void ResetShiireInfoToUI()
    {
        // Does nothing outside a run. During a run it refreshes the money and remaining-time
        // labels and, unless a random video was already watched this run, rolls once for the
        // random-video button.
        if (isWorkingToDelivery)
        {
            moneyText.text = LabelUtils.LabelFormat("金钱：{0}元"
                                                    , new object[] { string.Format ("{0:#,0}", money) });
            deliveryWorkingTime.text = LabelUtils.LabelFormat("剩余：{0}"
                                                              , new object[] { DateTimeUtils.CountDonwDateFormat(_workTimeOneTime).ToString() });

            if (!SingletonScriptableObject<UserOtherConst>.Instance.GetRandomMovieShow())
            {
                // Random.Range(0, 3) returns 0, 1 or 2, and 3 - 2 == 1, so the button is armed one
                // time in three. Arming rebinds its listener and prepares the video;
                // MovieRewardCallback shows the button on AD_FINISHED while the status is Playing.
                int randomMovieAppear = UnityEngine.Random.Range(0, 3);
                if (3 - randomMovieAppear == 1)
                {
                    randomMovieButton.transform.GetComponent<Button>().onClick.RemoveAllListeners();
                    randomMovieButton.transform.GetComponent<Button>().onClick.AddListener(OnClickOpenMovieConfirm);
                    amru.initializeMovieReward();
                    amru.setMovieRewardSrcObject(gameObject);
                }
            }
        }
    }

    /// <summary>
    /// 仕入情報を初期化する。
    /// </summary>
    private void ResetShiireParameterInfo(int _shiireId)
    {

        // Zeroes the run totals and sets both the full and the running work time from the set, so
        // a 600-second set gives 600 for each. It also resets the spawn and tap timers to 1 and
        // loads the set's chirimon; resuming callers overwrite the zeros afterwards.
        ShiireSetModel shiireSetInfo = SingletonScriptableObject<UserShiireInfoConst>.Instance.GetShiireSetInfo(_shiireId);
        //納品金額を初期化
        gettingChirimonCount = 0;
        money = 0;
        //仕事時間 
        workTimeOneTime = (float)shiireSetInfo.shiireInfo.shiireWorkingTime;
        _workTimeOneTime = workTimeOneTime;
        //チリモナーの出現時間を初期化
        chirimonAppearanceSpeed = 1;
        _chirimonAppearanceSpeed = chirimonAppearanceSpeed;
        //タップ可能時間を初期化
        chirimonCanTapSpeed = 1;
        _chirimonCanTapSpeed = chirimonCanTapSpeed;

        LoadChirimon(shiireSetInfo);

    }

    /// <summary>
    /// アプリ停止、再開
    /// </summary>
    /// <param name="pauseStatus"></param>
    protected override void OnApplicationPause(bool pauseStatus)
    {
        base.OnApplicationPause(pauseStatus);

        // Pausing saves the time and schedules notifications. Resuming re-reads the saved stamp
        // and share data, credits the time away through ShiireWorkingToResume, then saves a fresh
        // stamp so the same interval is not credited twice.
        if (pauseStatus) {
            SaveLocalTime();
            SetLocalPush();
        } else {
            Debug.Log("applicationDidBecomeActive or onResume");
            // Portrait is forced again on resume, as OnApplicationFocus also does when focus
            // returns.
            Screen.orientation = ScreenOrientation.Portrait;
            AdvertisingImobileView.ShowTextPopupStart();

            WorkingContext.Instance.workingService.GetWorkingPauseTime();
            appPauseTime = SingletonScriptableObject<UserWorkingStateConst>.Instance.workingPauseTime;

            WorkingContext.Instance.workingService.GetShareStartTime();
            WorkingContext.Instance.workingService.GetWorkingShareFlg();
            ShiireWorkingToResume();
            // 作業するローカル時間をセーブ
            SaveLocalTime();
        }
    }

    /// <summary>
    /// アプリケーション終了
    /// </summary>
    protected override void OnApplicationQuit()
    {
        // Quitting saves the same stamp and schedules the same notifications as pausing, so the
        // next launch can credit the time away.
        base.OnApplicationQuit();
        SaveLocalTime();
        SetLocalPush();
    }

    /// <summary>
    /// 作業するローカル時間をセーブ
    /// </summary>
    private void SaveLocalTime()
    {
        // Stored as UTC ticks of 100 ns each; ShiireWorkingToResume divides by 10,000,000 to get
        // whole seconds.
        appPauseTime = DateTime.UtcNow.Ticks;
        WorkingContext.Instance.workingService.SetWorkingPauseTime(appPauseTime);
    }

    /// <summary>
    /// 広告動画シェアボタン押した時間をセーブ
    /// </summary>
    private void SaveShiireUpTime()
    {
        // Saves the current shareUpFlg through the service as the run's share flag at the moment
        // the run starts.
        Boolean _shareUpFlg = false;
        if (SingletonScriptableObject<UserWorkingStateConst>.Instance.shareUpFlg) {
            _shareUpFlg = true;
        }
        WorkingContext.Instance.workingService.SetWorkingShareUpFlg(_shareUpFlg);
    }

    /// <summary>
    /// フォーカス復帰時に画面を縦向きにする
    /// </summary>
    public void OnApplicationFocus(bool focusStatus)
    {
        if (focusStatus) {
            Screen.orientation = ScreenOrientation.Portrait;
        }
    }

    /// <summary>
    /// 復帰する
    /// </summary>
    private void ShiireWorkingToResume()
    {

        // A stamp of zero or less means nothing was saved, so there is no time away to credit.
        if (appPauseTime <= 0L)
        {
            return;
        }

        // Dividing 100-ns ticks by 10,000,000 gives whole seconds away. The credit is capped at
        // the remaining work time, so time beyond the end of the run pays nothing.
        long pauseTime = (DateTime.UtcNow.Ticks - appPauseTime) / 10000000;
        long maxPauseTime = 0;
        if ((long)_workTimeOneTime >= pauseTime)
        {
            maxPauseTime = pauseTime;
        } else {
            maxPauseTime = (long)_workTimeOneTime;
        }
        // Each credited second pays 0.2 × 0.3 = 0.06, rounded up, so 45 s gives 2.7 and then 3.
        // The amount goes into the run money, the saved total and the saved run money, and then
        // the record is persisted.
        double _money = Mathf.CeilToInt((maxPauseTime * 0.2f) * 0.3f);
        money += _money;

        ResetShiireInfoToUI();
        SingletonScriptableObject<UserWorkingStateConst>.Instance.AddTotalMoney(_money);
        SingletonScriptableObject<UserWorkingStateConst>.Instance.SetInThisGameMoney(money);
        WorkingContext.Instance.workingService.SetRecordInfo();

        // Remaining time drops by the full time away, clamped between 0 and the set's full time.
        // For example, 30 s left after 100 s away becomes 0, so the next tick ends the run and
        // opens the result.
        _workTimeOneTime = Mathf.Clamp(_workTimeOneTime - pauseTime, 0, workTimeOneTime);

        //LocalPushの初期化
        CancelLocalPush();
    }

    /// <summary>
    /// ゲームオープンするときに装備をDecorationする。
    /// </summary>
    private void OpenDecoration()
    {

        //訪れた工場数
        int iShiireLenth = SingletonScriptableObject<UserShiireInfoConst>.Instance.myShiireSetList.shiireSetList.Count;

        // One decoration is turned on for each set in the user's list, in list order, so three
        // sets show levels 1 to 3. equipmentList holds nine entries, which bounds the number of
        // sets this loop can handle.
        for (int i = 0; i < iShiireLenth; i++)
        {
            ComponentUtils.SetActiveTransform(equipmentList[i], true);

        }
    }

    /// <summary>
    /// ランダム動画フラッシュ初期化
    /// </summary>
    public void WorkingMoviePlaying(Boolean _isPlaying = false)
    {
        // Both branches set the random-video button view flag and clear the watched flag. The
        // result-video flags are reset the same way on every call, and everything is persisted
        // through a new OtherService.
        OtherService _otherService = new OtherService();
        // 動画表示開始
        if (_isPlaying)
        {
            //納品中動画ボタンオープン
            SingletonScriptableObject<UserOtherConst>.Instance.SetRandomMovieButtonView(true);
            SingletonScriptableObject<UserOtherConst>.Instance.SetRandomMovieShow(false);
            isMovieStatus = WorkingMovieType.Playing;
        } else {
            SingletonScriptableObject<UserOtherConst>.Instance.SetRandomMovieButtonView(false);
            SingletonScriptableObject<UserOtherConst>.Instance.SetRandomMovieShow(false);
            isMovieStatus = WorkingMovieType.Waiting;
        }

        // Every call resets the result-video watched flag, so each run's result can pay the video
        // reward once through AD_OPENED.
        SingletonScriptableObject<UserOtherConst>.Instance.SetResultMovieButtonView(true);
        SingletonScriptableObject<UserOtherConst>.Instance.SetResultMovieShow(false);
        _otherService.UpdateUserOtherInfo();
    }

    /// <summary>
    /// 動画Callback
    /// </summary>
    /// <param name="vars">Vars.</param>
    private void MovieRewardCallback(ArrayList vars)
    {
        // vars carries the status code at index 0, then a message and a placement id. The code is
        // cast to ADF_MovieStatus and handled according to isMovieStatus.
        int type = (int)vars [0];
        string message = vars [1].ToString();
        string placementID = vars [2].ToString();

        AdfurikunMovieRewardUtility.ADF_MovieStatus status =
            (AdfurikunMovieRewardUtility.ADF_MovieStatus)type;

        switch (status)
        {
        // While a run is in progress the random button is hidden; on the result popup the text is
        // shown and the play button is hidden.
        case AdfurikunMovieRewardUtility.ADF_MovieStatus.AD_AVAILABLE:
            if (isMovieStatus == WorkingMovieType.Playing) {
                ComponentUtils.SetActiveTransform(randomMovieButton.transform, false);
            } else if (isMovieStatus == WorkingMovieType.Result) {
                ComponentUtils.SetActiveTransform(resultMoviePlayTextTransform, true);
                ComponentUtils.SetActiveTransform(resultMoviePlayTransform, false);
            }
            break;

        // During a run, AD_FINISHED shows the random button. On the result popup, the play button
        // replaces the text only while the result video has not yet been watched.
        case AdfurikunMovieRewardUtility.ADF_MovieStatus.AD_FINISHED:
            if (isMovieStatus == WorkingMovieType.Playing) {
                ComponentUtils.SetActiveTransform(randomMovieButton.transform, true);
            } else if (isMovieStatus == WorkingMovieType.Result && !SingletonScriptableObject<UserOtherConst>.Instance.GetResultMovieShow()) {
                ComponentUtils.SetActiveTransform(resultMoviePlayTextTransform, false);
                ComponentUtils.SetActiveTransform(resultMoviePlayTransform, true);
            }
            break;

        // On a successful prepare, initialization runs again and this object is registered again
        // as the callback source.
        case AdfurikunMovieRewardUtility.ADF_MovieStatus.AD_PREPARE_SUCCESS:
            amru.initializeMovieReward();
            amru.setMovieRewardSrcObject(gameObject);
            break;

        case AdfurikunMovieRewardUtility.ADF_MovieStatus.AD_CACHED:
            ComponentUtils.SetActiveTransform(movieConfirmCanvas, false);
            break;

        // AD_OPENED restores mute from the stored settings and closes the confirm dialog. During a
        // run it records the watched video, which SetWorkingToDelivery(false) later turns into the
        // end-of-run bonus. On the result popup it adds the run money to the total again and
        // doubles the shown money straight away.
        case AdfurikunMovieRewardUtility.ADF_MovieStatus.AD_OPENED:
            SetSoundOnOff(SoundType.BGM);
            SetSoundOnOff(SoundType.SE);
            ComponentUtils.SetActiveTransform(movieConfirmCanvas, false);
            if (isMovieStatus == WorkingMovieType.Playing) {
                SingletonScriptableObject<UserOtherConst>.Instance.SetRandomMovieShow(true);
                OtherService _otherService = new OtherService();
                _otherService.UpdateUserOtherInfo();
                ComponentUtils.SetActiveTransform(randomMovieButton.transform, false);
            } else if (isMovieStatus == WorkingMovieType.Result) {
                SingletonScriptableObject<UserOtherConst>.Instance.SetResultMovieShow(true);
                OtherService _otherService = new OtherService();
                _otherService.UpdateUserOtherInfo();
                SingletonScriptableObject<UserWorkingStateConst>.Instance.AddTotalMoney(money);
                money *= 2;
                totalMoney.text = LabelUtils.LabelFormat("出货价格：{0}元"
                                                         , new object[] { string.Format ("{0:#,0}", money) });
                moneyText.text = LabelUtils.LabelFormat("金钱：{0}元"
                                                        , new object[] { string.Format ("{0:#,0}", SingletonScriptableObject<UserWorkingStateConst>.Instance.recordModel.totalMoney) });
                ComponentUtils.SetActiveTransform(resultMoviePlayTransform, false);
            }
            break;

        // On an open error the confirm dialog closes, and the button that belongs to the current
        // status is hidden.
        case AdfurikunMovieRewardUtility.ADF_MovieStatus.AD_OPEN_ERROR:
            ComponentUtils.SetActiveTransform(movieConfirmCanvas, false);
            if (isMovieStatus == WorkingMovieType.Playing) {
                ComponentUtils.SetActiveTransform(randomMovieButton.transform, false);
            } else if (isMovieStatus == WorkingMovieType.Result) {
                ComponentUtils.SetActiveTransform(resultMoviePlayTransform, false);
            }
            break;

        }
    }

    /// <summary>
    /// ローカルPUSHをセットする(アプリが介護中の時)
    /// </summary>
    private void SetLocalPush()
    {
        // Scheduling happens only when push is on. The base time is now plus any remaining work
        // time, so the run-end notice fires when the run would finish. The idle reminders count
        // from that base: 1, 2, 3, 5 and 10 days.
        if (SingletonScriptableObject<UserOtherConst>.Instance.GetPush(1))
        {
            // FelloPush is found by object name, and the null checks below test for its component
            // before each scheduling call.
            FelloPush FP = GameObject.Find("FelloPush").GetComponent<FelloPush>();
            DateTime timeNowAddMinute = System.DateTime.UtcNow;

            // 仕入れ作業ローカルPush
            if (_workTimeOneTime > 0)
            {
                timeNowAddMinute = timeNowAddMinute.AddSeconds(_workTimeOneTime);
                if (FP != null)
                {
                    FP.ScheduleLocalNotification(LabelConst.WorkingEndPushString, timeNowAddMinute, LabelConst.WorkingEndPushLabel);
                }
            }

            // 放置プレイ通知
            DateTime timeNoPlayAddDay_1 = timeNowAddMinute.AddDays(1);
            if (FP != null) {
                FP.ScheduleLocalNotification(LabelConst.NoPlayPushString_1, timeNoPlayAddDay_1, LabelConst.NoPlayPushLabel_1);
            }

            DateTime timeNoPlayAddDay_2 = timeNowAddMinute.AddDays(2);
            if (FP != null) {
                FP.ScheduleLocalNotification(LabelConst.NoPlayPushString_2, timeNoPlayAddDay_2, LabelConst.NoPlayPushLabel_2);
            }

            DateTime timeNoPlayAddDay_3 = timeNowAddMinute.AddDays(3);
            if (FP != null) {
                FP.ScheduleLocalNotification(LabelConst.NoPlayPushString_3, timeNoPlayAddDay_3, LabelConst.NoPlayPushLabel_3);
            }

            DateTime timeNoPlayAddDay_5 = timeNowAddMinute.AddDays(5);
            if (FP != null) {
                FP.ScheduleLocalNotification(LabelConst.NoPlayPushString_4, timeNoPlayAddDay_5, LabelConst.NoPlayPushLabel_4);
            }

            DateTime timeNoPlayAddDay_10 = timeNowAddMinute.AddDays(10);
            if (FP != null) {
                FP.ScheduleLocalNotification(LabelConst.NoPlayPushString_5, timeNoPlayAddDay_10, LabelConst.NoPlayPushLabel_5);
            }

            // The weekly reminders chain off the previous date: 17, 24, 31 and so on, up to 94
            // days after the base time, twelve in all.
            DateTime wTimeNoPlayAddDay_1 = timeNoPlayAddDay_10.AddDays(7);
            if (FP != null) {
                FP.ScheduleLocalNotification("小猫饿着肚子在等着你。这是多么聪明的小技俩啊。", wTimeNoPlayAddDay_1, LabelConst.NoPlayPushLabel_Week_1);
            }

            DateTime wTimeNoPlayAddDay_2 = wTimeNoPlayAddDay_1.AddDays(7);
            if (FP != null) {
                FP.ScheduleLocalNotification("小猫饿着肚子在等着你。这是多么聪明的小技俩啊。", wTimeNoPlayAddDay_2, LabelConst.NoPlayPushLabel_Week_2);
            }

            DateTime wTimeNoPlayAddDay_3 = wTimeNoPlayAddDay_2.AddDays(7);
            if (FP != null) {
                FP.ScheduleLocalNotification("小猫饿着肚子在等着你。这是多么聪明的小技俩啊。", wTimeNoPlayAddDay_3, LabelConst.NoPlayPushLabel_Week_3);
            }

            DateTime wTimeNoPlayAddDay_4 = wTimeNoPlayAddDay_3.AddDays(7);
            if (FP != null) {
                FP.ScheduleLocalNotification("小猫饿着肚子在等着你。这是多么聪明的小技俩啊。", wTimeNoPlayAddDay_4, LabelConst.NoPlayPushLabel_Week_4);
            }

            DateTime wTimeNoPlayAddDay_5 = wTimeNoPlayAddDay_4.AddDays(7);
            if (FP != null) {
                FP.ScheduleLocalNotification("小猫饿着肚子在等着你。这是多么聪明的小技俩啊。", wTimeNoPlayAddDay_5, LabelConst.NoPlayPushLabel_Week_5);
            }

            DateTime wTimeNoPlayAddDay_6 = wTimeNoPlayAddDay_5.AddDays(7);
            if (FP != null) {
                FP.ScheduleLocalNotification("小猫饿着肚子在等着你。这是多么聪明的小技俩啊。", wTimeNoPlayAddDay_6, LabelConst.NoPlayPushLabel_Week_6);
            }

            DateTime wTimeNoPlayAddDay_7 = wTimeNoPlayAddDay_6.AddDays(7);
            if (FP != null) {
                FP.ScheduleLocalNotification("小猫饿着肚子在等着你。这是多么聪明的小技俩啊。", wTimeNoPlayAddDay_7, LabelConst.NoPlayPushLabel_Week_7);
            }

            DateTime wTimeNoPlayAddDay_8 = wTimeNoPlayAddDay_7.AddDays(7);
            if (FP != null) {
                FP.ScheduleLocalNotification("小猫饿着肚子在等着你。这是多么聪明的小技俩啊。", wTimeNoPlayAddDay_8, LabelConst.NoPlayPushLabel_Week_8);
            }

            DateTime wTimeNoPlayAddDay_9 = wTimeNoPlayAddDay_8.AddDays(7);
            if (FP != null) {
                FP.ScheduleLocalNotification("小猫饿着肚子在等着你。这是多么聪明的小技俩啊。", wTimeNoPlayAddDay_9, LabelConst.NoPlayPushLabel_Week_9);
            }

            DateTime wTimeNoPlayAddDay_10 = wTimeNoPlayAddDay_9.AddDays(7);
            if (FP != null) {
                FP.ScheduleLocalNotification("小猫饿着肚子在等着你。这是多么聪明的小技俩啊。", wTimeNoPlayAddDay_10, LabelConst.NoPlayPushLabel_Week_10);
            }

            DateTime wTimeNoPlayAddDay_11 = wTimeNoPlayAddDay_10.AddDays(7);
            if (FP != null) {
                FP.ScheduleLocalNotification("小猫饿着肚子在等着你。这是多么聪明的小技俩啊。", wTimeNoPlayAddDay_11, LabelConst.NoPlayPushLabel_Week_11);
            }

            DateTime wTimeNoPlayAddDay_12 = wTimeNoPlayAddDay_11.AddDays(7);
            if (FP != null) {
                FP.ScheduleLocalNotification("小猫饿着肚子在等着你。这是多么聪明的小技俩啊。", wTimeNoPlayAddDay_12, LabelConst.NoPlayPushLabel_Week_12);
            }
        }
    }

    /// <summary>
    /// ローカルPUSHを倒く(アプリが起動の時)
    /// </summary>
    private void CancelLocalPush()
    {
        // Cancels all eighteen labels that SetLocalPush can schedule: the run-end notice, five
        // idle reminders and twelve weekly ones. It is called on resume and when push is turned
        // off.
        FelloPush FP = GameObject.Find("FelloPush").GetComponent<FelloPush>();

        if (FP != null)
        {
            FP.CancelLocalNotification(LabelConst.WorkingEndPushLabel);

            //放置プレイ通知
            FP.CancelLocalNotification(LabelConst.NoPlayPushLabel_1);
            FP.CancelLocalNotification(LabelConst.NoPlayPushLabel_2);
            FP.CancelLocalNotification(LabelConst.NoPlayPushLabel_3);
            FP.CancelLocalNotification(LabelConst.NoPlayPushLabel_4);
            FP.CancelLocalNotification(LabelConst.NoPlayPushLabel_5);

            //メッセージ指示
            FP.CancelLocalNotification(LabelConst.NoPlayPushLabel_Week_1);
            FP.CancelLocalNotification(LabelConst.NoPlayPushLabel_Week_2);
            FP.CancelLocalNotification(LabelConst.NoPlayPushLabel_Week_3);
            FP.CancelLocalNotification(LabelConst.NoPlayPushLabel_Week_4);
            FP.CancelLocalNotification(LabelConst.NoPlayPushLabel_Week_5);
            FP.CancelLocalNotification(LabelConst.NoPlayPushLabel_Week_6);
            FP.CancelLocalNotification(LabelConst.NoPlayPushLabel_Week_7);
            FP.CancelLocalNotification(LabelConst.NoPlayPushLabel_Week_8);
            FP.CancelLocalNotification(LabelConst.NoPlayPushLabel_Week_9);
            FP.CancelLocalNotification(LabelConst.NoPlayPushLabel_Week_10);
            FP.CancelLocalNotification(LabelConst.NoPlayPushLabel_Week_11);
            FP.CancelLocalNotification(LabelConst.NoPlayPushLabel_Week_12);
        }
    }

    /// <summary>
    /// プッシュを送信するために、通知の有効化・無効化
    /// </summary>
    private void SetServerPush(Boolean _pushFlg)
    {
        // Turns the plugin's notification setting on or off; OnValueChangedPushButton calls it for
        // both directions of the toggle.
        FelloPush FP = GameObject.Find("FelloPush").GetComponent<FelloPush>();
        if (FP != null)
        {
            FP.SetNotificationsEnabled(_pushFlg);
            Debug.Log("SetServerPush");
        }
    }

}
