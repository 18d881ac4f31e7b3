/*
 * Checks each job the way a player reaches it: Open loads a scene, Tap works a named object, and
 * the test reads back textures, labels, grid lines, the loaded level, PlayerPrefs and UserData.
 * The Play constructor runs once per test, so Store.paid starts false and coins, unlocks and the
 * rate counter start at zero. Tests that loop over scenes reset PlayerPrefs or Store.paid at the
 * top of each round, because the earlier round has changed them.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// One short test a job, through the example's scenes as the game joins them.
/// </summary>
public class JobTests : Play {
	/// <summary>
	/// The gallery test writes its files into this folder and removes them again in its finally
	/// block.
	/// </summary>
	const string CAMERA = "/sdcard/DCIM/Camera/";

	[Fact]
	public void SoundButtonPausesSwapsTheIconAndStoresIt() {
		Open(Constants.SCENE_MAIN);
		UITexture icon = Find<UITexture>("btnSound");
		Tap("btnSound");
		Assert.True(AudioListener.pause);
		// While sound is paused, the icon's texture is named audio_on and Audio is stored as 0; a
		// second tap reverses all three.
		Assert.Equal("audio_on", icon.mainTexture.name);
		Assert.Equal(0, PlayerPrefs.GetInt("Audio"));
		Tap("btnSound");
		Assert.False(AudioListener.pause);
		Assert.Equal("audio_off", icon.mainTexture.name);
		Assert.Equal(1, PlayerPrefs.GetInt("Audio"));
	}

	[Fact]
	public void RateButtonUnlocksCharacter3AndOpensTheStorePage() {
		Open(Constants.SCENE_MAIN);
		Tap("btnRate");
		Assert.True(UserData.Instance.IsUnlockedItem(3));
		// The whole list is compared, so this passes only if the rate page was the single URL
		// opened.
		Assert.Equal(new[] { Constants.RATE_APP }, Engine.OpenedURLs);
	}

	[Fact]
	public void GalleryButtonAndConfirmOpenTheGallery() {
		Open(Constants.SCENE_MAIN);
		Tap("btnGallery");
		Assert.Equal("GalleryScene", Application.loadedLevelName);
		Open(Constants.SCENE_GAME_PLAY_3);
		Tap("btnNo");
		Assert.False(OnScreen("Confirm"));
		// Reopening the scene brings Confirm back after No has hidden it, so the Yes branch can be
		// tried.
		Open(Constants.SCENE_GAME_PLAY_3);
		Tap("btnYes");
		Assert.Equal("GalleryScene", Application.loadedLevelName);
	}

	[Fact]
	public void GalleryShowsThePngPhotosLastListedFirstAndGoesBack() {
		// Records whether /sdcard was absent beforehand, so that the finally block deletes the
		// whole tree only if this test created it.
		bool made = !Directory.Exists("/sdcard");
		Directory.CreateDirectory(CAMERA);
		// The .txt file must be left out of the gallery, which expects only .png files.
		string[] files = { CAMERA + "wide.png", CAMERA + "tall.png", CAMERA + "notes.txt" };
		try {
			WritePng(files[0], 640, 480);
			WritePng(files[1], 200, 320);
			File.WriteAllText(files[2], "not a photo");
			Open("GalleryScene");
			// Directory.GetFiles promises no order, so the expected order is built the same way at
			// run time: reversed, then filtered to .png. If GetFiles gives wide, tall, notes, the
			// line must read "Item 200x320 Item 640x480".
			string[] listed = Directory.GetFiles(CAMERA).Reverse().Where(file => file.EndsWith(".png")).ToArray();
			Assert.Equal(2, listed.Length);
			// Each size in the expected line is the one WritePng put in that file's header, so the
			// line shows the sizes were read from the files.
			Assert.Equal(string.Join(" ", listed.Select(file => file == files[0] ? "Item 640x480" : "Item 200x320")), Grid("gridGallery"));
			Tap("btnBack");
			Assert.Equal(Constants.SCENE_MAIN, Application.loadedLevelName);
		} finally {
			foreach (string file in files) {
				File.Delete(file);
			}
			if (made) {
				Directory.Delete("/sdcard", true);
			}
		}
	}

	/// <summary>
	/// WritePng writes 29 bytes, more than the 24 that WWW reads. Width and height go big-endian at
	/// offsets 16 and 20, using only their two low bytes, so values up to 65535 survive the round
	/// trip; 640 is written as 0, 0, 2, 128.
	/// </summary>
	static void WritePng(string path, int width, int height) {
		byte[] png = { 0x89, 0x50, 0x4E, 0x47, 0x0D, 0x0A, 0x1A, 0x0A, 0, 0, 0, 13, 0x49, 0x48, 0x44, 0x52,
			0, 0, (byte)(width >> 8), (byte)width, 0, 0, (byte)(height >> 8), (byte)height, 8, 6, 0, 0, 0 };
		File.WriteAllBytes(path, png);
	}

	[Fact]
	public void ChoosePlayerShowsEightCharactersAndOpensTheChosenOne() {
		Open(Constants.SCENE_CHOOSE_PLAYER);
		// Characters 1 and 2 start free, and 3 to 8 are marked locked. Tapping locked 4 only fills
		// the unlock question, while free 1 loads step one in its default outfit; there is no hat,
		// so Worn gives "".
		Assert.Equal("1 2 3* 4* 5* 6* 7* 8*", Grid("gridChoosePlayer"));
		Tap("4");
		Assert.Equal("Unlock Angela?", Find<UILabel>("lblWhatUnlock").text);
		Tap("1");
		Assert.Equal(Constants.SCENE_GAME_PLAY_1, Application.loadedLevelName);
		Assert.Equal(new[] { "h1@2x", "s1@2x", "so1@2x", "body1@2x", "hand1@2x", "" },
			new[] { Worn("toc"), Worn("ao"), Worn("giay"), Worn("body"), Worn("hand"), Worn("mu") });
		Open(Constants.SCENE_CHOOSE_PLAYER);
		Tap("btnHome");
		Assert.Equal(Constants.SCENE_MAIN, Application.loadedLevelName);
	}

	[Fact]
	public void UnlockDialogUnlocksAPartACharacterOrEverythingOnlyWhenPaid() {
		Open(Constants.SCENE_GAME_PLAY_1);
		// gridToc/1 is locked, so tapping it opens pnUnlock. Unpaid, btnUnlockIt leaves the panel
		// up and the item locked. Paid, it frees every hair item but not the skirts. btnUnlockAll
		// then frees skirts, clogs and VATPHAM, a part of step two.
		Tap("gridToc/1");
		Tap("btnUnlockIt");
		Assert.True(OnScreen("pnUnlock"));
		Assert.Contains("1*", Grid("gridToc"));
		Store.paid = true;
		Tap("btnUnlockIt");
		Assert.False(OnScreen("pnUnlock"));
		Assert.DoesNotContain("*", Grid("gridToc"));
		Assert.Contains("*", Grid("gridAo"));
		Tap("gridAo/1");
		Tap("btnUnlockAll");
		Assert.False(OnScreen("pnUnlock"));
		Assert.DoesNotContain("*", Grid("gridAo") + Grid("gridGiay"));
		Assert.True(UserData.Instance.IsUnlockedItem(UnlockItemController.ITEM.VATPHAM));

		// Clearing PlayerPrefs locks everything again, but Store.paid stays true, so this unlock
		// buys only character 5.
		PlayerPrefs.DeleteAll();
		Open(Constants.SCENE_CHOOSE_PLAYER);
		Tap("5");
		Tap("btnUnlockIt");
		Assert.Equal("1 2 3* 4* 5 6* 7* 8*", Grid("gridChoosePlayer"));
	}

	[Fact]
	public void CoinPacksAddToBothLabelsOnlyWhenPaid() {
		Open(Constants.SCENE_CHOOSE_PLAYER);
		// The chooser's own coin label is separate from pnGetCoin/lblCoin, and both must follow
		// the total. An unpaid pack adds nothing. Paid packs run the total through 140, 550, 1450,
		// 3450 and 13450.
		UILabel screenCoin = Find<ChoosePlayerController>(Constants.SCENE_CHOOSE_PLAYER).lblCoin;
		Tap("btnCoin");
		Assert.True(OnScreen("pnGetCoin"));
		Tap("Coin140");
		Assert.Equal("0", Find<UILabel>("pnGetCoin/lblCoin").text);
		Assert.Equal(0, UserData.Instance.GetUserCoint());
		Store.paid = true;
		int total = 0;
		foreach (int pack in new[] { 140, 410, 900, 2000, 10000 }) {
			Tap("Coin" + pack);
			total += pack;
			Assert.Equal(total.ToString(), Find<UILabel>("pnGetCoin/lblCoin").text);
			Assert.Equal(total.ToString(), screenCoin.text);
		}
		Tap("black");
		Assert.False(OnScreen("pnGetCoin"));
	}

	[Fact]
	public void StepOneDressesUndoesMovesOnAndDropsTheOutfitGoingBack() {
		Open(Constants.SCENE_CHOOSE_PLAYER);
		Tap("1");
		Tap("btnToc");
		// btnToc shows only the hair shop. Free item 3 is worn at once, while locked item 1 only
		// asks to be unlocked and h3 stays on. Undo returns to h1.
		Assert.Equal(new[] { true, false, false }, new[] { OnScreen("pn_TocShop_Wrap"), OnScreen("pn_AoShop_Wrap"), OnScreen("pn_GiayShop_Wrap") });
		Tap("gridToc/3");
		Assert.Equal("h3@2x", Worn("toc"));
		Tap("gridToc/1");
		Assert.Equal("Unlock hair?", Find<UILabel>("lblWhatUnlock").text);
		Assert.Equal("h3@2x", Worn("toc"));
		Tap("btnClose");
		Assert.False(OnScreen("pnUnlock"));
		Tap("btnUndo");
		Assert.Equal("h1@2x", Worn("toc"));
		Tap("gridToc/6");
		Tap("btnNext");
		Assert.Equal(Constants.SCENE_GAME_PLAY_2, Application.loadedLevelName);
		Assert.Equal("h6@2x", Worn("toc"));
		Tap("btnBack");
		Tap("btnBack");
		// After two Backs (step two, then step one), the chooser is loaded and the stored hair in
		// UserUsing is empty.
		Assert.Equal(Constants.SCENE_CHOOSE_PLAYER, Application.loadedLevelName);
		Assert.Equal("", Find<UserUsing>(Constants.USER_USING).Toc);
	}

	[Fact]
	public void StepTwoDressesKeepsItGoingBackAndMovesOn() {
		Open(Constants.SCENE_CHOOSE_PLAYER);
		Tap("1");
		Tap("btnNext");
		Tap("gridKinh/2");
		// Earrings chosen in step two survive going back to step one, and two Nexts then reach
		// step three.
		Assert.Equal("ga2@2x", Worn("kinh"));
		Tap("btnBack");
		Assert.Equal(Constants.SCENE_GAME_PLAY_1, Application.loadedLevelName);
		Assert.Equal("ga2@2x", Worn("kinh"));
		Tap("btnNext");
		Tap("btnNext");
		Assert.Equal(Constants.SCENE_GAME_PLAY_3, Application.loadedLevelName);
	}

	[Fact]
	public void RateGateUnlocksThePartOnYesAndNothingOnNo() {
		Open(Constants.SCENE_GAME_PLAY_2);
		Tap("btnMu");
		Assert.True(OnScreen("pnRate"));
		Tap("btnNo");
		Assert.False(OnScreen("pnRate"));
		Assert.False(UserData.Instance.IsUnlockedItem(UnlockItemController.ITEM.MU));
		Open("GalleryScene");
		Open(Constants.SCENE_GAME_PLAY_2);
		Tap("btnKhuyenTai");
		Tap("btnNo");
		// The popup shows only while RateHelper.count is 0, and the first tap on btnMu left it at
		// 1, so it is set back here for the Yes branch.
		RateHelper.Instance.count = 0;
		Tap("btnMu");
		Tap("btnYes");
		Assert.False(OnScreen("pnRate"));
		// Yes unlocks the hat alone, stores RATE_APP as 1, opens the rate page once and leaves no
		// lock in gridMu.
		Assert.True(UserData.Instance.IsUnlockedItem(UnlockItemController.ITEM.MU));
		Assert.False(UserData.Instance.IsUnlockedItem(UnlockItemController.ITEM.KINH));
		Assert.Equal(1, PlayerPrefs.GetInt(Constants.RATE_APP));
		Assert.Equal(new[] { Constants.RATE_APP }, Engine.OpenedURLs);
		Assert.DoesNotContain("*", Grid("gridMu"));
	}

	[Fact]
	public void SurpriseButtonsDressTheirOwnPartForTenCoins() {
		// The player starts with 75 coins, and each of the seven surprises costs 10, leaving 5. An
		// eighth tap with 5 coins opens pnGetCoin and takes nothing. Kinh and the parts after it
		// live in step two. part[2] is the prefix of the worn name, followed by any number.
		UserData.Instance.SetUserCoint(75);
		Open(Constants.SCENE_GAME_PLAY_1);
		string[][] parts = { new[] { "Toc", "toc", "h" }, new[] { "Ao", "ao", "s" }, new[] { "Giay", "giay", "so" },
			new[] { "Kinh", "kinh", "ga" }, new[] { "Mu", "mu", "ha" }, new[] { "Rau", "rau", "be" }, new[] { "VatPham", "vatpham", "f" } };
		foreach (string[] part in parts) {
			if (part[0] == "Kinh") {
				Open(Constants.SCENE_GAME_PLAY_2);
			}
			Tap(part[0]);
			Assert.Matches("^" + part[2] + "[0-9]+@2x$", Worn(part[1]));
		}
		Assert.Equal("5", Find<UILabel>("lblCoin").text);
		Tap("Mu");
		Assert.True(OnScreen("pnGetCoin"));
		Assert.Equal(5, UserData.Instance.GetUserCoint());
	}

	[Fact]
	public void SurpriseBringsEveryItemFrom1To20() {
		// Play seeds Random with 1, so the 500 taps repeat on each run, and 10000 coins pay for
		// all of them. The number in a name like "h7@2x" is 7, and every value from 1 to 20 must
		// turn up.
		UserData.Instance.SetUserCoint(10000);
		Open(Constants.SCENE_GAME_PLAY_1);
		var seen = new System.Collections.Generic.SortedSet<int>();
		for (int i = 0; i < 500; i++) {
			Tap("Toc");
			seen.Add(int.Parse(Worn("toc").Substring(1).Replace("@2x", "")));
		}
		Assert.Equal(Enumerable.Range(1, 20), seen);
	}

	[Fact]
	public void RewardVideoAndChartboostEachAddTenCoinsInBothSteps() {
		// Each round clears PlayerPrefs, so coins go 0, 10, 20. The chooser's chartboost tap
		// leaves the total at the 20 that step two left.
		foreach (string scene in new[] { Constants.SCENE_GAME_PLAY_1, Constants.SCENE_GAME_PLAY_2 }) {
			PlayerPrefs.DeleteAll();
			Open(scene);
			Tap("btnRewardVideo");
			Assert.Equal("10", Find<UILabel>("lblCoin").text);
			Tap("chartboost");
			Assert.Equal("20", Find<UILabel>("lblCoin").text);
		}
		Open(Constants.SCENE_CHOOSE_PLAYER);
		Tap("chartboost");
		Assert.Equal(20, UserData.Instance.GetUserCoint());
	}

	[Fact]
	public void LockButtonUnlocksEveryGridOfTheStepOnlyWhenPaidAndStaysHidden() {
		string[][] steps = { new[] { Constants.SCENE_GAME_PLAY_1, "gridToc", "gridAo", "gridGiay" },
			new[] { Constants.SCENE_GAME_PLAY_2, "gridKinh", "gridMu", "gridRau", "gridVatPham" } };
		foreach (string[] step in steps) {
			PlayerPrefs.DeleteAll();
			Store.paid = false;
			Open(step[0]);
			Tap("btnLock");
			Assert.True(OnScreen("btnLock"));
			Store.paid = true;
			Tap("btnLock");
			Assert.False(OnScreen("btnLock"));
			Assert.DoesNotContain("*", string.Concat(step.Skip(1).Select(Grid)));
			Open(step[0]);
			Assert.False(OnScreen("btnLock"));
		}
	}
}
