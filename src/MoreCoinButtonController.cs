/*
 * Opens the coin purchase popup on click and keeps a coin label in step with UserData, refreshing
 * it when the popup's BuyCoinController raises ChangedCallback.
 */
using UnityEngine;

public class MoreCoinButtonController : MonoBehaviour 
{
	UIButton 	btnCoin;
	public UIPanel pnGetCoinPopup;
	public UILabel lblCoin;
	void bindUI() {
		btnCoin = GetComponent<UIButton>();
	}
	// Use this for initialization
	void Start () {
		bindUI();
		btnCoin.onClick.Add(new EventDelegate(delegate() {
			pnGetCoinPopup.gameObject.SetActive(true);
			pnGetCoinPopup.GetComponent<GEAnim>().MoveIn();
		}));

		lblCoin.text = UserData.Instance.GetUserCoint().ToString();

		// Without this, the label keeps the balance read at start.
		pnGetCoinPopup.GetComponent<BuyCoinController>().ChangedCallback += delegate() {
			lblCoin.text = UserData.Instance.GetUserCoint().ToString();
		};
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
