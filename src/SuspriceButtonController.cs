/*
 * Puts a random part on the player for 10 coins. This button's GameObject name chooses the
 * category, and the matching Helper path function turns the file name into a texture path. If the
 * player has fewer than 10 coins, the buy-coin panel opens instead.
 */
using UnityEngine;

public class SuspriceButtonController : MonoBehaviour {

	private UIButton btnSusprice;

	public PlayerController playerController;

	public UILabel lblCoin;

	public BuyCoinController buyCoin;

	// Use this for initialization
	void Start () {
	
		btnSusprice = GetComponent<UIButton> ();

		btnSusprice.onClick.Add (new EventDelegate (delegate() {

			if(UserData.Instance.GetUserCoint() >= 10) {

				// Random.Range with int arguments excludes the maximum, so i runs from 1 to 20,
				// matching the 20 items in each grid.
				int i = UnityEngine.Random.Range(1, 21);

				if(btnSusprice.name == "Ao") {

					playerController.ThayAo(Resources.Load<Texture>(Helper.GetPathOfAo(string.Format("s{0}@2x", i))));
					
				} else if (btnSusprice.name == "Giay") {

					playerController.ThayGiay(Resources.Load<Texture>(Helper.GetPathOfGiay(string.Format("so{0}@2x", i))));

				} else if (btnSusprice.name == "Toc") {
					
					playerController.ThayToc(Resources.Load<Texture>(Helper.GetPathOfToc(string.Format("h{0}@2x", i))));
					
				} else if (btnSusprice.name == "Mu") {
					
					playerController.ThayMu(Resources.Load<Texture>(Helper.GetPathOfMu(string.Format("ha{0}@2x", i))));
					
				} else if (btnSusprice.name == "Rau") {
					
					playerController.ThayRau(Resources.Load<Texture>(Helper.GetPathOfRau(string.Format("be{0}@2x", i))));
					
				} else if (btnSusprice.name == "Kinh") {
					
					playerController.ThayKinh(Resources.Load<Texture>(Helper.GetPathOfKinh(string.Format("ga{0}@2x", i))));

				} else if (btnSusprice.name == "VatPham") {

					playerController.ThayVatPham(Resources.Load<Texture>(Helper.GetPathOfVatPham(string.Format("f{0}@2x", i))));
				}

				// The coin total is read again and saved minus 10, then the label shows the new
				// balance. For example, 35 becomes 25.
				UserData.Instance.SetUserCoint(UserData.Instance.GetUserCoint() - 10);

				lblCoin.text = UserData.Instance.GetUserCoint().ToString();

			} else if (!buyCoin.isActiveAndEnabled) {

				buyCoin.gameObject.SetActive(true);

				buyCoin.GetComponent<GEAnim>().MoveIn();
			}

		}));
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
