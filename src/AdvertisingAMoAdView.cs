/*
 * Registers an AMoAd banner once, when BaseView's Awake calls Init.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;

/// <summary>
/// Advertising a mo ad view.
/// </summary>
public class AdvertisingAMoAdView : BaseView {

	public static string SID = "YOUR_AMOAD_SID";
	/// <summary>
	/// Init this instance.
	/// </summary>
	public override void Init() 
	{
		// A large banner sits at the bottom centre. On iOS it is recreated on rotation and on
		// click; on Android it resizes on rotation and is kept on click.
		AMoAdUnityPlugin.Register (SID, 
			AMoAdUnityPlugin.BannerSize.SP_LARGE,
			AMoAdUnityPlugin.HorizontalAlign.Center,
			AMoAdUnityPlugin.VerticalAlign.Bottom,
			AMoAdUnityPlugin.AdjustMode.Auto,
			AMoAdUnityPlugin.RotateTransition.ReCreate,
			AMoAdUnityPlugin.ClickTransition.ReCreate,
			string.Empty,
			0,
			0,
			AMoAdUnityPlugin.AndroidRotateTransition.Resize,
			AMoAdUnityPlugin.AndroidClickTransition.Keep);
	}
}
