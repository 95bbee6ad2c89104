/*
 * Sets up a hidden debug panel and loads saved progress into the shared user singletons. On Start,
 * Init resolves any UI references not assigned in the Inspector, wires the buttons and hides the
 * panel, and then FileCheck reads the collection book, record and factory JSON from Easy Save.
 * While the panel is open, one button adds money and another fills the collection book up to the
 * next factory level's unlock percentage, saving and reloading it. Closing the panel writes the
 * book and record back to storage.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// DebugTools
/// </summary>
public class DebugTools : MonoBehaviour {

	///** debugCanvas **/
    [SerializeField]
	private Transform debugCanvas;
	///** debugButton **/
    [SerializeField]
    private Button debugButton;
	///** menuOffset **/
	[SerializeField]
	private Transform menuOffset;
	///** closeButton **/
	[SerializeField]
	private Button closeButton;
	///** moneyTransform **/
	[SerializeField]
	private Transform moneyTransform;
	///** moneyButton **/
	[SerializeField]
	private Button moneyButton;
	///** nowMoneyInfo **/
	[SerializeField]
	private Text nowMoneyInfo;
		///** illustratedBookTransform **/
	[SerializeField]
	private Transform illustratedBookTransform;
	///** illustratedBookButton **/
	[SerializeField]
	private Button illustratedBookButton;
	///** fixTextTransform **/
    [SerializeField]
    private Transform fixTextTransform;

    private void Start()
    {
        Init();

        FileCheck();
    }

	/// <summary>
	/// Init this instance.
	/// </summary>
	public void Init()
	{
		// Each reference is looked up only when the Inspector left it empty, and the lookups
		// chain: debugCanvas must resolve before debugButton and menuOffset, and menuOffset before
		// the money and book transforms. If a path is missing, FindChild returns null and the
		// following GetComponent call throws a NullReferenceException.
		if (debugCanvas == null)
		{
			debugCanvas = transform.root.FindChild("DebugCanvas").GetComponent<Transform>();
		}
		if (debugButton == null)
		{
			debugButton = debugCanvas.FindChild("Button").GetComponent<Button>();
		}
		if (menuOffset == null)
		{
			menuOffset = debugCanvas.FindChild("Offset").GetComponent<Transform>();
		}
		if (closeButton == null)
		{
			closeButton = menuOffset.FindChild("CloseButton").GetComponent<Button>();
		}
		if (moneyTransform == null)
		{
			moneyTransform = menuOffset.FindChild("Background/List/ContentPanel/Money").GetComponent<Transform>();
		}
		if (moneyButton == null)
		{
			moneyButton = moneyTransform.FindChild("Background/Button").GetComponent<Button>();
		}
		if (nowMoneyInfo == null)
		{
			nowMoneyInfo = moneyTransform.FindChild("Background/MoneyText").GetComponent<Text>();
		}
		if (illustratedBookTransform == null)
		{
			illustratedBookTransform = menuOffset.FindChild("Background/List/ContentPanel/IllustratedBook").GetComponent<Transform>();
		}
		if (illustratedBookButton == null) 
		{
			illustratedBookButton = illustratedBookTransform.FindChild("Background/Button").GetComponent<Button>();
		}
		if (fixTextTransform == null) 
		{
			fixTextTransform = illustratedBookTransform.FindChild("Background/FixText").GetComponent<Transform>();
		}

        //リスナーの初期化
		debugButton.onClick.RemoveAllListeners();
		// Listeners are cleared before each AddListener, so calling Init again still leaves one
		// handler per button. Without this, one tap on the money button would add the money twice.
		debugButton.onClick.AddListener(OnClickDebugButton);
		closeButton.onClick.RemoveAllListeners();
		closeButton.onClick.AddListener(OnClickCloseButton);
		moneyButton.onClick.RemoveAllListeners();
		moneyButton.onClick.AddListener(OnClickUpTotalMoney);
		illustratedBookButton.onClick.RemoveAllListeners();
		illustratedBookButton.onClick.AddListener(OnClickOpenIllustratedHandbook);

        //初期化
        ComponentUtils.SetActiveTransform(menuOffset, false);

        // The confirmation text starts hidden and is shown only after
        // OnClickOpenIllustratedHandbook has filled the book.
        ComponentUtils.SetActiveTransform(fixTextTransform, false);
	}

    /// <summary>
    /// FileCheck.
    /// </summary>
    public void FileCheck()
    {
        // Each loader either replaces its singleton model with the saved JSON or clears it when
        // nothing is saved. The true or false results are ignored here.
        GetIllustratedBookInfo();
        GetRecordInfo();
        GetMyFactoryInfo();
    }

	/// <summary>
	/// Raises the click debug button event.
	/// </summary>
	public void OnClickDebugButton()
	{
		// The money text is read again each time the panel opens, so a total that changed while
		// the panel was closed is shown correctly.
		nowMoneyInfo.text = UserWorkingStateConst.Instance.recordModel.totalMoney.ToString();
		ComponentUtils.SetActiveTransform(menuOffset, true);
	}

	/// <summary>
	/// Raises the click close button event.
	/// </summary>
	public void OnClickCloseButton()
	{
		// Closing saves the book and the record. The factory list is loaded by FileCheck but never
		// saved by this class.
		SetIllustratedBookInfo ();
		SetRecordInfo();
        ComponentUtils.SetActiveTransform(menuOffset, false);

        // Hiding the confirmation here keeps it from still showing the next time the panel opens.
        ComponentUtils.SetActiveTransform(fixTextTransform, false);
	}
    
	/// <summary>
	/// Gets the illustrated book info.
	/// </summary>
	/// <returns><c>true</c>, if illustrated book info was gotten, <c>false</c> otherwise.</returns>
    public bool GetIllustratedBookInfo()
    {
        // When no data is saved, the existing list is cleared instead of kept, and the method
        // returns false. On success, the whole model object is replaced, so any code that kept a
        // reference to the old model still sees the old data.
        string jsonStr = EasySaveUtils.LoadData(EasySaveUtils.IllustrateHandbookInfo_Json);
        if (string.IsNullOrEmpty (jsonStr)) 
        {
            UserIllustratedBookConst.Instance.illustratedBookModel.illustratedBookList.Clear ();
            return false;
        }
        UserIllustratedBookConst.Instance.illustratedBookModel = LitJson.JsonMapper.ToObject<ChirimonIllustratedBookModel> (jsonStr);

        return true;
    }

	/// <summary>
	/// Gets the record info.
	/// </summary>
	/// <returns><c>true</c>, if record info was gotten, <c>false</c> otherwise.</returns>
    public bool GetRecordInfo() 
	{
        string jsonStr = EasySaveUtils.LoadData(EasySaveUtils.RecordInfo_Json);

		if (string.IsNullOrEmpty (jsonStr))
        {
			// With no saved record, Reset is called on the existing model instead of replacing it.
			UserWorkingStateConst.Instance.recordModel.Reset();

            return false;
        }
        UserWorkingStateConst.Instance.recordModel = LitJson.JsonMapper.ToObject<RecordModel> (jsonStr);

        return true;
    }

	/// <summary>
	/// Gets my factory info.
	/// </summary>
	/// <returns><c>true</c>, if my factory info was gotten, <c>false</c> otherwise.</returns>
    public bool GetMyFactoryInfo()
    {
        string jsonStr = EasySaveUtils.LoadData(EasySaveUtils.FactoryInfo_Json);
        if (string.IsNullOrEmpty (jsonStr)) 
		{
			// When no factory data is saved, the list is cleared, just as the book list is.
			UserFactoryConst.Instance.myFactoryList.myFactoryList.Clear ();

            return false;
        }
        UserFactoryConst.Instance.myFactoryList = LitJson.JsonMapper.ToObject<MyFactoryModel>(jsonStr);

        return true;
    }

	/// <summary>
	/// Gets the next level factory info.
	/// </summary>
	/// <returns>The next level factory info.</returns>
	public FactoryModel GetNextLevelFactoryInfo()
	{
		// The cap is tested against openedEquipmentLevel, but the model is looked up by
		// nextOpenEquipmentLevel. At or above the maximum level, the result is null and the book
		// fill does nothing.
		int maxLevel = Mst_FactoryConst.Instance.GetMaxFactoryLebel();
		if (UserWorkingStateConst.Instance.recordModel.openedEquipmentLevel >= maxLevel)
		{
			return null;
		}

		FactoryModel nextLevelModel = Mst_FactoryConst.Instance.GetFactoryModelByLebel(UserWorkingStateConst.Instance.recordModel.nextOpenEquipmentLevel);

		return nextLevelModel;
	}

    /// <summary>
    /// Sets the illustrated book info.
    /// </summary>
    public void SetIllustratedBookInfo()
    {
		// An empty book is never written, so an empty in-memory list cannot overwrite a book that
		// is already saved.
		if (UserIllustratedBookConst.Instance.illustratedBookModel.illustratedBookList.Count == 0)
		{
			return;
		}
		string jsonStr = LitJson.JsonMapper.ToJson(UserIllustratedBookConst.Instance.illustratedBookModel);
        EasySaveUtils.SaveData(jsonStr, EasySaveUtils.IllustrateHandbookInfo_Json);
    }

	/// <summary>
	/// Sets the record info.
	/// </summary>
    public void SetRecordInfo( )
    {
		// The record is always saved, even when its values are the ones set by Reset.
		string jsonStr = LitJson.JsonMapper.ToJson(UserWorkingStateConst.Instance.recordModel);
        EasySaveUtils.SaveData(jsonStr, EasySaveUtils.RecordInfo_Json);
    }

	/// <summary>
	/// Raises the click up total money event.
	/// </summary>
	public void OnClickUpTotalMoney()
	{
		// AddTotalMoney changes the record. The text then reads the total back from the record and
		// does not add to the old text.
		UserWorkingStateConst.Instance.AddTotalMoney (100000);
		nowMoneyInfo.text = UserWorkingStateConst.Instance.recordModel.totalMoney.ToString ();
	}

	/// <summary>
	/// Raises the click open illustrated handbook event.
	/// </summary>
	public void OnClickOpenIllustratedHandbook()
	{
		// Example: with 50 master entries and openPrecondition_2 = 30, the fill uses CeilToInt(30 *
		// 50 / 100) = 15 entries, the first 15 in master order. At factory level 10 the percentage is
		// forced to 100, so all 50 are used. A percentage of 0 skips everything, and the
		// confirmation stays hidden.
		int allCnt = Mst_ChirimonConst.Instance.masterChirimonList.Count;

		FactoryModel nextLevelFactoryModel = GetNextLevelFactoryInfo();
		if (nextLevelFactoryModel == null)
		{
			return;
		}
		int nextPreConditionPer = nextLevelFactoryModel.openPrecondition_2;
		if (nextLevelFactoryModel.factoryLevel == 10)
		{
			nextPreConditionPer = 100;
		}

		if (nextPreConditionPer != 0)
		{
			ComponentUtils.SetActiveTransform(fixTextTransform, false);
			int nextPreCondition = Mathf.CeilToInt(nextPreConditionPer * allCnt / 100f);

			// The new list replaces the existing one entirely, so earlier entries and their
			// amounts are lost. Each entry gets an amount of 1.
			ChirimonIllustratedBookModel filledBook = new ChirimonIllustratedBookModel();
			for (int i = 0; i < nextPreCondition; i++)
			{
				ChirimonIllustratedBookInfo illustratedBook = new ChirimonIllustratedBookInfo();
				illustratedBook.chirimonId = Mst_ChirimonConst.Instance.masterChirimonList[i].chirimonId;
				illustratedBook.chirimonAmount = 1;
				illustratedBook.chirimonType = Mst_ChirimonConst.Instance.masterChirimonList[i].chirimonType;
				filledBook.illustratedBookList.Add(illustratedBook);
			}
			UserIllustratedBookConst.Instance.illustratedBookModel.illustratedBookList = filledBook.illustratedBookList;

			// The filled book is saved through IllustratedBookService and then read back through
			// GetIllustratedBookInfo. The singleton then holds the model deserialized from
			// storage.
			IllustratedBookService illustratedBookService = new IllustratedBookService();
			illustratedBookService.SetIllustratedBookInfo();

			GetIllustratedBookInfo();
			ComponentUtils.SetActiveTransform(fixTextTransform, true);
		}
	}
}
