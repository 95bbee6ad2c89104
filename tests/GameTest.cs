// Each test starts the game through the host with a fresh save folder, and drives it with the
// host's commands, as a player would.
using System;
using System.IO;
using System.Linq;
using Host;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
	public abstract class GameTest : IDisposable
	{
		protected const string Header = "Working/UICanvas/Offset/Header/Background/";
		protected const string SiireList = "Working/SiireCanvas/Offset/Background/SiireList/ContentPanel/";
		protected const string ResultInfo = "Working/ResultCanvas/Offset/Background/";
		protected const string Option = "Working/OptionCanvas/Offset/Background/List/ContentPanel/";
		protected const string Chirimoners = "Working/UICanvas/Offset/Center/Machine/Chirimoners";

		protected readonly string saveFolder = Path.Combine(Path.GetTempPath(), "catfactory-test-" + Guid.NewGuid().ToString("N"));
		protected readonly StringWriter output = new StringWriter();
		private readonly TextWriter console = Console.Out;
		protected Player player;

		protected GameTest()
		{
			Console.SetOut(output);
			MenuButtonView.menuTapCnt = 0;
			Start();
		}

		protected void Start()
		{
			Player.Start(saveFolder);
			player = new Player(output);
		}

		protected void Restart()
		{
			Assert.Empty(Engine.Exceptions);
			Do("quit");
			Start();
		}

		protected void Do(params string[] lines)
		{
			foreach (string line in lines)
				player.Execute(line);
		}

		/// <summary>What the commands print, from here on.</summary>
		protected string Printed(params string[] lines)
		{
			int from = output.GetStringBuilder().Length;
			Do(lines);
			return output.ToString().Substring(from);
		}

		protected static GameObject At(string path)
		{
			return Engine.FindExisting(path);
		}

		protected static string TextAt(string path)
		{
			return At(path).GetComponent<Text>().text;
		}

		protected static bool Shown(string path)
		{
			GameObject node = At(path);
			return node != null && node.activeInHierarchy;
		}

		/// <summary>Title, game start, the story's menu to the factory.</summary>
		protected void ToWorking()
		{
			Do("call TitleView OnClickGameStart", "wait 1", "click Story/Offset/Bottom/Background/Working/Image", "wait 1");
		}

		/// <summary>The first visit: the tutorial paged to its end and closed.</summary>
		protected void FinishTutorial()
		{
			ToWorking();
			Do("drag Working/TutorialCanvas/Offset/ScrollPanel/ScrollPanel 1", "wait 0.5",
				"click Working/TutorialCanvas/Offset/ScrollPanel/ConfirmButton/Button", "wait 1");
		}

		/// <summary>Picks supply run id from the list and confirms it.</summary>
		protected void StartRun(int shiireId)
		{
			Do("click " + Header + "DeliveryButton",
				"click " + SiireList + "shiire_" + shiireId + "/Background/Content/Button",
				"click Working/SiireCanvas/ConfirmOffset/Background/YesButton");
		}

		protected static double Money
		{
			get { return UserWorkingStateConst.Instance.recordModel.totalMoney; }
		}

		/// <summary>Places the helper cat where it reaches no fish, so only taps catch.</summary>
		protected static void MoveCatAway()
		{
			At("Working/UICanvas/Offset/Background/DirectorWorking/DirectorCat/Pointer").transform.position = new Vector3(1000, 0, 0);
		}

		/// <summary>The first fish of a run, tapped as it passes the factory owner; its score.</summary>
		protected double CatchOneFish()
		{
			MoveCatAway();
			Do("wait 1.05");
			Assert.DoesNotContain("refused", TapNewestFish());
			return Mst_ChirimonConst.Instance.GetChirimonScoreFactor(
				UserWorkingStateConst.Instance.getChirimonInWorkingInfo.workingChirimonAmountList.Single().chirimonId);
		}

		/// <summary>Taps the newest fish on the belt.</summary>
		protected string TapNewestFish()
		{
			Transform panel = At(Chirimoners).transform;
			return Printed("click " + Engine.PathOf(panel.GetChild(panel.childCount - 1).gameObject));
		}

		public void Dispose()
		{
			// A script's exception is logged by the engine, as in Unity; here it fails the test.
			string exceptions = string.Join("\n", Engine.Exceptions);
			Engine.Reset();
			Console.SetOut(console);
			if (Directory.Exists(saveFolder))
				Directory.Delete(saveFolder, true);
			Assert.Equal(string.Empty, exceptions);
		}
	}
}
