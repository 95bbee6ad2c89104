/*
 * Loads a nend interstitial each time a view awakes and shows it, after a short delay, when the
 * shared menu tap count is a multiple of three.
 */
using UnityEngine;
using NendUnityPlugin.AD;
using UnityEngine.UI;

/// <summary>
/// Nend view.
/// </summary>
public class AdvertisingNendView : BaseView
{
    /// <summary>
    /// Init this instance.
    /// </summary>
	public override void Init()
	{
		// menuTapCnt is static and starts at 0, so the first view shows an ad. After that, an ad
		// shows only at counts 3, 6, 9 and so on.
		int count = MenuButtonView.menuTapCnt;
		Debug.Log (count);
		string apiKey = string.Empty;
		string spotId = string.Empty;

		//iOS
		apiKey = "YOUR_NEND_API_KEY";
		spotId = "YOUR_NEND_SPOT_ID";
		NendAdInterstitial.Instance.Load (apiKey, spotId);
		if (count % 3 == 0) 
		{
			StartCoroutine (ShowAdDelay (spotId));
		}
	}

	System.Collections.IEnumerator ShowAdDelay(string spotId)
	{
		// Show runs half a second after Init instead of immediately after Load.
		yield return new WaitForSeconds (0.5f);
		NendAdInterstitial.Instance.Show (spotId);
	}

	/// <summary>
	/// Shows the ad for working result.
	/// </summary>
	public void ShowAdForWorkingResult()
	{
		// No Load is called here, so the ad shown is the one loaded by this view's Init.
		string apiKey = string.Empty;
		string spotId = string.Empty;
		//iOS
		apiKey = "YOUR_NEND_API_KEY";
		spotId = "YOUR_NEND_SPOT_ID";

		StartCoroutine (ShowAdDelay (spotId));
	}
}
