/*
 * Wraps PlayerPrefs get, set and delete calls for int, float and string values, and names the keys
 * for the music, sound effect and push notification switches. The switches are stored as ints
 * using SwichValue, with 0 for off and 1 for on.
 */
using UnityEngine;

public class PlayerPrefsUtils : MonoBehaviour {

	public enum SwichValue : int
	{
		Off = 0,
		On = 1,
	}
		
	public const string BGMSwitch   		=	"BGMSwitch";		//BGMon、offフラッグ
	public const string SESwitch   			=	"SESwitch";			//SEオンオフフラッグ
	public const string PushSwitch  		=	"PushSwitch";		//新人pushオンオフフラッグ
	
	//PlayerPrefsデータ保存処理
	public static void SetIntToPlayerPrefs(string key, int value)
	{
		PlayerPrefs.SetInt (key, value);
	}

	//PlayerPrefsデータ取得処理
	public static int GetIntFromPlayerPrefs(string key, int defaultValue)
	{
		// Returns defaultValue when the key has never been saved or was deleted.
		return PlayerPrefs.GetInt (key, defaultValue);
	}

	//PlayerPrefsデータ保存処理
	public static void SetFloatToPlayerPrefs(string key, float value)
	{
		PlayerPrefs.SetFloat (key, value);
	}
	
	//PlayerPrefsデータ取得処理
	public static float GetFloatFromPlayerPrefs(string key, float defaultValue)
	{	
		return PlayerPrefs.GetFloat (key, defaultValue);
	}
	
	//PlayerPrefsデータ保存処理
	public static void SetStringToPlayerPrefs(string key, string value)
	{
		PlayerPrefs.SetString (key, value);
	}
	
	//PlayerPrefsデータ取得処理
	public static string GetStringFromPlayerPrefs(string key, string defaultValue)
	{
		return PlayerPrefs.GetString (key, defaultValue);
	}

	//PlayerPrefsデータ削除処理
	public static void DeletePlayerPrefs(string key)
	{
		PlayerPrefs.DeleteKey (key);
	}

	//　PlayerPrefs 全てのデータ削除
	public static void ClearPlayerPrefs()
	{
		// Removes every saved key, the three switch settings included.
		PlayerPrefs.DeleteAll ();
	}
}
