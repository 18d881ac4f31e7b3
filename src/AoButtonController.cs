/*
 * Turns the button on this object into a tab switch that shows the Ao shop panel, hides the Toc
 * and Giay panels, and plays GEAnim move-in animations.
 */
using UnityEngine;

public class AoButtonController:MonoBehaviour {
  
	public UIPanel pnRoot;
	public UIPanel pn_TocShop_Wrap;
	public UIPanel pn_AoShop_Wrap;
	public UIPanel pnAoWrapChild;
	public UIPanel pn_GiayShop_Wrap;
	public UIButton btnSusprite;

	UIButton btnAo;

	// Use this for initialization
	void Start () {
		// Start expects a UIButton on this same GameObject. Without one, adding the click handler
		// fails.
		btnAo = this.GetComponent<UIButton> ();

		btnAo.onClick.Add (new EventDelegate(()=>{
			pn_TocShop_Wrap.gameObject.SetActive(false);
			pnAoWrapChild.GetComponent<GEAnim>().MoveIn();
			btnSusprite.GetComponent<GEAnim>().MoveIn();
			pn_AoShop_Wrap.gameObject.SetActive(true);
			pn_GiayShop_Wrap.gameObject.SetActive(false);
		}));
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
