/*
 * Makes the attached button open the Kinh shop. A click plays the move-in animation on the child
 * panel and on btnSusprite, and shows the Kinh panel while hiding the other three shop panels. It
 * then shows the rate panel for ITEM.KINH and rebuilds the grid through ctrl.loadData once that
 * panel reports done.
 */
using UnityEngine;

public class KinhButtonController : MonoBehaviour
{

    public UIPanel pnRoot;
    public UIPanel pn_KinhShop_Wrap;
    public UIPanel pn_RauShop_Wrap;
    public UIPanel pn_VatPhamShop_Wrap;
    public UIPanel pn_MuShop_Wrap;
    UIButton btnKinh;
    public UIPanel pnKinhWrapChild;
    public UIButton btnSusprite;
    public UIPanel pnRate;
    public KinhGridController ctrl;
    // Use this for initialization
    void Start()
    {
        // Needs a UIButton on the same GameObject, because the click handler is added to it.
        btnKinh = GetComponent<UIButton>();

        btnKinh.onClick.Add(new EventDelegate(delegate()
        {
            //first show
            pnKinhWrapChild.GetComponent<GEAnim>().MoveIn();
            btnSusprite.GetComponent<GEAnim>().MoveIn();
            pn_KinhShop_Wrap.gameObject.SetActive(true);
            pn_RauShop_Wrap.gameObject.SetActive(false);
            pn_VatPhamShop_Wrap.gameObject.SetActive(false);
            pn_MuShop_Wrap.gameObject.SetActive(false);

            //show rate, when done, last-need call load data
            RateHelper.Instance.ShowRate(pnRate, UnlockItemController.ITEM.KINH, delegate()
            {
                // The grid is rebuilt each time the button is clicked, so lock states read from
                // UserData are current.
                ctrl.loadData();
            });

        }));
    }

    // Update is called once per frame
    void Update()
    {

    }
}
