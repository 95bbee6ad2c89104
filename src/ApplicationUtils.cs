using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;

/// <summary>
/// Application utils.
/// </summary>
public class ApplicationUtils : MonoBehaviour {

	/// <summary>
	/// Raises the application puase event.
	/// </summary>
	/// <param name="pauseStatus">If set to <c>true</c> pause status.</param>
	protected virtual void OnApplicationPause(bool pauseStatus)
	{
	}

	/// <summary>
	/// Raises the application quit event.
	/// </summary>
	protected virtual void OnApplicationQuit()
	{
	}
}
