// The host's scene table: what each scene file would hold in Unity (its roots, the game's
// components on them, the canvases that start hidden and the blank children the code counts).
// Everything else the scripts look up is made by the engine stand-in on demand.
using UnityEngine;
using UnityEngine.UI;
using BrateRel.vt.root;

namespace Host
{
	public static class Scenes
	{
		public static void Register()
		{
			Engine.Scenes["Root"] = BuildRoot;
			Engine.Scenes["Title"] = BuildTitle;
			Engine.Scenes["Story"] = BuildStory;
			Engine.Scenes["Working"] = BuildWorking;
			Engine.Scenes["IllustratedBook"] = () => BuildMenuScene("IllustratedBook");
			Engine.Scenes["Equipment"] = () => BuildMenuScene("Equipment");
			Engine.Scenes["Record"] = () => BuildMenuScene("Record");
		}

		static void BuildRoot()
		{
			GameObject root = new GameObject("Root");
			root.AddComponent<ES2Init>();
			root.AddComponent<RootContext>();
			// The loading overlay prefab carries the LoadingDialogUtils that keeps it across loads.
			((GameObject)Resources.Load("Prefabs/LoadingWindow/LoadingContextView")).AddComponent<LoadingDialogUtils>();
		}

		static void BuildTitle()
		{
			GameObject title = new GameObject("Title");
			Hide("Title/ErrorCanvas", "Title/VersionUpCanvas", "Title/ButtonCanvas/DialogOffset");
			title.AddComponent<TitleView>();
			title.AddComponent<TitleContext>();
		}

		static void BuildStory()
		{
			GameObject story = new GameObject("Story");
			story.AddComponent<MenuButtonView>();
			UtageInputField field = GameObject.Find("Story/NameField").AddComponent<UtageInputField>();
			field.text = GameObject.Find("Story/NameField/Text").GetComponent<Text>();
			field.placeholder = GameObject.Find("Story/NameField/Placeholder").GetComponent<Text>();
			field.placeholder.text = "请输入名字";
		}

		static void BuildWorking()
		{
			GameObject working = new GameObject("Working");
			Hide("Working/SiireCanvas", "Working/ResultCanvas", "Working/OptionCanvas", "Working/TutorialCanvas",
				"Working/MovieConfirmCanvas", "Working/DebugCanvas/Offset", "Working/TutorialCanvas/Offset/ScrollPanel/ConfirmButton");
			for (int i = 1; i <= 3; i++)
			{
				GameObject.Find("Working/TutorialCanvas/Offset/ScrollPanel/ScrollPanel/Offset/Page" + i);
			}
			GameObject.Find("Working/UICanvas/Offset/Center/Machine/Conveyor/Belt1");
			GameObject.Find("Working/UICanvas/Offset/Center/Machine/Conveyor/Belt2");
			GameObject.Find("Working/UICanvas/Offset/Center/Machine/Conveyor").AddComponent<ConveyorHandle>();
			// The supply row prefab holds its button hidden; InitDeliveryList shows it on owned runs only.
			((GameObject)Resources.Load("Working/ChildShiireInfo")).transform.Find("Background/Content/Button").gameObject.SetActive(false);
			GameObject.Find("Working/MenuCanvas").AddComponent<MenuButtonView>();
			working.AddComponent<WorkingContext>();
			working.AddComponent<WorkingView>();
			working.AddComponent<DebugTools>();
			working.AddComponent<AdvertisingNendView>();
			working.AddComponent<AdvertisingAMoAdView>();
		}

		static void BuildMenuScene(string name)
		{
			GameObject root = new GameObject(name);
			root.AddComponent<MenuButtonView>();
			root.AddComponent<AdvertisingNendView>();
			root.AddComponent<AdvertisingAMoAdView>();
		}

		static void Hide(params string[] paths)
		{
			foreach (string path in paths)
			{
				GameObject.Find(path).SetActive(false);
			}
		}
	}
}
