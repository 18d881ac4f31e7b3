/*
 * Makes the attached button open the Mu shop. A click hides the other three shop panels, plays the
 * move-in animation on the child panel and on btnSusprite, and shows the Mu panel. It then shows
 * the rate panel for ITEM.MU and calls ctrl.loadData when that panel finishes.
 */
using UnityEngine;

public class MuButtonController : MonoBehaviour
{

    public UIPanel pnRoot;
    public UIPanel pn_KinhShop_Wrap;
    public UIPanel pn_RauShop_Wrap;
    public UIPanel pn_VatPhamShop_Wrap;
    public UIPanel pn_MuShop_Wrap;
    UIButton btnMu;
    public UIPanel pnMuWrapChild;
    public UIButton btnSusprite;
    public UIPanel pnRate;
    public MuGridController ctrl;
    // Use this for initialization
    void Start()
    {
        // Needs a UIButton on the same GameObject for the click handler below.
        btnMu = GetComponent<UIButton>();

        btnMu.onClick.Add(new EventDelegate(delegate()
        {
            //first show
            pn_KinhShop_Wrap.gameObject.SetActive(false);
            pn_RauShop_Wrap.gameObject.SetActive(false);
            pn_VatPhamShop_Wrap.gameObject.SetActive(false);
            pnMuWrapChild.GetComponent<GEAnim>().MoveIn();
            btnSusprite.GetComponent<GEAnim>().MoveIn();
            pn_MuShop_Wrap.gameObject.SetActive(true);

            //show rate, when done, last-need call load data
            RateHelper.Instance.ShowRate(pnRate, UnlockItemController.ITEM.MU, delegate()
            {
                // The grid is rebuilt on every click, so it reflects the current unlock state.
                ctrl.loadData();
            });

        }));
    }

    // Update is called once per frame
    void Update()
    {

    }
}
