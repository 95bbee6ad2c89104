/*
 * One static call with no instance state registers the i-mobile full-screen ad and then starts and
 * shows its startup spot.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;

/// <summary>
/// Advertising imobile view.
/// </summary>
public class AdvertisingImobileView {

	/// <summary>
	/// Shows the text popup start.
	/// </summary>
	public static void ShowTextPopupStart()
	{
		string mediaId = "YOUR_IMOBILE_MEDIA_ID";
		string spotId = "YOUR_IMOBILE_SPOT_ID";
		string startupSpotId = "YOUR_IMOBILE_STARTUP_SPOT_ID";
		// Registration comes first because start and show both use startupSpotId.
		IMobileSdkAdsUnityPlugin.registerFullScreen(mediaId, spotId, startupSpotId);
		IMobileSdkAdsUnityPlugin.start(startupSpotId);
		IMobileSdkAdsUnityPlugin.show (startupSpotId);
	}
}
