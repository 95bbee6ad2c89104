/*
 * Checks the title scene: its version label, where game start leads, the error dialog, and the
 * error and update canvases. Each is driven by calling TitleView's methods through the host.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Tests
{
	public class TitleTests : GameTest
	{
		[Fact]
		public void StartOpensTitleWithVersion()
		{
			Assert.Equal("Title", Application.loadedLevelName);
			Assert.Contains("Title/BGCanvas/Offset/VersionNo: ver" + Application.version, Printed("screen"));
		}

		[Fact]
		public void GameStartGoesToStoryUntilItIsSeen()
		{
			// Game start turns off the button canvas's raycaster at once, and while the story has
			// not been seen the next scene is Story.
			Do("call TitleView OnClickGameStart");
			Assert.False(At("Title/ButtonCanvas").GetComponent<GraphicRaycaster>().enabled);
			Do("wait 1");
			Assert.Equal("Story", Application.loadedLevelName);

			// Once the story is marked as seen, reloading the title and starting again leads to
			// Working.
			UserOtherConst.Instance.SetShowStory(true);
			RootContext.Instance.titleLoadCommand.Excute();
			Do("wait 1", "call TitleView OnClickGameStart", "wait 1");
			Assert.Equal("Working", Application.loadedLevelName);
		}

		[Fact]
		public void ErrorMessageShowsOnlyWithText()
		{
			// An empty message leaves the dialog hidden. A message shows the dialog, hides the
			// buttons and sets the Open flag.
			Do("wait 0.1", "call TitleView PlayErrMsg ");
			Assert.False(Shown("Title/ButtonCanvas/DialogOffset"));

			Do("call TitleView PlayErrMsg 通信错误");
			Assert.True(Shown("Title/ButtonCanvas/DialogOffset"));
			Assert.False(Shown("Title/ButtonCanvas/Offset"));
			Assert.Equal("通信错误", TextAt("Title/ButtonCanvas/DialogOffset/Fram/Message"));
			Assert.True(At("Title/ButtonCanvas/DialogOffset").GetComponent<Animator>().GetBool("Open"));
		}

		[Fact]
		public void ConnectionErrorAndUpdateShowTheirCanvases()
		{
			Do("call TitleView ConnectionError");
			Assert.True(Shown("Title/ErrorCanvas"));
			Do("call TitleView UpdateVersion");
			Assert.True(Shown("Title/VersionUpCanvas"));
			Assert.Contains("OpenURL: " + GetAppVersionUtils.StoreUrl, Printed("call TitleView OnClickUpdateVersion"));

			Do("call TitleView OnClickErrDialogButton", "wait 1");
			Assert.Equal("Title", Application.loadedLevelName);
			Assert.False(Shown("Title/ErrorCanvas"));
		}
	}
}
