/*
 * Builds the character-selection grid from eight player prefabs, shows which ones are locked, and
 * handles a pick by copying that character's part textures into the shared UserUsing object before
 * leaving for the gameplay scene. Start binds UserUsing, builds the grid, and subscribes to the
 * unlock dialog so that the whole grid is rebuilt after any unlock. Leaving the scene runs
 * moveOutGuis, then hideScroll, then switchScene: the grid animates out, the two buttons follow
 * 0.5 s later, and the level loads after another 0.5 s.
 */
using UnityEngine;
using System;
using System.Collections;

public class ChoosePlayerController : MonoBehaviour {

	public UIGrid gridChoosePlayer;

	public UILabel lblCoin;

	public UIButton btnHome;

	public UIButton btnCoin;

	public UIScrollView scrollView;

	private UserUsing userUsing;

	public UnlockItemController unlockItem;

	/// <summary>
	/// Player prefabs are loaded as Prefabs/Player1 through Prefabs/Player8, so this count must
	/// match the prefabs that exist.
	/// </summary>
	private int playerCount = 8;

	private void bindUI() {

		// The UserUsing object is found by its GameObject name. If no object has that name,
		// GetComponent is called on null and throws.
		userUsing = GameObject.Find (Constants.USER_USING).GetComponent<UserUsing> ();
	}

	void Awake() {

		// Both GEAnimSystem flags are cleared in Awake, which runs before any Start in this scene.
		if(GEAnimSystem.Instance.m_TestMoveIn) {
			GEAnimSystem.Instance.m_TestMoveIn = false;
		}

		if(GEAnimSystem.Instance.m_TestMoveOut) {
			GEAnimSystem.Instance.m_TestMoveOut = false;
		}
	}

	// Use this for initialization
	void Start () {

		bindUI ();

		loadData ();

		// loadData rebuilds every item, so a newly unlocked character loses its lock icon and gets
		// a working click handler.
		unlockItem.UnlockCallback += delegate() {

			loadData();
		};

		lblCoin.text = UserData.Instance.GetUserCoint ().ToString ();

		btnHome.GetComponent<GEAnim> ().MoveIn ();

		btnCoin.GetComponent<GEAnim> ().MoveIn ();

		gridChoosePlayer.GetComponent<GEAnim> ().MoveIn ();

		btnHome.onClick.Add (new EventDelegate (delegate {
			
			moveOutGuis (Constants.SCENE_MAIN);
			
		}));
	}

	private void moveOutGuis(string scene) {
		
		gridChoosePlayer.GetComponent<GEAnim> ().MoveOut ();
		
		StartCoroutine (hideScroll(scene));
	}
	
	/// <summary>
	/// The 0.5 s wait lets the grid's move-out start before the home and coin buttons animate away.
	/// Each button is deactivated only when its own out-animation finishes.
	/// </summary>
	IEnumerator hideScroll(string scene) {
		
		yield return new WaitForSeconds(0.5f);
		
		btnHome.GetComponent<GEAnim>().AnimOutCallback = delegate() {
			
			btnHome.gameObject.SetActive(false);
			
		};
		
		btnHome.GetComponent<GEAnim> ().MoveOut ();
		
		btnCoin.GetComponent<GEAnim>().AnimOutCallback = delegate() {
			
			btnCoin.gameObject.SetActive(false);
			
		};
		
		btnCoin.GetComponent<GEAnim> ().MoveOut ();
		
		StartCoroutine (switchScene (scene));
	}

	IEnumerator switchScene(string scene) {
		
		yield return new WaitForSeconds(0.5f);
		
		Application.LoadLevel (scene);
	}

