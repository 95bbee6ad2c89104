/*
 * The app's version, and the way to the store page for an update.
 */
using UnityEngine;

public class GetAppVersionUtils
{
	public const string StoreUrl = "YOUR_APP_STORE_URL";

	public static string GetAppVersion()
	{
		return Application.version;
	}

	public static void GotoUpdate()
	{
		Application.OpenURL(StoreUrl);
	}
}
