/*
 * Fills a scrolling grid with eight character prefabs loaded from Resources by number, and turns
 * each one into a button. Characters 1 and 2 are always selectable. The others show a lock icon
 * based on UserData and open the unlock popup on click while still locked. Choosing a character
 * copies its part texture names into the shared UserUsing object and loads the first gameplay
 * scene. The grid is rebuilt from scratch at start and whenever the unlock popup fires
 * UnlockCallback.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class ChooseCharGridController : MonoBehaviour {
	public UIScrollView	scrollView;
	UIGrid				gridView;
	UserUsing			userUsing;
	public UnlockItemController unlockItem;
	/// <summary>
	/// Prefabs load as Prefabs/Player1 through Prefabs/Player{playerCount}, so raising this needs
	/// matching prefabs.
	/// </summary>
	int			playerCount = 8;

	void bindUI() {
		userUsing = GameObject.Find (Constants.USER_USING).GetComponent<UserUsing>();
		gridView = GetComponent<UIGrid>();
	}

	void loadData() {
		List<Transform> list = gridView.GetChildList ();
		for (int i = 0; i < list.Count; i++) {
			// DestroyImmediate removes the old children at once, so they are gone before new ones
			// are added and repositioned in the same frame.
			DestroyImmediate(list[i].gameObject);
		}
		for (int i = 1; i <= playerCount; i++) {
			GameObject playerPrefab = Instantiate(Resources.Load(string.Format ("Prefabs/Player{0}", i))) as GameObject;
			// The name holds the character number, and the unlock checks parse it back with
			// Convert.ToInt32.
			playerPrefab.name = i.ToString();

			UIButton button = playerPrefab.AddComponent<UIButton>();
			button.hover 			= Color.white;
			button.disabledColor 	= Color.white;
			button.defaultColor 	= Color.white;
			button.pressed 			= Color.white;


			PlayerController controller = playerPrefab.GetComponent<PlayerController>();
			if (i < 3) {
			    controller.lock_item.gameObject.SetActive(false);
				button.onClick.Add(new EventDelegate(delegate() {
					userUsing.Mu 		= controller.mu.mainTexture.TryGetName();
					userUsing.Toc 		= controller.toc.mainTexture.TryGetName();
					userUsing.Kinh 		= controller.kinh.mainTexture.TryGetName();
					userUsing.Rau 		= controller.rau.mainTexture.TryGetName();
					userUsing.Ao 		= controller.ao.mainTexture.TryGetName();
					userUsing.Giay		= controller.giay.mainTexture.TryGetName();
					userUsing.VatPham 	= controller.vatpham.mainTexture.TryGetName();
					userUsing.Body 		= controller.body.mainTexture.TryGetName();
					Application.LoadLevel(Constants.SCENE_GAME_PLAY_1);
				}));
			} else {
				if (UserData.Instance.IsUnlockedItem(Convert.ToInt32(playerPrefab.name))) {
					controller.lock_item.gameObject.SetActive(false);
				} else {
					controller.lock_item.gameObject.SetActive(true);
				}
				button.onClick.Add(new EventDelegate(delegate() {
					// Rechecked at click time, because an unlock can happen after the grid is
					// built; a locked character opens the popup with its number.
					if (UserData.Instance.IsUnlockedItem(Convert.ToInt32(playerPrefab.name))) {
						userUsing.Mu 		= controller.mu.mainTexture.TryGetName();
						userUsing.Toc 		= controller.toc.mainTexture.TryGetName();
						userUsing.Kinh 		= controller.kinh.mainTexture.TryGetName();
						userUsing.Rau 		= controller.rau.mainTexture.TryGetName();
						userUsing.Ao 		= controller.ao.mainTexture.TryGetName();
						userUsing.Giay		= controller.giay.mainTexture.TryGetName();
						userUsing.VatPham 	= controller.vatpham.mainTexture.TryGetName();
						userUsing.Body 		= controller.body.mainTexture.TryGetName();
						Application.LoadLevel(Constants.SCENE_GAME_PLAY_1);
					} else {
						unlockItem.Show(UnlockItemController.ITEM.CHARACTER, Convert.ToInt32(playerPrefab.name));
					}
				}));
			}

			playerPrefab.GetComponent<GEAnim>().MoveIn (eGUIMove.SelfAndChildren);

			UIDragScrollView dragScrollView = playerPrefab.AddComponent<UIDragScrollView>();
			dragScrollView.scrollView = scrollView;
			gridView.AddChild(playerPrefab.transform);

			playerPrefab.transform.localScale = new Vector3 (0.79f, 0.79f, 0.79f);
			gridView.Reposition();

		}
	}

	void Start () {
		bindUI();
		loadData();
		unlockItem.UnlockCallback += delegate() {
			loadData();
		};
	}
}