	private void loadData() {

		// DestroyImmediate removes the old children at once. Destroy would wait until the end of
		// the frame, so Reposition would still count the old items.
		var lst = gridChoosePlayer.GetChildList();
		
		for(int i =0; i< lst.Count; i++) {
			
			DestroyImmediate(lst[i].gameObject);
		}


		for(int i = 1; i <= playerCount; i++) {

			GameObject item = (GameObject)Instantiate(Resources.Load(string.Format("Prefabs/Player{0}", i)));

			// The index is stored as the object name and parsed back with Convert.ToInt32.
			// Handlers read item.name because the for-loop variable i is shared by all closures
			// and equals 9 once the loop ends.
			item.name = i.ToString();

			// Setting every state colour to white keeps the character from being tinted on hover,
			// press or disable.
			UIButton btn = item.AddComponent<UIButton>();

			btn.hover = Color.white;
          
			btn.disabledColor = Color.white;

			btn.defaultColor = Color.white;

			btn.pressed = Color.white;


			PlayerController playerController = item.GetComponent<PlayerController>();


			playerController.lock_item.GetComponent<GEAnim>().MoveIn();

			// Characters 1 and 2 are always free. Indices 3 to 8 depend on the saved unlock state
			// of their own index.
			if(i< 3) {

				playerController.lock_item.gameObject.SetActive(false);

				btn.onClick.Add (new EventDelegate (delegate {

					userUsing.Mu = Helper.TryGetName(playerController.mu.mainTexture);

					userUsing.Toc = Helper.TryGetName(playerController.toc.mainTexture);

					userUsing.Kinh = Helper.TryGetName(playerController.kinh.mainTexture);

					userUsing.Rau = Helper.TryGetName(playerController.rau.mainTexture);

					userUsing.Ao = Helper.TryGetName(playerController.ao.mainTexture);

					userUsing.Giay = Helper.TryGetName(playerController.giay.mainTexture);

					userUsing.VatPham = Helper.TryGetName(playerController.vatpham.mainTexture);

					userUsing.Body = Helper.TryGetName(playerController.body.mainTexture);

					userUsing.Hand = Helper.TryGetName(playerController.hand.mainTexture);

					moveOutGuis(Constants.SCENE_GAME_PLAY_1);
				}));

			} else {

				if(UserData.Instance.IsUnlockedItem(Convert.ToInt32(item.name))) {

					playerController.lock_item.gameObject.SetActive(false);

				} else {

					playerController.lock_item.gameObject.SetActive(true);
				}
				
				btn.onClick.Add (new EventDelegate (delegate {

					// Unlock state is checked again when the item is clicked, so the handler
					// follows the saved state at that moment rather than the state when the grid
					// was built.
					if(UserData.Instance.IsUnlockedItem(Convert.ToInt32(item.name))) {

						userUsing.Mu = Helper.TryGetName(playerController.mu.mainTexture);
						
						userUsing.Toc = Helper.TryGetName(playerController.toc.mainTexture);
						
						userUsing.Kinh = Helper.TryGetName(playerController.kinh.mainTexture);
						
						userUsing.Rau = Helper.TryGetName(playerController.rau.mainTexture);
						
						userUsing.Ao = Helper.TryGetName(playerController.ao.mainTexture);
						
						userUsing.Giay = Helper.TryGetName(playerController.giay.mainTexture);
						
						userUsing.VatPham = Helper.TryGetName(playerController.vatpham.mainTexture);
						
						userUsing.Body = Helper.TryGetName(playerController.body.mainTexture);
						
						userUsing.Hand = Helper.TryGetName(playerController.hand.mainTexture);
						
						moveOutGuis(Constants.SCENE_GAME_PLAY_1);

					} else {

						// A locked character opens the unlock dialog with its index, for example 5
						// for the prefab Player5.
						unlockItem.Show(UnlockItemController.ITEM.CHARACTER, Convert.ToInt32(item.name));
					}
				}));

			}

			item.GetComponent<GEAnim>().MoveIn(eGUIMove.SelfAndChildren);

			UIDragScrollView scroll = item.AddComponent<UIDragScrollView>();

			scroll.scrollView = scrollView;

			gridChoosePlayer.AddChild(item.transform);

			item.transform.localScale = Vector3.one;

			// Reposition runs once per item. The call on the last pass lays out all eight items.
			gridChoosePlayer.Reposition();
		}
	}
}
