/*
 * Opens one scene: shows the loading overlay, loads the scene asynchronously through
 * LoadSceneHelper and hides the overlay once the scene is active.
 */
using UnityEngine;

using BrateRel.vt.root;

public class LoadSceneCommand
{
	private string sceneName;

	public LoadSceneCommand(string _sceneName)
	{
		sceneName = _sceneName;
	}

	public void Excute()
	{
		LoadingDialogUtils.ActiveLoading(true);
		LoadSceneHelper.Instance.LoadScene(sceneName, SceneLoadType.LoadLevelAsync, () => {
			LoadingDialogUtils.ActiveLoading(false);
		});
	}
}
