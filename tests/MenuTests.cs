/*
 * Drives the menus through host commands, as a player would: the option switches, reopening the
 * tutorial, the bottom menu's scene changes and its interstitial count, the loading overlay,
 * LoadSceneHelper's four load modes and the story's name field. Results are read from the scene
 * graph, the SoundManager's audio sources and the push component.
 */
using System.Linq;
using BrateRel.vt.root;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Tests
{
	public class MenuTests : GameTest
	{
		static AudioSource[] Sounds()
		{
			// Index 0 is checked as the BGM source (its clip is GameBGM once unmuted) and index 1
			// as the SE source.
			return SoundManager.Instance.GetComponents<AudioSource>();
		}

		[Fact]
		public void OptionSwitchesChangeSoundAndPushAndSurviveRestart()
		{
			FinishTutorial();
			Do("click " + Header + "OptionButton");
			Assert.True(Shown(Option + "BGM/Background/Button/On"));
			// Tapping On flips each switch to Off: BGM and SE are muted and push notifications are
			// turned off.
			Do("click " + Option + "BGM/Background/Button/On", "click " + Option + "SE/Background/Button/On", "click " + Option + "Push/Background/Button/On");
			Assert.True(Shown(Option + "BGM/Background/Button/Off"));
			Assert.True(Sounds()[0].mute);
			Assert.True(Sounds()[1].mute);
			Assert.False(At("FelloPush").GetComponent<FelloPush>().notificationsEnabled);
			// With push off, pausing schedules no notification.
			Do("click Working/OptionCanvas/Offset/CloseButton", "pause");
			Assert.Empty(At("FelloPush").GetComponent<FelloPush>().scheduledNotifications);

			// The switches come back from the save: both sources stay muted and push reads off,
			// until BGM's Off button turns the music back on.
			Restart();
			ToWorking();
			Assert.True(Sounds()[0].mute);
			Assert.True(Sounds()[1].mute);
			Assert.False(UserOtherConst.Instance.GetPush(1));
			Do("click " + Header + "OptionButton", "click " + Option + "BGM/Background/Button/Off");
			Assert.False(Sounds()[0].mute);
			Assert.Equal("GameBGM", Sounds()[0].clip.name);
		}

		[Fact]
		public void TutorialReopensFromOptionsAndCloses()
		{
			FinishTutorial();
			// Reopening from options shows the tutorial with its confirm button, even though it
			// was closed before.
			Do("click " + Header + "OptionButton", "click " + Option + "Tutorial/Background/Button/On", "wait 0.5");
			Assert.True(Shown("Working/TutorialCanvas/Offset/ScrollPanel/ConfirmButton/Button"));
			// Back on the first page.
			ScrollRect scroll = At("Working/TutorialCanvas/Offset/ScrollPanel/ScrollPanel").GetComponent<ScrollRect>();
			Assert.Equal(0f, scroll.horizontalNormalizedPosition);
			Do("click Working/TutorialCanvas/Offset/ScrollPanel/ConfirmButton/Button", "wait 1");
			Assert.False(Shown("Working/TutorialCanvas"));
			Assert.Equal("Working", Application.loadedLevelName);

			// A tutorial of one page opens on it.
			Transform pages = At("Working/TutorialCanvas/Offset/ScrollPanel/ScrollPanel/Offset").transform;
			Object.Destroy(pages.GetChild(2).gameObject);
			Object.Destroy(pages.GetChild(1).gameObject);
			Do("frames 1", "click " + Option + "Tutorial/Background/Button/On", "wait 0.5");
			Assert.Equal(0f, scroll.horizontalNormalizedPosition);
		}

		[Fact]
		public void BottomMenuOpensScenesGreysItsOwnAndShowsAdEveryThirdSwitch()
		{
			FinishTutorial();
			// The constructor resets the count to 0, and the story menu tap in FinishTutorial
			// leaves it at 1.
			Assert.Equal(1, MenuButtonView.menuTapCnt);
			string printed = Printed("click Working/MenuCanvas/Offset/Bottom/Background/IllustratedBook/Image", "wait 1");
			Assert.Equal("IllustratedBook", Application.loadedLevelName);
			Assert.Equal(Color.gray, At("IllustratedBook/Offset/Bottom/Background/IllustratedBook/Image").GetComponent<Image>().color);
			// This second switch shows no interstitial.
			Assert.DoesNotContain("interstitial shown", printed);

			// Tapping the greyed button of the current scene is not counted. The count stays 2,
			// and the next switch, the third, shows the interstitial.
			Do("click IllustratedBook/Offset/Bottom/Background/IllustratedBook/Image", "wait 1");
			Assert.Equal(2, MenuButtonView.menuTapCnt);
			printed = Printed("click IllustratedBook/Offset/Bottom/Background/Equipment/Image", "wait 1");
			Assert.Equal("Equipment", Application.loadedLevelName);
			Assert.Contains("interstitial shown", printed);
			// Going on round the menu back to Working greys Working's own button.
			Do("click Equipment/Offset/Bottom/Background/Record/Image", "wait 1");
			Assert.Equal("Record", Application.loadedLevelName);
			Do("click Record/Offset/Bottom/Background/Working/Image", "wait 1");
			Assert.Equal("Working", Application.loadedLevelName);
			Assert.Equal(Color.gray, At("Working/MenuCanvas/Offset/Bottom/Background/Working/Image").GetComponent<Image>().color);
		}

		[Fact]
		public void LoadingOverlayShowsWhileSceneLoads()
		{
			Do("call TitleView OnClickGameStart");
			// The overlay is a root whose name starts with LoadingContextView; it is active during
			// the load and inactive a second later.
			GameObject overlay = Engine.Roots().Single(x => x.name.StartsWith("LoadingContextView"));
			Assert.True(overlay.activeSelf);
			Do("wait 1");
			Assert.False(Engine.Roots().Single(x => x.name.StartsWith("LoadingContextView")).activeSelf);
		}

		[Fact]
		public void SceneLoaderModes()
		{
			int called = 0;
			// called counts the callbacks, one per load and four in all. The additive loads keep
			// Title as the loaded level, with its root alongside the new scene.
			LoadSceneHelper.Instance.LoadScene("Record", SceneLoadType.LoadLevelAdditive, () => called++);
			Do("wait 0.2");
			Assert.Equal("Title", Application.loadedLevelName);
			Assert.NotNull(Engine.FindExisting("Title"));
			Assert.NotNull(Engine.FindExisting("Record"));

			LoadSceneHelper.Instance.LoadScene("Equipment", SceneLoadType.LoadLevelAdditiveAsync, () => called++);
			Do("wait 0.2");
			Assert.NotNull(Engine.FindExisting("Title"));
			Assert.NotNull(Engine.FindExisting("Equipment"));

			// A plain load replaces every scene, so Title and Record are both gone.
			LoadSceneHelper.Instance.LoadScene("Story", SceneLoadType.LoadLevel, () => called++);
			Do("wait 0.2");
			Assert.Equal("Story", Application.loadedLevelName);
			Assert.Null(Engine.FindExisting("Title"));
			Assert.Null(Engine.FindExisting("Record"));

			LoadSceneHelper.Instance.LoadScene("Title", SceneLoadType.LoadLevelAsync, () => called++);
			Do("wait 0.2");
			Assert.Equal("Title", Application.loadedLevelName);
			Assert.Equal(4, called);
		}

		[Fact]
		public void NameFieldShowsSevenCharactersOrThePlaceholder()
		{
			Do("call TitleView OnClickGameStart", "wait 1", "frames 1");
			Assert.True(At("Story/NameField/Placeholder").GetComponent<Text>().enabled);
			Assert.False(At("Story/NameField/Text").GetComponent<Text>().enabled);

			// A nine-character name is cut to its first seven characters, both in the field and in
			// the keyboard, and the placeholder turns off.
			Do("call UtageInputField OnClickTextField", "type 小猫厂长的名字很长", "frames 1");
			Assert.Equal("小猫厂长的名字", TextAt("Story/NameField/Text"));
			Assert.Equal("小猫厂长的名字", TouchScreenKeyboard.Opened.text);
			Assert.False(At("Story/NameField/Placeholder").GetComponent<Text>().enabled);
			Assert.Contains("Story/NameField/Text: 小猫厂长的名字", Printed("screen"));
		}
	}
}
