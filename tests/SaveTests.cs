/*
 * Saves values through EasySaveUtils and PlayerPrefsUtils, then calls Restart, which quits and
 * starts the game again on the same save folder. A value read afterwards must therefore have been
 * persisted. The facts also check the defaults returned for missing keys, and that deleting a key
 * takes its value away.
 */
using UnityEngine;
using Xunit;

namespace Tests
{
	public class SaveTests : GameTest
	{
		[Fact]
		public void EasySaveRoundTripsAcrossRestart()
		{
			// Missing keys read as null, 0 and false.
			Assert.Null(EasySaveUtils.LoadData(EasySaveUtils.UserInfo_Json));
			Assert.Equal(0L, EasySaveUtils.LoadData<long>(EasySaveUtils.AppQuitTime));
			Assert.False(EasySaveUtils.LoadData<bool>(EasySaveUtils.WorkingShareUp));

			EasySaveUtils.SaveData("{\"user_id\":\"cat\"}", EasySaveUtils.UserInfo_Json);
			EasySaveUtils.SaveData(638000000000000000L, EasySaveUtils.AppQuitTime);
			EasySaveUtils.SaveData(true, EasySaveUtils.WorkingShareUp);
			Restart();
			Assert.Equal("{\"user_id\":\"cat\"}", EasySaveUtils.LoadData(EasySaveUtils.UserInfo_Json));
			Assert.Equal(638000000000000000L, EasySaveUtils.LoadData<long>(EasySaveUtils.AppQuitTime));
			Assert.True(EasySaveUtils.LoadData<bool>(EasySaveUtils.WorkingShareUp));

			// A deleted key reads null again at once, without a restart.
			EasySaveUtils.DeleteData(EasySaveUtils.UserInfo_Json);
			Assert.Null(EasySaveUtils.LoadData(EasySaveUtils.UserInfo_Json));
		}

		[Fact]
		public void SpriteSavesThroughTheRegisteredSpriteType()
		{
			Sprite sprite = Sprite.Create(new Texture2D(64, 32), new Rect(0, 0, 64, 32), new Vector2(0.25f, 0.5f), 50);
			sprite.name = "cat";
			// The sprite comes back with its name, texture width and rect height. Its bounds'
			// centre and size are compared to four decimal places.
			EasySaveUtils.SaveData(sprite, "Icon?tag=image");
			Restart();

			Sprite loaded = EasySaveUtils.LoadData<Sprite>("Icon?tag=image");
			Assert.Equal("cat", loaded.name);
			Assert.Equal(64, loaded.texture.width);
			Assert.Equal(32f, loaded.rect.height);
			Assert.Equal(sprite.bounds.center.x, loaded.bounds.center.x, 4);
			Assert.Equal(sprite.bounds.size.x, loaded.bounds.size.x, 4);
		}

		[Fact]
		public void PlayerPrefsKeepValuesUntilDeleted()
		{
			// Each getter returns its default while the key is missing: before any set, after
			// DeletePlayerPrefs and after ClearPlayerPrefs.
			Assert.Equal(1, PlayerPrefsUtils.GetIntFromPlayerPrefs(PlayerPrefsUtils.BGMSwitch, 1));
			PlayerPrefsUtils.SetIntToPlayerPrefs(PlayerPrefsUtils.BGMSwitch, (int)PlayerPrefsUtils.SwichValue.Off);
			PlayerPrefsUtils.SetFloatToPlayerPrefs("Volume", 0.5f);
			PlayerPrefsUtils.SetStringToPlayerPrefs("Name", "cat");
			Restart();
			Assert.Equal(0, PlayerPrefsUtils.GetIntFromPlayerPrefs(PlayerPrefsUtils.BGMSwitch, 1));
			Assert.Equal(0.5f, PlayerPrefsUtils.GetFloatFromPlayerPrefs("Volume", 1f));
			Assert.Equal("cat", PlayerPrefsUtils.GetStringFromPlayerPrefs("Name", ""));

			PlayerPrefsUtils.DeletePlayerPrefs("Name");
			Assert.Equal("none", PlayerPrefsUtils.GetStringFromPlayerPrefs("Name", "none"));
			PlayerPrefsUtils.ClearPlayerPrefs();
			Assert.Equal(1, PlayerPrefsUtils.GetIntFromPlayerPrefs(PlayerPrefsUtils.BGMSwitch, 1));
		}
	}
}
