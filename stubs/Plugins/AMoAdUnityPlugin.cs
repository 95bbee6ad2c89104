// Stand-in for the AMoAd ad SDK's Unity plug-in, not the real one: no ad network is reached;
// Register prints the banner it was asked to place.
using UnityEngine;

public class AMoAdUnityPlugin
{
	public enum BannerSize { SP_LARGE }
	public enum HorizontalAlign { Center }
	public enum VerticalAlign { Bottom }
	public enum AdjustMode { Auto }
	public enum RotateTransition { ReCreate }
	public enum ClickTransition { ReCreate }
	public enum AndroidRotateTransition { Resize }
	public enum AndroidClickTransition { Keep }

	public static void Register(string sid, BannerSize bannerSize, HorizontalAlign horizontalAlign, VerticalAlign verticalAlign,
		AdjustMode adjustMode, RotateTransition rotateTransition, ClickTransition clickTransition, string imageName,
		int width, int height, AndroidRotateTransition androidRotateTransition, AndroidClickTransition androidClickTransition)
	{
		Debug.Log("[AMoAd] banner " + bannerSize + " at " + verticalAlign + " " + horizontalAlign + ": " + sid);
	}
}
