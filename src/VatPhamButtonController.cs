/*
 * On click, switches the shop view to the VatPham panel. It hides the Kinh, Rau and Mu wrappers,
 * animates in its child panel and the surprise button, and shows the VatPham wrapper. It then
 * passes the rate panel to RateHelper for the VATPHAM item, with a callback that rebuilds the
 * VatPham grid after an unlock.
 */
using UnityEngine;

public class VatPhamButtonController : MonoBehaviour {
	
	public UIPanel pnRoot;
	
	public UIPanel pn_KinhShop_Wrap;
	
	public UIPanel pn_RauShop_Wrap;
	
	public UIPanel pn_VatPhamShop_Wrap;
	
	public UIPanel pn_MuShop_Wrap;

	private UIButton btnVatPham;

	public UIPanel pnVatphamWrapChild;

	public UIButton btnSusprite;

	public UIPanel pnRate;

	public VatPhamGridController ctrl;

	// Use this for initialization
	void Start () {
		
		btnVatPham = GetComponent<UIButton> ();
		btnVatPham.onClick.Add (new EventDelegate (delegate() {		
			
			pn_KinhShop_Wrap.gameObject.SetActive(false);
			
			pn_RauShop_Wrap.gameObject.SetActive(false);
			
			pn_MuShop_Wrap.gameObject.SetActive(false);

			pnVatphamWrapChild.GetComponent<GEAnim>().MoveIn();

			btnSusprite.GetComponent<GEAnim>().MoveIn();

			pn_VatPhamShop_Wrap.gameObject.SetActive(true);

            RateHelper.Instance.ShowRate(pnRate, UnlockItemController.ITEM.VATPHAM, delegate() {

				ctrl.loadData ();
			});
			
		}));
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
