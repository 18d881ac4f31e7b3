using UnityEngine;

/// <summary>
/// The player's coins and unlocks, kept in PlayerPrefs. Each unlock is sold as a store product and
/// stored as 1 under that product's id, so the unlock of everything is read under
/// Constants.IAP_UNLOCK_ALL.
/// </summary>
public class UserData {
	public delegate void UnlockedHandlerEvent(bool isUnlocked);

	public static readonly UserData Instance = new UserData();

	const string KEY_COIN = "Coin";

	static readonly string[] CHARACTERS = {
		Constants.IAP_UNLOCK_CHARACTER_3, Constants.IAP_UNLOCK_CHARACTER_4, Constants.IAP_UNLOCK_CHARACTER_5,
		Constants.IAP_UNLOCK_CHARACTER_6, Constants.IAP_UNLOCK_CHARACTER_7, Constants.IAP_UNLOCK_CHARACTER_8
	};

	public int GetUserCoint() {
		return PlayerPrefs.GetInt(KEY_COIN, 0);
	}

	public void SetUserCoint(int coin) {
		PlayerPrefs.SetInt(KEY_COIN, coin);
		PlayerPrefs.Save();
	}

	public bool IsUnlockedItem(UnlockItemController.ITEM item) {
		return isUnlocked(productOf(item));
	}

	public bool IsUnlockedItem(int character) {
		return isUnlocked(productOf(character));
	}

	public void UnlockItem(UnlockItemController.ITEM item, UnlockedHandlerEvent handler) {
		buy(productOf(item), true, handler);
	}

	public void UnlockItem(int character, UnlockedHandlerEvent handler) {
		buy(productOf(character), true, handler);
	}

	public void UnlockAll(UnlockedHandlerEvent handler) {
		buy(Constants.IAP_UNLOCK_ALL, true, handler);
	}

	/// <summary>
	/// Buys a coin pack; the caller adds the coins when the handler gets true.
	/// </summary>
	public void BuyCoin(int amount, UnlockedHandlerEvent handler) {
		buy(productOfCoin(amount), false, handler);
	}

	/// <summary>
	/// Stores the unlock with no purchase: the reward for rating the game.
	/// </summary>
	public void ForceUnlockItem(UnlockItemController.ITEM item) {
		store(productOf(item));
	}

	public void ForceUnlockChar(int character) {
		store(productOf(character));
	}

	string productOf(UnlockItemController.ITEM item) {
		switch (item) {
		case UnlockItemController.ITEM.TOC:		return Constants.IAP_UNLOCK_ALL_HAIR;
		case UnlockItemController.ITEM.MU:		return Constants.IAP_UNLOCK_ALL_HAT;
		case UnlockItemController.ITEM.KINH:	return Constants.IAP_UNLOCK_ALL_GLASSES;
		case UnlockItemController.ITEM.RAU:		return Constants.IAP_UNLOCK_ALL_MOUTH;
		case UnlockItemController.ITEM.AO:		return Constants.IAP_UNLOCK_ALL_COAT;
		case UnlockItemController.ITEM.GIAY:	return Constants.IAP_UNLOCK_ALL_FOOTWEAR;
		case UnlockItemController.ITEM.VATPHAM:	return Constants.IAP_UNLOCK_ALL_GLOVES;
		default:								return null;
		}
	}

	string productOf(int character) {
		return character >= 3 && character <= 8 ? CHARACTERS[character - 3] : null;
	}

	string productOfCoin(int amount) {
		switch (amount) {
		case 140:	return Constants.IAP_BUY_140;
		case 410:	return Constants.IAP_BUY_410;
		case 900:	return Constants.IAP_BUY_900;
		case 2000:	return Constants.IAP_BUY_2000;
		case 10000:	return Constants.IAP_BUY_10000;
		default:	return null;
		}
	}

	bool isUnlocked(string product) {
		return (product != null && PlayerPrefs.GetInt(product, 0) > 0) || PlayerPrefs.GetInt(Constants.IAP_UNLOCK_ALL, 0) > 0;
	}

	void store(string product) {
		if (product != null) {
			PlayerPrefs.SetInt(product, 1);
			PlayerPrefs.Save();
		}
	}

	/// <summary>
	/// Buys the product through the store. Paid, a kept unlock is stored before the handler gets
	/// true; unpaid, or with no product, nothing is stored and the handler gets false.
	/// </summary>
	void buy(string product, bool keep, UnlockedHandlerEvent handler) {
		if (product == null) {
			handler(false);
			return;
		}
		Store.Purchase(product, (paid) => {
			if (paid && keep) {
				store(product);
			}
			handler(paid);
		});
	}
}
