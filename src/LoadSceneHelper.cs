/*
 * Loads a scene by name in one of four modes, always one frame after the request, and then runs an
 * optional callback. LoadScene only starts a coroutine and returns true at once. LoadSceneStart
 * then hands the work to a synchronous or an asynchronous loader. The async loaders hold
 * activation until loading reaches 0.9, then activate the scene and invoke the callback only after
 * the operation completes.
 */
using UnityEngine;
using System.Collections;

public enum SceneLoadType {
	LoadLevel,
	LoadLevelAdditive,
	LoadLevelAsync,
	LoadLevelAdditiveAsync
}

/// <summary>
/// Load scene helper class
/// </summary>
public class LoadSceneHelper : MonoSingleton<LoadSceneHelper>
{
	#region MonoSingleton implementation

	public override void OnInitialize ()
	{
	}

	public override void OnFinalize ()
	{
	}
	#endregion
	#region Load scene by type
	/// <summary>
	/// Loads the scene.
	/// </summary>
	/// <returns><c>true</c>, if scene was loaded, <c>false</c> otherwise.</returns>
	/// <param name="_sceneName">Scene name.</param>
	/// <param name="_loadType">Load type.</param>
	/// <param name="_callback">Callback.</param>
	public bool LoadScene (string _sceneName, SceneLoadType _loadType = SceneLoadType.LoadLevel, System.Action _callback = null)
	{
		Debug.Log("Load Scene is : " + _sceneName);
		StartCoroutine(LoadSceneStart(_sceneName, _loadType, _callback));
		return true;
	}

	IEnumerator LoadSceneStart (string _sceneName, SceneLoadType _loadType = SceneLoadType.LoadLevel, System.Action _callback = null)
	{
		// Waits one frame, so a load requested partway through a frame starts on the next frame.
		yield return null;

		switch (_loadType)
		{
		case SceneLoadType.LoadLevel:
			SceneLoadLevel(_sceneName, _callback);
			break;

		case SceneLoadType.LoadLevelAdditive:
			SceneLoadLevelAdditive(_sceneName, _callback);
			break;

		case SceneLoadType.LoadLevelAsync:
			StartCoroutine(SceneLoadLevelAsync(_sceneName, _callback));
			break;

		case SceneLoadType.LoadLevelAdditiveAsync:
			StartCoroutine(SceneLoadLevelAdditiveAsync(_sceneName, _callback));
			break;
		}
	}

	void SceneLoadLevel (string _sceneName, System.Action _callback = null)
	{
		// The callback runs right after this call returns, in the same frame that requested the
		// switch.
		Application.LoadLevel(_sceneName);
		if (_callback != null)
			_callback();
	}

	IEnumerator SceneLoadLevelAsync (string _sceneName, System.Action _callback = null)
	{
		AsyncOperation asyncOp = Application.LoadLevelAsync(_sceneName);
		// Unity stops async loading at 0.9 progress while activation is off; the loop below waits
		// for that point.
		asyncOp.allowSceneActivation = false;

		while (!asyncOp.isDone && asyncOp.progress < 0.9f)
		{
			yield return null;
		}
		
		asyncOp.allowSceneActivation = true;
		// Yielding the operation resumes only after the scene has activated, so the callback runs
		// once loading is complete.
		yield return asyncOp;

		if (_callback != null)
			_callback();
	}

	void SceneLoadLevelAdditive (string _sceneName, System.Action _callback = null)
	{
		Application.LoadLevelAdditive(_sceneName);
		if (_callback != null)
			_callback();
	}

	IEnumerator SceneLoadLevelAdditiveAsync (string _sceneName, System.Action _callback = null)
	{
		AsyncOperation asyncOp = Application.LoadLevelAdditiveAsync(_sceneName);
		asyncOp.allowSceneActivation = false;

		while (!asyncOp.isDone && asyncOp.progress < 0.9f)
		{
			yield return null;
		}
		
		asyncOp.allowSceneActivation = true;
		yield return asyncOp;

		if (_callback != null)
			_callback();
	}
	#endregion
}
