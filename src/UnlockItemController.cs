/*
 * Shows a confirm dialog for unlocking one item category or one character. Show sets the prompt,
 * replaces the close, unlock-one and unlock-all handlers, then activates the panel and plays its
 * move-in. Hide clears those handlers and moves the panel out. Listeners on UnlockCallback, such
 * as the item grids, rebuild after a successful unlock.
 */
using UnityEngine;

public class UnlockItemController:MonoBehaviour
{
	public UIButton btnClose;
	public UIButton btnUnlockIt;
	public UIButton btnUnlockAll;
	public UILabel lblWhatUnlock;
	public enum ITEM{CHARACTER,TOC,MU,KINH,RAU,AO,QUAN,GIAY,VATPHAM,TOOL};

	public delegate void Unlock();

	public Unlock UnlockCallback;

    public void Show(ITEM item){
        // Passes -1 as the character, so the unlock button takes the item-category path.
        Show( item,-1);
    }

    public void Show(ITEM item, int character)
	{
		if (item == ITEM.CHARACTER) {
			// Only characters 3 to 8 get a prompt. Any other number leaves lblWhatUnlock showing
			// its previous text.
			if( character == 3 ){
				lblWhatUnlock.text = "Unlock Cassandra?";
			}else if( character == 4 ){
				lblWhatUnlock.text = "Unlock Angela?";
			}else if( character == 5 ){
				lblWhatUnlock.text = "Unlock Andrea?";
			}else if( character == 6 ){
				lblWhatUnlock.text = "Unlock Gabriela?";
			}else if( character == 7 ){
				lblWhatUnlock.text = "Unlock Fedora?";
			}else if( character == 8 ){
				lblWhatUnlock.text = "Unlock Dara?";
			}
		}else if (item == ITEM.TOC) {
			lblWhatUnlock.text = "Unlock hair?";
		}else if (item == ITEM.MU) {
			lblWhatUnlock.text = "Unlock hat?";
		}else if (item == ITEM.KINH) {
			lblWhatUnlock.text = "Unlock earring?";
		}else if (item == ITEM.RAU) {
			lblWhatUnlock.text = "Unlock mouth?";
		}else if (item == ITEM.AO) {
			lblWhatUnlock.text = "Unlock skirt?";
		}else if (item == ITEM.QUAN) {
			lblWhatUnlock.text = "Unlock pants?";
		}else if (item == ITEM.GIAY) {
			lblWhatUnlock.text = "Unlock clogs?";
		}else if (item == ITEM.VATPHAM) {
			lblWhatUnlock.text = "Unlock wallet?";
		}

		// Handlers are cleared before being re-added because Show can run many times on the same
		// dialog. Otherwise, one click would also fire every earlier handler.
		btnClose.onClick.Clear ();
		btnClose.onClick.Add( new EventDelegate( () => {
			Hide();
		}));

		btnUnlockIt.onClick.Clear ();
		btnUnlockIt.onClick.Add( new EventDelegate( () => {
            // A positive character number unlocks that character. Zero or less, including the -1
            // default, unlocks the item category instead.
            if ( character >0 ){
                Handheld.StartActivityIndicator ();
                UserData.Instance.UnlockItem (character, new UserData.UnlockedHandlerEvent ((isUnlocked) => {
                    Handheld.StopActivityIndicator ();
                    // The dialog closes only on success with a listener attached. A failed unlock
                    // leaves it open.
                    if (isUnlocked && UnlockCallback != null) {
                        UnlockCallback ();
                        Hide ();
                    }

                }));
            }else {
			Handheld.StartActivityIndicator ();
			UserData.Instance.UnlockItem (item,new UserData.UnlockedHandlerEvent( (isUnlocked) => { 
				Handheld.StopActivityIndicator ();
				if (isUnlocked && UnlockCallback!=null) {
					UnlockCallback();
					Hide();
				}
					
			}) );
            }
		}));

		btnUnlockAll.onClick.Clear ();
		btnUnlockAll.onClick.Add( new EventDelegate( () => {
			Handheld.StartActivityIndicator ();
			UserData.Instance.UnlockAll (new UserData.UnlockedHandlerEvent((isUnlocked) => {
				Handheld.StopActivityIndicator ();
				if( isUnlocked && UnlockCallback!=null ){
					UnlockCallback();
					Hide();
				}
			}));
		}));

		this.gameObject.SetActive (true);
		if (this.isActiveAndEnabled) {
			this.GetComponent<GEAnim> ().MoveIn ();
		}
	}

	public void Hide()
	{
		if (this.isActiveAndEnabled) {
			btnClose.onClick.Clear ();
			btnUnlockIt.onClick.Clear ();
			btnUnlockAll.onClick.Clear ();

			this.GetComponent<GEAnim> ().MoveOut ();
		}
	}
}
