/*
 * On click, switches the shop view to the Rau panel. It hides the Kinh, VatPham and Mu wrappers,
 * shows the Rau wrapper, and animates in its child panel and the surprise button. It then passes
 * the rate panel to RateHelper for the RAU item, with a callback that rebuilds the Rau grid so
 * items unlocked there appear at once.
 */
using UnityEngine;

public class RauButtonController : MonoBehaviour {

	public UIPanel pnRoot;

	public UIPanel pn_KinhShop_Wrap;
    
	public UIPanel pn_RauShop_Wrap;

	public UIPanel pn_VatPhamShop_Wrap;

	public UIPanel pn_MuShop_Wrap;

	private UIButton btnRau;

	public UIPanel pnRauWrapChild;

	public UIButton btnSusprite;

	public UIPanel pnRate;

	public RauGridController ctrl;

	// Use this for initialization
	void Start () {
	
		btnRau = GetComponent<UIButton> ();
		btnRau.onClick.Add (new EventDelegate (delegate() {		
		
			pn_KinhShop_Wrap.gameObject.SetActive(false);

			pnRauWrapChild.GetComponent<GEAnim>().MoveIn();

			btnSusprite.GetComponent<GEAnim>().MoveIn();

			pn_RauShop_Wrap.gameObject.SetActive(true);

			pn_VatPhamShop_Wrap.gameObject.SetActive(false);

			pn_MuShop_Wrap.gameObject.SetActive(false);

            RateHelper.Instance.ShowRate(pnRate, UnlockItemController.ITEM.RAU, delegate() {

				ctrl.loadData ();
			});
		}));
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
