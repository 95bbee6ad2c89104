/*
 * Builds the bottom menu. On Awake it finds the button container, greys the button for the current
 * scene and attaches a click handler to each button. Each handler runs the matching load command
 * unless that scene is already loaded. It also counts taps in a static counter that
 * AdvertisingNendView reads to decide when to show an ad.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UnityEngine.Events;

/// <summary>
/// メニューボタン.
/// </summary>
public class MenuButtonView : BaseView{

	private Transform menuButtons;
	/// <summary>
	/// Static fields survive scene loads, so this count lasts for the whole process. It counts only
	/// taps that switch screens.
	/// </summary>
	public static int menuTapCnt = 0;
	/// <summary>
	/// Init this instance.
	/// </summary>
	public override void Init()
	{
		menuButtons = transform.FindChild("Offset/Bottom/Background");

		InitMenuButton ();
		InitButtonEvent ();
	}
	/// <summary>
	/// メニューボタンの初期化.
	/// </summary>
	private void InitMenuButton()
	{
		// Any scene name not listed here falls back to greying the Working button.
		string level = Application.loadedLevelName;
		switch (level) 
		{
		case "Working":
			menuButtons.FindChild("Working/Image").GetComponent<Image>().color = Color.gray;
			break;
		case "IllustratedBook":
			menuButtons.FindChild("IllustratedBook/Image").GetComponent<Image>().color = Color.gray;
			break;
		case "Equipment":
			menuButtons.FindChild("Equipment/Image").GetComponent<Image>().color = Color.gray;
			break;
		case "Record":
			menuButtons.FindChild("Record/Image").GetComponent<Image>().color = Color.gray;
			break;
		default:
			menuButtons.FindChild("Working/Image").GetComponent<Image>().color = Color.gray;
			break;
		}
	}

	/// <summary>
	/// ボタンの初期化
	/// </summary>
	private void InitButtonEvent()
	{
		// The Image child carries the Button. Listeners are added without being removed first, and
		// Init runs once per Awake, so each menu instance attaches each handler once.
		menuButtons.FindChild ("Working/Image").GetComponent<Button> ().onClick.AddListener (OnClickWorkingButton);
		menuButtons.FindChild ("IllustratedBook/Image").GetComponent<Button> ().onClick.AddListener (OnClickIllustratedBookButton);
		menuButtons.FindChild ("Equipment/Image").GetComponent<Button> ().onClick.AddListener (OnClickEquipmentButton);
		menuButtons.FindChild ("Record/Image").GetComponent<Button> ().onClick.AddListener (OnClickRecordButton);
	}

	/// <summary>
	/// Raises the click working button event.
	/// </summary>
	public void OnClickWorkingButton()
	{
		// Tapping the button for the current screen returns before the sound, the load and the
		// counter change.
		if (Application.loadedLevelName == "Working") 
		{
			return;
		}
		SoundManager.Instance.PlayButtonSE();
		RootContext.Instance.workingLoadCommand.Excute ();
		// The count goes up after the load command is issued. Example: the third switching tap
		// makes the count 3, which meets the nend view's multiple-of-three test.
		++menuTapCnt;
	}

	/// <summary>
	/// Raises the click illustrated book button event.
	/// </summary>
	public void OnClickIllustratedBookButton()
	{
		if (Application.loadedLevelName == "IllustratedBook") 
		{
			return;
		}
		SoundManager.Instance.PlayButtonSE();
		RootContext.Instance.illustratedBookLoadCommand.Excute ();
		++menuTapCnt;
	}

	/// <summary>
	/// Raises the click power button event.
	/// </summary>
	public void OnClickEquipmentButton()
	{
		if (Application.loadedLevelName == "Equipment") 
		{
			return;
		}
        SoundManager.Instance.PlayButtonSE();
		RootContext.Instance.equipmentLoadCommand.Excute ();
		++menuTapCnt;
	}

	/// <summary>
	/// Raises the click record button event.
	/// </summary>
	public void OnClickRecordButton()
	{
		if (Application.loadedLevelName == "Record") 
		{
			return;
		}
        SoundManager.Instance.PlayButtonSE();
		RootContext.Instance.recordLoadCommand.Excute ();
		++menuTapCnt;
	}
}
