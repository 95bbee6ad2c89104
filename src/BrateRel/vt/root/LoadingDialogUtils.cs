/*
 * Lazily creates one shared loading overlay from a Resources prefab and shows or hides it.
 * Destroying it clears the static field, so the next ActiveLoading call instantiates a fresh one.
 */
using UnityEngine;

using BrateRel.vt.root;

namespace BrateRel.vt.root
{
	public class LoadingDialogUtils : ApplicationUtils {

		private static GameObject loadingDialog = null;

		private void Awake(){
			DontDestroyOnLoad(this.gameObject);
		}

		public void DestroyLoading(){
			Destroy(loadingDialog);
			loadingDialog = null;
		}
		
		public static void ActiveLoading(bool isActive = false)
		{
			if(loadingDialog == null){
				InitLoadingDialog();
			}
			ComponentUtils.SetActiveGameobject(loadingDialog, isActive);
		}
		
		private static void InitLoadingDialog()
		{
			if(loadingDialog == null){
				loadingDialog = Instantiate(Resources.Load("Prefabs/LoadingWindow/LoadingContextView")) as GameObject;
			}
		}

	}
}
