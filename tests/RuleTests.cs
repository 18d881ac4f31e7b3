/*
 * Checks the rules below the jobs: UserData's stored unlocks and purchases, Helper's texture
 * paths, RateHelper's gate, and the scene scripts' rules. Each class derives from Play, so every
 * test starts with empty PlayerPrefs, Store unpaid and the rate count at 0. Unlock state is read
 * as 13 flags, seven parts then characters 3 to 8, so a single assert covers all of them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;
using ITEM = UnlockItemController.ITEM;

public class UserDataTests : Play {
	static readonly ITEM[] PARTS = { ITEM.TOC, ITEM.MU, ITEM.KINH, ITEM.RAU, ITEM.AO, ITEM.GIAY, ITEM.VATPHAM };
	/// <summary>
	/// PART_PRODUCTS lines up with PARTS by index: the product at index i is the key for the part
	/// at index i. CHARACTER_PRODUCTS follow as indexes 7 to 12.
	/// </summary>
	static readonly string[] PART_PRODUCTS = { Constants.IAP_UNLOCK_ALL_HAIR, Constants.IAP_UNLOCK_ALL_HAT, Constants.IAP_UNLOCK_ALL_GLASSES,
		Constants.IAP_UNLOCK_ALL_MOUTH, Constants.IAP_UNLOCK_ALL_COAT, Constants.IAP_UNLOCK_ALL_FOOTWEAR, Constants.IAP_UNLOCK_ALL_GLOVES };
	static readonly string[] CHARACTER_PRODUCTS = { Constants.IAP_UNLOCK_CHARACTER_3, Constants.IAP_UNLOCK_CHARACTER_4, Constants.IAP_UNLOCK_CHARACTER_5,
		Constants.IAP_UNLOCK_CHARACTER_6, Constants.IAP_UNLOCK_CHARACTER_7, Constants.IAP_UNLOCK_CHARACTER_8 };

	/// <summary>
	/// What is unlocked, parts then characters 3 to 8, as a string of 0 and 1.
	/// </summary>
	static string Unlocked() {
		// With only RAU and character 5 unlocked, the result is "0001000001000": RAU is at index 3
		// and character 5 at index 9.
		return string.Concat(PARTS.Select(part => UserData.Instance.IsUnlockedItem(part) ? 1 : 0))
			+ string.Concat(Enumerable.Range(3, 6).Select(character => UserData.Instance.IsUnlockedItem(character) ? 1 : 0));
	}

	static string Only(int at) {
		// Only(7) gives seven 0s, a 1, then five 0s, which is character 3 alone; at runs from 0 to
		// 12.
		return new string('0', at) + "1" + new string('0', 12 - at);
	}

	[Fact]
	public void EachUnlockIsFoundUnderItsOwnProductAndNoOther() {
		string[] products = PART_PRODUCTS.Concat(CHARACTER_PRODUCTS).ToArray();
		for (int i = 0; i < products.Length; i++) {
			PlayerPrefs.DeleteAll();
			// Setting one product key to 1 must unlock exactly its item, which shows that unlocks
			// are read from PlayerPrefs under the product id.
			PlayerPrefs.SetInt(products[i], 1);
			Assert.Equal(Only(i), Unlocked());
		}
	}

	[Fact]
	public void TheUnlockOfEverythingOpensEveryPartAndCharacter() {
		PlayerPrefs.SetInt(Constants.IAP_UNLOCK_ALL, 1);
		Assert.Equal(new string('1', 13), Unlocked());
		// QUAN is in neither list, yet the unlock of everything opens it too.
		Assert.True(UserData.Instance.IsUnlockedItem(ITEM.QUAN));
	}

	[Fact]
	public void UnpaidPurchasesStoreNothingAndAnswerFalse() {
		List<bool> answers = new List<bool>();
		// answers.Add is the callback, so the answers are kept in call order.
		UserData.Instance.UnlockItem(ITEM.TOC, answers.Add);
		UserData.Instance.UnlockItem(4, answers.Add);
		UserData.Instance.UnlockAll(answers.Add);
		UserData.Instance.BuyCoin(140, answers.Add);
		Assert.Equal(new[] { false, false, false, false }, answers);
		Assert.Equal(new string('0', 13), Unlocked());
	}

	[Fact]
	public void PaidPurchasesStoreTheirUnlockAndAnswerTrue() {
		Store.paid = true;
		List<bool> answers = new List<bool>();
		UserData.Instance.UnlockItem(ITEM.RAU, answers.Add);
		UserData.Instance.UnlockItem(5, answers.Add);
		UserData.Instance.BuyCoin(900, answers.Add);
		Assert.Equal(new[] { true, true, true }, answers);
		Assert.Equal("0001000" + "001000", Unlocked());
		// Every paid answer is true, yet the stored coin count stays 0 after BuyCoin(900).
		Assert.Equal(0, UserData.Instance.GetUserCoint());
		// QUAN and a pack of 7 answer false even when paid. UnlockAll afterwards opens all 13.
		UserData.Instance.UnlockItem(ITEM.QUAN, answers.Add);
		UserData.Instance.BuyCoin(7, answers.Add);
		Assert.Equal(new[] { false, false }, answers.Skip(3));
		UserData.Instance.UnlockAll(answers.Add);
		Assert.Equal(new string('1', 13), Unlocked());
	}

	[Fact]
	public void ForceUnlocksNeedNoPurchase() {
		UserData.Instance.ForceUnlockItem(ITEM.GIAY);
		UserData.Instance.ForceUnlockChar(8);
		// GIAY is at index 5 and character 8 at index 12.
		Assert.Equal("0000010" + "000001", Unlocked());
	}
}

public class HelperTests : Play {
	/// <summary>
	/// There are nine path builders: one for each of the seven parts, plus body and hand.
	/// </summary>
	static readonly Func<string, string>[] PATHS = { Helper.GetPathOfMu, Helper.GetPathOfToc, Helper.GetPathOfKinh, Helper.GetPathOfRau,
		Helper.GetPathOfAo, Helper.GetPathOfGiay, Helper.GetPathOfVatPham, Helper.GetPathOfBody, Helper.GetPathOfHand };

	[Fact]
	public void ANameGoesToAPathOfItsPartAndComesBack() {
		foreach (Func<string, string> path in PATHS) {
			// Load<Texture> names its placeholder after the last path segment, so getting "h3@2x"
			// back shows each path ends in the name. The Distinct count shows each builder gives
			// its own path.
			Assert.Equal("h3@2x", Resources.Load<Texture>(path("h3@2x")).TryGetName());
		}
		Assert.Equal(PATHS.Length, PATHS.Select(path => path("h3@2x")).Distinct().Count());
	}

	[Fact]
	public void NoTextureStaysNoTexture() {
		Assert.Equal("", Helper.TryGetName(null));
		foreach (Func<string, string> path in PATHS) {
			// TryGetName(null) gives "", so the path ends in "/" and Load<Texture> returns null:
			// an empty slot stays empty.
			Assert.Null(Resources.Load<Texture>(path(Helper.TryGetName(null))));
		}
	}
}

public class RateHelperTests : Play {
	int called;

	UIPanel OpenRate() {
		Open(Constants.SCENE_GAME_PLAY_2);
		// Takes pnRate from the hat button so ShowRate can be called directly, while called counts
		// how many times the callback ran.
		return Find<MuButtonController>("btnMu").pnRate;
	}

	void ShowRate(UIPanel pnRate, ITEM item) {
		RateHelper.Instance.ShowRate(pnRate, item, () => called++);
	}

	[Fact]
	public void ThePopupShowsOnTheFirstCallForALockedPartOfAGameNotRated() {
		UIPanel pnRate = OpenRate();
		ShowRate(pnRate, ITEM.MU);
		// The first call, with count 0, a locked part and RATE_APP unset, shows the panel, holds
		// the callback back and raises count to 1.
		Assert.True(pnRate.gameObject.activeSelf);
		Assert.Equal(0, called);
		Assert.Equal(1, RateHelper.Instance.count);
	}

	[Fact]
	public void TheCallbackRunsAtOnceInEveryOtherCase() {
		UIPanel pnRate = OpenRate();
		// The three other cases are count already 1, the part already unlocked, and the game
		// already rated. Each resets count first, runs the callback at once and never shows the
		// panel, so called reaches 3.
		RateHelper.Instance.count = 1;
		ShowRate(pnRate, ITEM.MU);
		RateHelper.Instance.count = 0;
		UserData.Instance.ForceUnlockItem(ITEM.RAU);
		ShowRate(pnRate, ITEM.RAU);
		RateHelper.Instance.count = 0;
		PlayerPrefs.SetInt(Constants.RATE_APP, 1);
		ShowRate(pnRate, ITEM.KINH);
		Assert.False(pnRate.gameObject.activeSelf);
		Assert.Equal(3, called);
	}
}

/// <summary>
/// The rules of the scenes' scripts that the jobs rest on.
/// </summary>
public class SceneRuleTests : Play {
	[Fact]
	public void TheStoredSoundStateIsRestoredOnLoad() {
		PlayerPrefs.SetInt("Audio", 0);
		Open(Constants.SCENE_MAIN);
		Assert.True(AudioListener.pause);
		Assert.Equal("audio_on", Find<UITexture>("btnSound").mainTexture.name);
	}

	[Fact]
	public void EachTabShowsItsOwnShopOnly() {
		// Each row holds a scene, then pairs of tab button and shop name. In step one, indexes 2,
		// 4 and 6 give Toc, Ao and Giay, and tab 1 taps step[3], btnAo. The scene is reopened for
		// each tab so that no earlier tap counts.
		string[][] steps = { new[] { Constants.SCENE_GAME_PLAY_1, "btnToc", "Toc", "btnAo", "Ao", "btnGiay", "Giay" },
			new[] { Constants.SCENE_GAME_PLAY_2, "btnKhuyenTai", "Kinh", "btnMu", "Mu", "btnMoi", "Rau", "btnVi", "VatPham" } };
		foreach (string[] step in steps) {
			string[] shops = step.Where((name, at) => at > 0 && at % 2 == 0).ToArray();
			for (int tab = 0; tab < shops.Length; tab++) {
				Open(step[0]);
				Tap(step[1 + 2 * tab]);
				Assert.Equal(shops.Select(shop => shop == shops[tab]), shops.Select(shop => OnScreen("pn_" + shop + "Shop_Wrap")));
				Assert.True(OnScreen(shops[tab]));
			}
		}
	}

	[Fact]
	public void EachGridFreesItsOwnItemsDressesItsOwnPartAndAsksForItsOwnUnlock() {
		const string EVERY_THIRD = "3 6 9 12 15 18 1* 2* 4* 5* 7* 8* 10* 11* 13* 14* 16* 17* 19* 20*";
		const string FIRST_FIVE = "1 2 3 4 5 6* 7* 8* 9* 10* 11* 12* 13* 14* 15* 16* 17* 18* 19* 20*";
		// Row fields: the grid, its expected line, a free item, the part, the name it wears and
		// the word in the unlock question. Item 7 is locked under both patterns, and since the
		// store is paid, btnUnlockIt frees the whole grid.
		string[][] grids = { new[] { "gridToc", EVERY_THIRD, "3", "toc", "h3@2x", "hair" }, new[] { "gridAo", EVERY_THIRD, "3", "ao", "s3@2x", "skirt" },
			new[] { "gridGiay", EVERY_THIRD, "3", "giay", "so3@2x", "clogs" }, new[] { "gridKinh", FIRST_FIVE, "2", "kinh", "ga2@2x", "earring" },
			new[] { "gridMu", FIRST_FIVE, "2", "mu", "ha2@2x", "hat" }, new[] { "gridRau", FIRST_FIVE, "2", "rau", "be2@2x", "mouth" },
			new[] { "gridVatPham", FIRST_FIVE, "2", "vatpham", "f2@2x", "wallet" } };
		Store.paid = true;
		foreach (string[] grid in grids) {
			if (grid[0] == "gridToc" || grid[0] == "gridKinh") {
				// The scene is opened only at the first grid of each step, because the later grids
				// of that step share it.
				Open(grid[0] == "gridToc" ? Constants.SCENE_GAME_PLAY_1 : Constants.SCENE_GAME_PLAY_2);
			}
			Assert.Equal(grid[1], Grid(grid[0]));
			Tap(grid[0] + "/" + grid[2]);
			Assert.Equal(grid[4], Worn(grid[3]));
			Tap(grid[0] + "/7");
			Assert.Equal("Unlock " + grid[5] + "?", Find<UILabel>("lblWhatUnlock").text);
			Tap("btnUnlockIt");
			Assert.DoesNotContain("*", Grid(grid[0]));
		}
	}

	[Fact]
	public void TheUnlockDialogBuysOnlyThePartItWasLastShownFor() {
		Store.paid = true;
		Open(Constants.SCENE_GAME_PLAY_1);
		Tap("gridToc/1");
		// Both items are locked. The dialog buys only the skirt, the part it was shown for last.
		Tap("gridAo/1");
		Tap("btnUnlockIt");
		Assert.True(UserData.Instance.IsUnlockedItem(ITEM.AO));
		Assert.False(UserData.Instance.IsUnlockedItem(ITEM.TOC));
	}

	[Fact]
	public void ACharacterUnlockedAfterTheGridWasBuiltOpensOnTap() {
		Open(Constants.SCENE_CHOOSE_PLAYER);
		// Character 6 is unlocked after the grid was built, yet tapping it still opens it, so the
		// lock is read at tap time.
		UserData.Instance.ForceUnlockChar(6);
		Tap("6");
		Assert.Equal(Constants.SCENE_GAME_PLAY_1, Application.loadedLevelName);
		Assert.Equal("h6@2x", Worn("toc"));
	}
}
