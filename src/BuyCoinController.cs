/*
 * Drives the coin-purchase dialog. Each of five buttons asks UserData.BuyCoin for a fixed pack
 * size. When the callback reports success, it adds that amount to the stored coin total, refreshes
 * lblCoin and fires ChangedCallback. The black backdrop and the store button both close the dialog
 * through its GEAnim move-out.
 */
using UnityEngine;

public class BuyCoinController:MonoBehaviour  {
	public UIButton Coin140;
	public UIButton Coin410;
	public UIButton Coin900;
	public UIButton Coin2000;
	public UIButton Coin10000;
	public UILabel lblCoin;
    public UIButton black;
    public UIButton btnStore;


    public delegate void CoinChanged();
    /// <summary>
    /// Subscribers are told after each successful purchase. It is null-checked before every call,
    /// so having no listener is allowed.
    /// </summary>
    public CoinChanged ChangedCallback;

	void closeDialog(){
		// MoveOut only runs while this component is active and enabled, so a close click on a
		// hidden dialog does nothing.
		if (this.isActiveAndEnabled) {
			this.GetComponent<GEAnim> ().MoveOut ();
		}
	}
	// Use this for initialization
	void Start () {
	
		// The label is filled once at Start and after each purchase made through this class. Coins
		// changed elsewhere do not update it.
		lblCoin.text = UserData.Instance.GetUserCoint().ToString();

        black.onClick.Add(new EventDelegate(() =>
        {
            closeDialog();

        }));
        btnStore.onClick.Add(new EventDelegate(() =>
        {
            closeDialog();

        }));
		Coin140.onClick.Add( new EventDelegate (() => {
            // The activity indicator stays up until BuyCoin invokes the callback, which stops it
            // on both success and failure.
            Handheld.StartActivityIndicator ();
			UserData.Instance.BuyCoin(140,new UserData.UnlockedHandlerEvent( (isUnlocked) => { 
                Handheld.StopActivityIndicator ();
                if (isUnlocked) {
					// The total is read and written back here. For example, 500 stored plus this
					// pack gives 640. A failed purchase leaves it unchanged.
					UserData.Instance.SetUserCoint( UserData.Instance.GetUserCoint() + 140);
					lblCoin.text = UserData.Instance.GetUserCoint().ToString();

					if ( ChangedCallback!=null ){
						ChangedCallback();
					}
				}
			}) );
            
		}));
		Coin410.onClick.Add( new EventDelegate (() => {
            Handheld.StartActivityIndicator ();
            UserData.Instance.BuyCoin(410,new UserData.UnlockedHandlerEvent( (isUnlocked) => {
				Handheld.StopActivityIndicator ();
				if (isUnlocked) {
                    UserData.Instance.SetUserCoint( UserData.Instance.GetUserCoint() + 410);
					lblCoin.text = UserData.Instance.GetUserCoint().ToString();

					if ( ChangedCallback!=null ){
						ChangedCallback();
					}
				}
			}) );
		}));
		Coin900.onClick.Add( new EventDelegate (() => {
            Handheld.StartActivityIndicator ();
            UserData.Instance.BuyCoin(900,new UserData.UnlockedHandlerEvent( (isUnlocked) => {
				Handheld.StopActivityIndicator ();
				if (isUnlocked) {
                    UserData.Instance.SetUserCoint( UserData.Instance.GetUserCoint() + 900);
					lblCoin.text = UserData.Instance.GetUserCoint().ToString();

					if ( ChangedCallback!=null ){
						ChangedCallback();
					}
				}
			}) );
		}));
		Coin2000.onClick.Add( new EventDelegate (() => {
            Handheld.StartActivityIndicator ();
            UserData.Instance.BuyCoin(2000,new UserData.UnlockedHandlerEvent( (isUnlocked) => {
				Handheld.StopActivityIndicator ();
				if (isUnlocked) {
                    UserData.Instance.SetUserCoint( UserData.Instance.GetUserCoint() + 2000);
					lblCoin.text = UserData.Instance.GetUserCoint().ToString();

					if ( ChangedCallback!=null ){
						ChangedCallback();
					}
				}
			}) );
		}));
		Coin10000.onClick.Add( new EventDelegate (() => {
            Handheld.StartActivityIndicator ();
            UserData.Instance.BuyCoin(10000,new UserData.UnlockedHandlerEvent( (isUnlocked) => {
				Handheld.StopActivityIndicator ();
				if (isUnlocked) {
                    UserData.Instance.SetUserCoint( UserData.Instance.GetUserCoint() + 10000);
					lblCoin.text = UserData.Instance.GetUserCoint().ToString();

					if ( ChangedCallback!=null ){
						ChangedCallback();
					}
				}
			}) );
		}));
	}
}
