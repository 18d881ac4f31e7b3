/*
 * Builds a grid of 20 Rau items. Items 1 to 5 are always usable, and items 6 to 20 are unlocked
 * together by the single RAU flag in UserData. A usable item applies its full-size texture to the
 * player. A locked item opens the unlock dialog, and loadData runs again after any unlock.
 */
using UnityEngine;
using System.Collections.Generic;


public class RauGridController : MonoBehaviour {

	public UIScrollView scrollView;

	public UIGrid grid;

	public PlayerController playerController;

	public UnlockItemController unlockController;

	private int itemSize = 20;

	// Use this for initialization
	void Start () {

		loadData ();

		unlockController.UnlockCallback += delegate() {

			loadData();
		};
	}

	public void loadData() {

		List<Transform> lst = grid.GetChildList();

		foreach(Transform t in lst) {

			// DestroyImmediate clears old items right away, so the Reposition call at the end sees
			// only the new set.
			DestroyImmediate(t.gameObject);
		}

		for(int i = 1; i<=itemSize; i++){
			
			GameObject item = (GameObject)Instantiate(Resources.Load("Prefabs/itemRau"));

			UITexture uiTexture = item.GetComponent<UITexture>();

			// The thumbnail uses "Sbe{i}@2x", while the click handler loads "be{i}@2x" through
			// Helper.GetPathOfRau. Size is forced to 19 by 12, and MarkAsChanged makes the widget
			// redraw with it.
			uiTexture.mainTexture = Resources.Load<Texture>(string.Format("Textures/SmallItems/Rau/Sbe{0}@2x", i));
			uiTexture.height = 12;
			uiTexture.width = 19;
			uiTexture.MarkAsChanged();

			
			// Handlers build the path from item.name, not from i. The for-loop variable is shared
			// by every closure and would read 21 when clicked.
			item.name = i.ToString();
		
			UITexture lockItem = item.GetComponent<ItemController>().lock_item;

			if(i <= 5) {

				lockItem.gameObject.SetActive(false);

				item.GetComponent<UIButton>().onClick.Add(new EventDelegate(delegate() {

					string path = Helper.GetPathOfRau(string.Format("be{0}@2x", item.name));

					playerController.ThayRau(Resources.Load<Texture>(path));

				}));

			} else {

				// One category-wide flag decides the state of items 6 to 20, so a single unlock
				// opens all of them.
				if(UserData.Instance.IsUnlockedItem(UnlockItemController.ITEM.RAU)) {

					lockItem.gameObject.SetActive(false);

					item.GetComponent<UIButton>().onClick.Add(new EventDelegate(delegate() {

						string path = Helper.GetPathOfRau(string.Format("be{0}@2x", item.name));
						
						playerController.ThayRau(Resources.Load<Texture>(path));
						
					}));
					
				} else {
					
					lockItem.gameObject.SetActive(true);

					item.GetComponent<UIButton>().onClick.Add(new EventDelegate(delegate() {

						unlockController.Show(UnlockItemController.ITEM.RAU);
					}));
				}
			}

			item.GetComponent<GEAnim>().MoveIn();

			grid.AddChild(item.transform);

			item.transform.localScale = Vector3.one;

		}

		grid.Reposition();

	}
}
