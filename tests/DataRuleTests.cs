/*
 * Checks the game's data rules by calling its singletons, services and label helpers directly, on
 * the game GameTest has already started with an empty save folder. Each fact adds records, then
 * reads back sums, caps, lookups and fallbacks. Some reload from the save, through a service or
 * Restart, to show that a change was written.
 */
using System.Collections.Generic;
using System.Linq;
using Xunit;

namespace Tests
{
	public class DataRuleTests : GameTest
	{
		static UserWorkingStateConst State { get { return UserWorkingStateConst.Instance; } }

		[Fact]
		public void CollectionBookAddsCapsAndCounts()
		{
			UserIllustratedBookConst book = UserIllustratedBookConst.Instance;
			book.AddChirimonToIllustratedBook(1000001, 3, 1);
			book.AddChirimonToIllustratedBook(1000001, 3, 1);
			// Adds to one id are summed, so 3 + 3 gives 6. Id 1000003 starts at 999999999999999,
			// and the later 5 leaves it there: that is the cap the next assertions read.
			book.AddChirimonToIllustratedBook(1000003, 999999999999999d, 2);
			book.AddChirimonToIllustratedBook(1000003, 5, 2);
			Assert.Equal(6, book.GetIllustratedBookInfo(1000001).chirimonAmount);
			Assert.Equal(999999999999999d, book.GetIllustratedBookInfo(1000003).chirimonAmount);
			Assert.Equal(50, book.GetAchievementPersent());
			Assert.Single(book.GetIllustratedBookInfoByChirimonType(ChirimonType.Rare));

			IllustratedBookService service = new IllustratedBookService();
			// A recorded id gives its summed amount. A master id not yet recorded gives its name
			// with amount 0, and an id absent from the master gives null.
			Assert.Equal(6, service.GetChirimonIllustratedBookDetailInfo(1000001).chirimonAmount);
			Assert.Equal("竹荚鱼", service.GetChirimonIllustratedBookDetailInfo(1000002).chirimonName);
			Assert.Equal(0, service.GetChirimonIllustratedBookDetailInfo(1000002).chirimonAmount);
			Assert.Null(service.GetChirimonIllustratedBookDetailInfo(42));

			// Saved on every add, and read back.
			book.illustratedBookModel.illustratedBookList.Clear();
			// Reloading refills the emptied list from the save, so the count is 2 again.
			Assert.True(service.GetIllustratedBookInfo());
			Assert.Equal(2, UserIllustratedBookConst.Instance.GetAchivementCount());
		}

		[Fact]
		public void RunTallyAddsAndFallsBackToFullProbability()
		{
			State.AddChirimon(1000002, 1, 1);
			State.AddChirimon(1000002, 2, 1);
			// The same summing and cap apply here: 1 + 2 for 1000002, while 999999999999999 + 1
			// stays at the cap.
			State.AddChirimon(1000004, 999999999999999d, 3);
			State.AddChirimon(1000004, 1, 3);
			Assert.Equal(3 + 999999999999999d, State.GetChirimonAmout_ALL());
			Assert.Equal(10000, State.WorkingChirimonProbabilitySum());
			// After the reset with 3, exactly ids 1000003 and 1000004 remain, in that order.
			State.ResetWorkingChirimonProbability(3);
			Assert.Equal(new[] { 1000003, 1000004 }, State.workingChirimonProbabilityList.Select(x => x.chirimonId));
		}

		[Fact]
		public void FactoryLevelsOpenOnMoneyAndBook()
		{
			UserFactoryConst factory = UserFactoryConst.Instance;
			factory.CheckOpenEquipmentLevel();
			Assert.Equal(1, State.recordModel.nextOpenEquipmentLevel);
			// Level 0 and level 9 are refused; level 1 is accepted once, then refused.
			Assert.False(factory.AddMyFactoryByLebel(0));
			Assert.True(factory.AddMyFactoryByLebel(1));
			Assert.False(factory.AddMyFactoryByLebel(1));
			Assert.False(factory.AddMyFactoryByLebel(9));
			factory.CheckOpenEquipmentLevel();
			Assert.Equal(2, State.recordModel.nextOpenEquipmentLevel);
			Assert.True(factory.HaveNextLabel());

			// 100 money alone does not open level 2; 100 money plus two recorded fish does.
			State.AddTotalMoney(100);
			Assert.False(factory.CanNextLebelOpen());
			UserIllustratedBookConst.Instance.AddChirimonToIllustratedBook(1000001, 1, 1);
			UserIllustratedBookConst.Instance.AddChirimonToIllustratedBook(1000002, 1, 1);
			Assert.True(factory.CanNextLebelOpen());

			Assert.False(factory.AddMyFactoryInfo(0));
			Assert.False(factory.AddMyFactoryInfo(101));
			Assert.False(factory.AddMyFactoryInfo(999));
			Assert.True(factory.AddMyFactoryInfo(103));
			Assert.Equal(103, factory.GetMyFactoryInfo(103).factoryId);
			// Owning level 3's factory, the top level in the master, moves the opened and next
			// levels both to 3, so nothing is left to open.
			factory.CheckOpenEquipmentLevel();
			Assert.Equal(3, State.recordModel.openedEquipmentLevel);
			Assert.Equal(3, State.recordModel.nextOpenEquipmentLevel);
			Assert.False(factory.HaveNextLabel());
			Assert.Null(factory.GetNextLevelFactoryInfo());
			Assert.False(factory.CanNextLebelOpen());
		}

