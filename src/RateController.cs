/*
 * Shows a prompt that offers an unlock. Yes unlocks the given item, stores the link as a
 * PlayerPrefs key with value 1, opens that URL, runs the callback, and hides the prompt. No only
 * hides it.
 */
using UnityEngine;

public class RateController : MonoBehaviour {

	public UIButton btnYes;

	public UIButton btnNo;

	public int coin;

	public UILabel lblTitle;

	public UILabel lblBody;

	public string link;

	public string title;

	public string detail;


	public void show(UnlockItemController.ITEM item, RateHelper.OnRateCallback callback) {

		lblTitle.text = title;

		lblBody.text = detail;

		// Both buttons are cleared before new handlers are added, so repeated calls to show do not
		// stack old callbacks.
		btnNo.onClick.Clear ();

		btnNo.onClick.Add (new EventDelegate (delegate() {

			gameObject.SetActive(false);
		}));

		btnYes.onClick.Clear ();

		btnYes.onClick.Add (new EventDelegate (delegate() {
			
			UserData.Instance.ForceUnlockItem(item);

			PlayerPrefs.SetInt(link, 1);

			PlayerPrefs.Save();
			
			Application.OpenURL(link);
			
			callback();
			
			gameObject.SetActive(false);
			
		}));

		gameObject.SetActive (true);
	}

		
}
