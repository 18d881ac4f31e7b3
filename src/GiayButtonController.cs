/*
 * Turns the button on this object into a tab switch that shows the Giay shop panel, hides the Ao
 * and Toc panels, and plays GEAnim move-in animations.
 */
using UnityEngine;

public class GiayButtonController:MonoBehaviour {

	public UIPanel pnRoot;
	public UIPanel pn_TocShop_Wrap;
	public UIPanel pn_AoShop_Wrap;
	public UIPanel pn_GiayShop_Wrap;
	UIButton btnGiay;
	public UIPanel pnGiayWrapChild;
	public UIButton btnSusprite;

	// Use this for initialization
	void Start () {

		// Start expects a UIButton on this same GameObject. Without one, adding the click handler
		// fails.
		btnGiay = this.GetComponent<UIButton> ();
		btnGiay.onClick.Add (new EventDelegate(()=>{
			pn_AoShop_Wrap.gameObject.SetActive(false);
			pnGiayWrapChild.GetComponent<GEAnim>().MoveIn();
			btnSusprite.GetComponent<GEAnim>().MoveIn();
			pn_GiayShop_Wrap.gameObject.SetActive(true);
			pn_TocShop_Wrap.gameObject.SetActive(false);
		}));
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
