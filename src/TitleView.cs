/*
 * Runs a title screen. Init fills any unassigned canvas or text reference by child path, then
 * shows the button canvas, the splash, the version label and the button offset. Start, retry and
 * update buttons play a sound and then hand off to a load command or the update helper. The error
 * and version-up paths turn off the button canvas raycaster and show their own canvas. PlayErrMsg
 * opens an animated dialog, and SetAnimation with open false starts a coroutine that waits for the
 * close state.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.Collections.Generic;
using System;

public class TitleView : BaseView
{
	[SerializeField] Transform titleCanvas;
	[SerializeField] Transform buttonCanvas;
	[SerializeField] Transform buttonOffset;
	[SerializeField] Transform dialogOffset;
	[SerializeField] Transform errorCanvas;
	[SerializeField] Transform versionUpCanvas;
	[SerializeField] Transform splashOffset;

	private string strdeviceInfo;
	private Text deviceInfo;

	private string appVersionNo;
	private Text versionNo;

	private Text mErrMsgText ;

	/// <summary>
	/// Lookup order matters: buttonCanvas must be resolved before the three offsets searched under
	/// it, and titleCanvas before versionNo and deviceInfo, which CheckAppVersiont then relies on.
	/// </summary>
	public override void Init()
	{
		if (titleCanvas == null)
		{
			titleCanvas = transform.FindChild("BGCanvas");
		}
		if (errorCanvas == null)
		{
			errorCanvas = transform.FindChild("ErrorCanvas");
		}
		if (versionUpCanvas == null)
		{
			versionUpCanvas = transform.FindChild("VersionUpCanvas");
		}
		
		if (buttonCanvas == null)
		{
			buttonCanvas = transform.FindChild("ButtonCanvas");
		}
		
		if (buttonOffset == null)
		{
			buttonOffset = buttonCanvas.FindChild ("Offset");
		}
		
		if (versionNo == null)
		{
			versionNo = titleCanvas.FindChild ("Offset/VersionNo").GetComponent<Text> ();
		}
		
		if (dialogOffset == null)
		{
			dialogOffset = buttonCanvas.FindChild ("DialogOffset");
		}
		
		if (splashOffset == null)
		{
			splashOffset = buttonCanvas.FindChild ("SplashOffset");
		}
		
		if (deviceInfo == null)
		{
			deviceInfo = titleCanvas.FindChild ("Offset/DeviceInfo").GetComponent<Text> ();
		}

		// Searched from transform.root, not this transform, and reassigned on every Init call.
		mErrMsgText = TransformUtils.FindChildComponent<Text>(transform.root,"ButtonCanvas/DialogOffset/Fram/Message");

		ShowButtonCanvas ();
		ShowSplash();
		CheckAppVersiont ();
        ShowmButtonOffset();
    }
	
	private void OnDestroy()
	{
	}
	
	private void CheckAppVersiont()
	{
		appVersionNo = GetAppVersionUtils.GetAppVersion ();
		
		// For example, a version of "1.2.0" displays as "ver1.2.0".
		versionNo.text = "ver"+appVersionNo;
	}

	public void SetEnableButton()
	{
		titleCanvas.GetComponent<GraphicRaycaster> ().enabled = true;
	}
	
	#region CanvasMove
	
	public void ShowSplash()
	{
		ComponentUtils.SetActiveTransform (splashOffset , true);
	}
	
	public void ShowButtonCanvas()
	{
		ComponentUtils.SetActiveTransform (buttonCanvas , true);
	}

	public void HideButtonCanvas()
	{
		ComponentUtils.SetActiveTransform (buttonCanvas , false);
	}
	
	public void ShowtitleCanvas()
	{
		ComponentUtils.SetActiveTransform (titleCanvas , true);
	}

	public void HidetitleCanvas()
	{
		ComponentUtils.SetActiveTransform (titleCanvas , false);
	}
	
	public void ShowmButtonOffset()
	{
		buttonOffset.gameObject.SetActive(true);
	}
	
	public void HideButtonOffset()
	{
		buttonOffset.gameObject.SetActive(false);
	}
    #endregion

	public void OnClickGameStart()
	{
		SoundManager.Instance.PlayButtonSE();
		SingletonScriptableObject<UserOtherConst>.Instance.gameStartButton = GameStartFrom.GamePlay;

		// Turning off the raycaster stops further clicks on the button canvas while the load
		// command runs.
		buttonCanvas.GetComponent<GraphicRaycaster> ().enabled = false;
        
        // A GetShowStory value of 0 loads the story; any other value goes straight to the working
        // load.
        if(SingletonScriptableObject<UserOtherConst>.Instance.GetShowStory() == 0)
            RootContext.Instance.storyLoadCommand.Excute ();
        else
            RootContext.Instance.workingLoadCommand.Excute();
	}
	
	public void GameStarting(object sender, EventArgs e)
	{
		Debug.Log ("GameStarting");
		Debug.Log ("DownloadAsset");
	}

	public void ConnectionError()
	{
		// The error canvas stays active until OnClickError runs the title load command.
		buttonCanvas.GetComponent<GraphicRaycaster> ().enabled = false;
		ComponentUtils.SetActiveTransform(errorCanvas, true);
	}
	
	public void OnClickError()
	{
		SoundManager.Instance.PlayButtonSE();
		RootContext.Instance.titleLoadCommand.Excute();
	}

	public void OnClickErrDialogButton () 
	{
		OnClickError() ;
	}

	/// <summary>
	/// A null or empty message shows nothing and leaves the raycaster as it was.
	/// </summary>
	public void PlayErrMsg(string errMsg)
	{
		if (string.IsNullOrEmpty(errMsg))
		{
			return ;
		}

		TitleContext.Instance.titleView.ShowButtonCanvas ();
		buttonOffset.gameObject.SetActive(false);
		dialogOffset.gameObject.SetActive(true) ;
		mErrMsgText.text = errMsg ;
		SetAnimation(dialogOffset.GetComponent<Animator>(), true) ;

		// Turns clicks back on after ConnectionError or OnClickGameStart turned them off, so the
		// dialog button can respond.
		buttonCanvas.GetComponent<GraphicRaycaster> ().enabled = true;
	}

	/// <summary>
	/// Returns without action on a null Animator or while layer 0 is in transition, and then the
	/// callback is never called. Closing also starts DisableDialogDeleyed.
	/// </summary>
	public void SetAnimation(Animator anim, bool open, Action callback = null)
	{
		if (anim == null)
		{
			return;
		}

		if (anim.IsInTransition(0))
		{
			return;
		}

		anim.SetBool("Open", open);
		if (!open)
		{
			StartCoroutine(DisableDialogDeleyed(anim, callback));
		}
	}

	/// <summary>
	/// Polls once per frame, reading the state name only outside a transition. The loop ends when
	/// the close state is reached or Open is set true again. The callback runs in both cases, but
	/// this view's own GameObject, not the dialog's, is deactivated only when still closing.
	/// </summary>
	IEnumerator DisableDialogDeleyed(Animator anim, Action callback = null)
	{
		bool closedStateReached = false;
		bool wantToClose = true;
		while (!closedStateReached && wantToClose)
		{
			if (!anim.IsInTransition(0))
			{
				closedStateReached = anim.GetCurrentAnimatorStateInfo(0).IsName("ErrDialog@close");
			}

			wantToClose = !anim.GetBool("Open");

			yield return new WaitForEndOfFrame();
		}

		if (callback != null)
		{
			callback();
		}

		if (wantToClose)
		{
			this.gameObject.SetActive(false);
		}
	}

	public void UpdateVersion()
	{
		buttonCanvas.GetComponent<GraphicRaycaster> ().enabled = false;
		ComponentUtils.SetActiveTransform(versionUpCanvas, true);
	}
	
	public void OnClickUpdateVersion()
	{	print ("OnClicUpdateVersion");
		SoundManager.Instance.PlayButtonSE();
		GetAppVersionUtils.GotoUpdate ();
	}
}