		[Fact]
		public void StoriesAreRecordedOnce()
		{
			UserRecordStoryInfoConst stories = UserRecordStoryInfoConst.Instance;
			// A story is recorded only once. An unknown level is refused, and an empty id finds
			// nothing.
			Assert.True(stories.AddStoryInfoByLevel(1));
			Assert.False(stories.AddStoryInfoByLevel(1));
			Assert.False(stories.AddStoryInfoByLevel(9));
			Assert.Equal("第一条鱼", stories.GetStorySetInfo("story1").recordStoryInfo.title);
			Assert.Null(stories.GetStorySetInfo(string.Empty));
			Assert.Equal("story0", Mst_StoryConst.Instance.masterStoryList[0].story_id);
		}

		[Fact]
		public void MasterLookups()
		{
			Assert.Equal("进军市场", Mst_RecordMessageConst.Instance.GetRecordModel(2).recordTitle);
			// Unknown ids give null or 0 rather than throwing.
			Assert.Null(Mst_RecordMessageConst.Instance.GetRecordModel(9));
			Assert.Equal(3, Mst_ChirimonConst.Instance.GetChirimonType(1000004));
			Assert.Equal(2, Mst_ChirimonConst.Instance.GetChirimonCount(ChirimonType.Normal));
			Assert.Single(Mst_ChirimonConst.Instance.GetChirimonListToChirimonType(ChirimonType.SuperRare));
			Assert.Equal(0, Mst_ChirimonConst.Instance.GetChirimonScoreFactor(42));
			Assert.Equal(2, Mst_ChirimonConst.Instance.GetChirimonAmountCountupFactor(1000003));
			Assert.Equal(3, Mst_FactoryConst.Instance.GetMaxFactoryLebel());
			Assert.Equal(2, Mst_FactoryConst.Instance.GetFactoryModelByFactoryId(102).factoryLevel);
		}

		[Fact]
		public void OwnedRunsOutsideTheirWindowAreDropped()
		{
			UserShiireInfoConst.Instance.AddShiireInfoByLevel(1);
			UserShiireInfoConst.Instance.AddShiireInfoByLevel(1);
			List<ShiireSetModel> owned = UserShiireInfoConst.Instance.myShiireSetList.shiireSetList;
			Assert.Equal(2, owned.Count);
			Assert.Equal(3, owned[0].chirimonInfo.Count);
			// An end time in the past puts the second run outside its window. Saving and reloading
			// through the service then keeps only run 1.
			owned[1].shiireInfo.eventTo = "2000/01/01 00:00:00";
			WorkingService service = new WorkingService();
			service.SetMyShiireListInfo();
			Assert.True(service.GetMyShiireListInfo());
			Assert.Equal(new[] { 1 }, UserShiireInfoConst.Instance.myShiireSetList.shiireSetList.Select(x => x.shiireInfo.shiireId));
		}

		[Fact]
		public void SettingsStoreSoundAsOnAndSurviveRestart()
		{
			// SetSoundBgm(true) stores 0. After saving and a restart, GetSoundBgm(1) reads false,
			// tutorial completion reads true, and the untouched SE setting reads true.
			UserOtherConst.Instance.SetSoundBgm(true);
			Assert.Equal(0, UserOtherConst.Instance.UserOtherInfo.SoundBgm);
			UserOtherConst.Instance.SetTutorialCompletion(true);
			new OtherService().UpdateUserOtherInfo();
			Restart();
			Assert.False(UserOtherConst.Instance.GetSoundBgm(1));
			Assert.True(UserOtherConst.Instance.GetTutorialCompletion(1));
			Assert.True(UserOtherConst.Instance.GetSoundSe(1));
		}

		[Fact]
		public void LabelsFormatAndFallBack()
		{
			// An empty format gives null. Advice 0 falls back to advice 1, and SNS text 99 falls
			// back to text 1.
			Assert.Null(LabelUtils.LabelFormat(""));
			Assert.Equal("金钱：1,234元", LabelUtils.LabelFormat("金钱：{0}元", string.Format("{0:#,0}", 1234d)));
			Assert.Equal(LabelUtils.GetResultAdvice(1), LabelUtils.GetResultAdvice(0));
			Assert.Equal("分享的话，销售额就会上升！介绍给你们朋友吧！", LabelUtils.GetResultAdvice(8));
			Assert.Equal(LabelUtils.GetSNSContants(1), LabelUtils.GetSNSContants(99));
		}
	}
}
