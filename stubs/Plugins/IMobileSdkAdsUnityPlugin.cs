// Stand-in for the i-mobile ad SDK's Unity plug-in, not the real one: no ad network is reached;
// it prints what it was asked to register, start and show.
using UnityEngine;

public class IMobileSdkAdsUnityPlugin
{
	public static void registerFullScreen(string mediaId, string spotId, string startupSpotId)
	{
		Debug.Log("[i-mobile] full screen registered: " + startupSpotId);
	}

	public static void start(string spotId)
	{
		Debug.Log("[i-mobile] started: " + spotId);
	}

	public static void show(string spotId)
	{
		Debug.Log("[i-mobile] shown: " + spotId);
	}
}
