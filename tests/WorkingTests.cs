/*
 * Plays the factory scene end to end with host commands. It covers the first-visit tutorial,
 * supply runs from list to result, tapping fish, the helper cat, pause and restart during a run,
 * the share bonus, the reward movie, the debug panel and the conveyor. Waits are summed against
 * run 1, which the list shows as twenty seconds.
 */
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Tests
{
	public class WorkingTests : GameTest
	{
		[Fact]
		public void FirstVisitShowsTutorialUntilStartThenOwnsTheFirstRun()
		{
			ToWorking();
			Assert.True(Shown("Working/TutorialCanvas"));
			// Until the tutorial is paged to its end, its confirm button is hidden and header taps
			// are refused.
			Assert.False(Shown("Working/TutorialCanvas/Offset/ScrollPanel/ConfirmButton"));
			Assert.Contains("tap refused", Printed("click " + Header + "DeliveryButton"));

			Do("drag Working/TutorialCanvas/Offset/ScrollPanel/ScrollPanel 1", "wait 0.5",
				"click Working/TutorialCanvas/Offset/ScrollPanel/ConfirmButton/Button", "wait 1");
			Assert.False(Shown("Working/TutorialCanvas"));
			Assert.True(Shown(Header + "DeliveryButton"));

			Restart();
			ToWorking();
			Assert.False(Shown("Working/TutorialCanvas"));
			// The first visit also gave the player runs 1 and 2, and both come back after the
			// restart.
			Assert.Equal(new[] { 1, 2 }, UserShiireInfoConst.Instance.myShiireSetList.shiireSetList.Select(x => x.shiireInfo.shiireId));
		}

		[Fact]
		public void SupplyRunListsConfirmsCountsAndEnds()
		{
			FinishTutorial();
			Do("click " + Header + "DeliveryButton");
			Assert.Equal("近海捕鱼", TextAt(SiireList + "shiire_1/Background/Content/Title"));
			Assert.Equal("时间：00:20", TextAt(SiireList + "shiire_1/Background/Content/Info_2"));
			// Run 3 is listed as "?" with its button hidden, while run 2's button is shown but not
			// interactable.
			Assert.Equal("?", TextAt(SiireList + "shiire_3/Background/Content/Title"));
			Assert.Contains("not interactable", Printed("click " + SiireList + "shiire_2/Background/Content/Button"));
			Assert.Contains("not shown", Printed("click " + SiireList + "shiire_3/Background/Content/Button"));

			Do("click " + SiireList + "shiire_1/Background/Content/Button");
			Assert.Equal("近海捕鱼", TextAt("Working/SiireCanvas/ConfirmOffset/Background/ContentPanel/Siire/Background/Content/Title"));
			Do("click Working/SiireCanvas/ConfirmOffset/Background/NoButton");
			Assert.True(Shown("Working/SiireCanvas/Offset"));
			Do("click Working/SiireCanvas/Offset/CloseButton");
			Assert.False(Shown("Working/SiireCanvas"));

			StartRun(1);
			Assert.False(Shown(Header + "DeliveryButton"));
			// One fish is caught after about 1.05 seconds. The countdown then reads 19 seconds
			// left, money equals that fish's score, the catch counts as the player's, and the
			// run's tally matches the book.
			double score = CatchOneFish();
			Assert.Equal("剩余：00:19", TextAt(Header + "DeliveryCountdown/Background/Time"));
			Assert.Equal(score, Money);
			Assert.Equal(1, UserWorkingStateConst.Instance.recordModel.humenGetChirimonTotalAmount);
			Assert.Equal(UserWorkingStateConst.Instance.GetChirimonAmout_ALL(), UserIllustratedBookConst.Instance.GetChirimonAmout_ALL());
			Do("wait 2");
			// After two more seconds, the money label shows the score.
			Assert.Equal("金钱：" + score + "元", TextAt(Header + "DeliveryCountdown/Background/Money"));

			// 1.05 + 2 + 17.5 is just over twenty seconds, so the run has ended and the result
			// lists the one fish at its score.
			Do("wait 17.5");
			Assert.True(Shown("Working/ResultCanvas"));
			Assert.Equal(1, At(ResultInfo + "ItemList/ContentsPanel").transform.childCount);
			Assert.Equal("出货价格：" + score + "元", TextAt(ResultInfo + "Info_2"));
			Assert.False(string.IsNullOrEmpty(TextAt(ResultInfo + "Info_4")));
			// The quota line gives 100 money and 50 percent of the book, the same terms that
			// FactoryLevelsOpenOnMoneyAndBook needs to open level 2.
			Assert.Equal("<color=blue>100</color>元／图鉴<color=red>50%</color>完成", TextAt(ResultInfo + "Info_6"));

			// Closing the result shows an interstitial, ends the run and brings the delivery
			// button back.
			Assert.Contains("[nend] interstitial shown", Printed("click " + ResultInfo + "CloseButton", "wait 1"));
			Assert.False(Shown("Working/ResultCanvas"));
			Assert.False(WorkingContext.Instance.workingService.IsShiireWorking());
			Assert.True(Shown(Header + "DeliveryButton"));
		}

		[Fact]
		public void FishOutOfReachDoesNotCount()
		{
			FinishTutorial();
			StartRun(1);
			MoveCatAway();
			Do("wait 3");
			GameObject fish = At(Chirimoners).transform.GetChild(0).gameObject;
			// After three seconds, the first fish has passed x = -0.6. Tapping it leaves its
			// button interactable and records nothing in the book.
			Assert.True(fish.transform.position.x < -0.6f);
			Do("click " + Engine.PathOf(fish));
			Assert.True(fish.GetComponent<Button>().interactable);
			Assert.Equal(0, UserIllustratedBookConst.Instance.GetAchivementCount());
		}

		[Fact]
		public void HelperCatCatchesFishByItself()
		{
			FinishTutorial();
			StartRun(1);
			Transform cat = At("Working/UICanvas/Offset/Background/DirectorWorking/DirectorCat/Pointer").transform;
			Vector3 home = cat.position;
			CatDirectorHandle director = WorkingContext.Instance.workingView.catDirectorHandle;
			FieldInfo canTry = typeof(CatDirectorHandle).GetField("canGetChirimon", BindingFlags.NonPublic | BindingFlags.Instance);
			Transform belt = At(Chirimoners).transform;

			// A fish the player tapped is not the cat's to try.
			CatchOneFish();
			// With the cat placed on that fish, one frame later canGetChirimon is still true; it
			// is read by reflection because it is private.
			cat.position = belt.GetChild(belt.childCount - 1).position;
			Do("frames 1");
			Assert.True((bool)canTry.GetValue(director));

			// After a try the cat rests one second, however many fish are on the belt.
			MoveCatAway();
			Do("wait 2");
			Assert.True(belt.childCount >= 3);
			// Two seconds put at least three fish on the belt. On the newest fish the flag drops
			// at once, is still down at 0.5 seconds, and is back by 1.1 seconds.
			cat.position = belt.GetChild(belt.childCount - 1).position;
			Do("frames 1");
			Assert.False((bool)canTry.GetValue(director));
			MoveCatAway();
			Do("wait 0.5");
			Assert.False((bool)canTry.GetValue(director));
			Do("wait 0.6");
			Assert.True((bool)canTry.GetValue(director));

			// Left at its home spot for the rest of the run, the cat catches fish on its own,
			// while the player's count stays 1.
			cat.position = home;
			Do("wait 15");
			Assert.True(UserWorkingStateConst.Instance.recordModel.catGetChirionTotalAmount > 0);
			Assert.Equal(1, UserWorkingStateConst.Instance.recordModel.humenGetChirimonTotalAmount);
			Assert.True(UserIllustratedBookConst.Instance.GetChirimonAmout_ALL() > 0);
		}

		[Fact]
		public void PauseCreditsOfflineTimeAndRestartResumesTheRun()
		{
			FinishTutorial();
			StartRun(1);
			MoveCatAway();
			Do("wait 2", "pause");
			FelloPush push = At("FelloPush").GetComponent<FelloPush>();
			// Pausing during the run schedules 18 notifications, one of them keyed WorkingEnd.
			Assert.Equal(18, push.scheduledNotifications.Count);
			Assert.True(push.scheduledNotifications.ContainsKey("WorkingEnd"));

			// Ten seconds in the background.
			WorkingContext.Instance.workingService.SetWorkingPauseTime(DateTime.UtcNow.AddSeconds(-10).Ticks);
			// Resuming credits that time: total money reads 1, the notifications are cleared, and
			// the countdown reads 20 - 2 - 10 = 8 seconds.
			Do("resume", "wait 0.1");
			Assert.Equal(1, Money);
			Assert.Empty(push.scheduledNotifications);
			Assert.Equal("剩余：00:08", TextAt(Header + "DeliveryCountdown/Background/Time"));

			Restart();
			ToWorking();
			// The run is still going after the restart, and nine more seconds end it.
			Assert.True(WorkingContext.Instance.workingService.IsShiireWorking());
			Assert.False(Shown(Header + "DeliveryButton"));
			Do("wait 9");
			Assert.True(Shown("Working/ResultCanvas"));
		}

		[Fact]
		public void ShareTurnsOnTheBonusForThreeMinutes()
		{
			FinishTutorial();
			string printed = Printed("click " + Header + "SNSButton", "wait 1");
			// Sharing prints its text and image path, writes the image, and sets shareStartTime
			// between 170 and 180 seconds ahead.
			Assert.Contains("[SocialConnector] share: " + LabelUtils.GetSNSContants(1) + " | image: " + Application.persistentDataPath + "/image.png", printed);
			Assert.True(System.IO.File.Exists(Application.persistentDataPath + "/image.png"));
			TimeSpan left = new DateTime(UserWorkingStateConst.Instance.shareStartTime) - DateTime.UtcNow;
			Assert.InRange(left.TotalSeconds, 170, 180);

			// The bonus window outlasts a restart.
			Restart();
			ToWorking();
			Do("click " + Header + "DeliveryButton");
			// While the bonus lasts, the run's list item uses its up sprite.
			Assert.Equal("shiire_1_up", At(SiireList + "shiire_1/Background/Image_On").GetComponent<Image>().sprite.name);
			Do("click " + SiireList + "shiire_1/Background/Content/Button", "click Working/SiireCanvas/ConfirmOffset/Background/YesButton");
			CatchOneFish();
			// A restart in the middle of the run keeps the fish just caught and the bonus.
			Restart();
			ToWorking();
			MoveCatAway();
			// run is the money after the restart. At the end, the result's price and the total
			// money are both run * 2.
			double run = Money;
			Assert.Equal("金钱：" + run + "元", TextAt(Header + "DeliveryCountdown/Background/Money"));
			Do("wait 19.5");
			Assert.Equal("出货价格：" + run * 2 + "元", TextAt(ResultInfo + "Info_2"));
			Assert.Equal(run * 2, Money);
		}

		[Fact]
		public void RewardMovieDoublesTheResult()
		{
			FinishTutorial();
			StartRun(1);
			double score = CatchOneFish();
			// Confirming the movie closes its dialog and doubles both the result's price and the
			// total money.
			Do("wait 19.5", "click " + ResultInfo + "MovieReword/PlayMovie");
			Assert.True(Shown("Working/MovieConfirmCanvas"));
			Do("click Working/MovieConfirmCanvas/ConfirmOffset/Background/YesButton");
			Assert.False(Shown("Working/MovieConfirmCanvas"));
			Assert.Equal("出货价格：" + score * 2 + "元", TextAt(ResultInfo + "Info_2"));
			Assert.Equal(score * 2, Money);
			// The movie pays once: it is not offered again.
			Assert.False(Shown(ResultInfo + "MovieReword/PlayMovie"));
		}

		[Fact]
		public void ResultShowsNoQuotaOnceEveryLevelIsOpen()
		{
			FinishTutorial();
			// Levels 2 and 3 are opened directly, so no next level is left to name. A run with no
			// catch still ends by 20.5 seconds and closes normally.
			UserFactoryConst.Instance.AddMyFactoryByLebel(2);
			UserFactoryConst.Instance.AddMyFactoryByLebel(3);
			UserFactoryConst.Instance.CheckOpenEquipmentLevel();
			StartRun(1);
			Do("wait 20.5");
			Assert.Equal("没有标准", TextAt(ResultInfo + "Info_6"));
			Do("click " + ResultInfo + "CloseButton");
			Assert.False(WorkingContext.Instance.workingService.IsShiireWorking());
		}

		[Fact]
		public void DebugPanelAddsMoneyFillsTheBookAndSaves()
		{
			FinishTutorial();
			string list = "Working/DebugCanvas/Offset/Background/List/ContentPanel/";
			// The debug buttons add 100000 money and record two fish, which is 50 percent of the
			// book. After a restart both are back, and level 2 can open.
			Do("click Working/DebugCanvas/Button", "click " + list + "Money/Background/Button", "click " + list + "IllustratedBook/Background/Button");
			Assert.Equal("100000", TextAt(list + "Money/Background/MoneyText"));
			Assert.Equal(50, UserIllustratedBookConst.Instance.GetAchievementPersent());
			Assert.True(Shown(list + "IllustratedBook/Background/FixText"));
			Do("click Working/DebugCanvas/Offset/CloseButton");
			Assert.False(Shown("Working/DebugCanvas/Offset"));

			Restart();
			ToWorking();
			Assert.Equal(100000, Money);
			Assert.Equal(2, UserIllustratedBookConst.Instance.GetAchivementCount());
			Assert.True(UserFactoryConst.Instance.CanNextLebelOpen());
		}

		[Fact]
		public void ConveyorMovesOnlyDuringRunAndRecyclesNodes()
		{
			FinishTutorial();
			Transform conveyor = At("Working/UICanvas/Offset/Center/Machine/Conveyor").transform;
			Do("wait 1");
			// Before a run the conveyor stays at 0, with its second node at 850.
			Assert.Equal(0f, conveyor.localPosition.x);
			Assert.Equal(850f, conveyor.GetChild(1).localPosition.x);

			StartRun(1);
			Do("wait 1");
			Assert.True(conveyor.localPosition.x < 0);
			// Nodes sit 850 apart, and one the belt has carried past jumps ahead by 1700: at -860,
			// node 0 goes from 0 to 1700; at -1710, node 1 goes from 850 to 2550.
			conveyor.localPosition = new Vector3(-860, 0, 0);
			Do("frames 1");
			Assert.Equal(1700f, conveyor.GetChild(0).localPosition.x);
			conveyor.localPosition = new Vector3(-1710, 0, 0);
			Do("frames 1");
			Assert.Equal(2550f, conveyor.GetChild(1).localPosition.x);
		}
	}
}
