using UnityEngine;

/// <summary>
/// The rate step that the tabs of the second dress-up step go through before their grid loads.
/// </summary>
public class RateHelper {
	public delegate void OnRateCallback();

	public static readonly RateHelper Instance = new RateHelper();

	/// <summary>
	/// Calls of ShowRate since the counter was last set to 0 (GalleryController does).
	/// </summary>
	public int count;

	/// <summary>
	/// Shows the rate popup on pnRate for a part still locked, while the game is not rated yet, on the
	/// first call since count was 0. Every other call goes on to callback at once.
	/// </summary>
	public void ShowRate(UIPanel pnRate, UnlockItemController.ITEM item, OnRateCallback callback) {
		RateController rate = pnRate.GetComponent<RateController>();
		count++;
		if (count == 1 && !UserData.Instance.IsUnlockedItem(item) && PlayerPrefs.GetInt(rate.link, 0) == 0) {
			rate.show(item, callback);
		} else {
			callback();
		}
	}
}
