/*
 * Builds the Giay item grid. loadData clears the UIGrid, creates itemGiay prefabs numbered 1 to
 * itemSize, and wires each click either to PlayerController.ThayGiay or to the unlock dialog.
 * Start runs loadData once, then again whenever UnlockItemController reports an unlock, so lock
 * states are rebuilt from UserData.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class GiayGridController:MonoBehaviour {

	// Use this for initialization
	
	public UIScrollView scrollView;
	private UIGrid grid;
	public PlayerController playerController;
	public UnlockItemController unlockController;
	private int itemSize = 20;
	
	// Use this for initialization
	
	public void loadData(){
		List<Transform> children = grid.GetChildList ();
		foreach (Transform child in children) {
			// DestroyImmediate removes the old children at once, so only the new items are in the
			// grid when it repositions.
			DestroyImmediate(child.gameObject);
		}

		for (int i = 0; i < itemSize; i++) {
			GameObject go = Instantiate(Resources.Load ("Prefabs/itemGiay")) as GameObject;
			go.GetComponent<UITexture>().mainTexture = Resources.Load<Texture>(string.Format("Textures/SmallItems/Giay/Sso{0}@2x",(i+1)));
			// The name is the item number. Click handlers and the custom sort both depend on it,
			// the sort through Int32.Parse, so it must stay a plain integer.
			go.name =(i+1).ToString();
			UITexture lockItem = go.GetComponent<ItemController>().lock_item;
			// Every third item is free regardless of unlock state. With 20 items, that means 3, 6,
			// 9, 12, 15 and 18.
			if( ((i + 1) % 3 ==0 )){
				lockItem.gameObject.SetActive(false);

				go.GetComponent<UIButton>().onClick.Add( new EventDelegate(() => {
					// Item 4, for example, formats to "so4@2x" here, while its thumbnail was
					// loaded from Sso4@2x.
					string path = Helper.GetPathOfGiay(string.Format("so{0}@2x",go.name));
					playerController.ThayGiay(Resources.Load<Texture>(path));
				}));
			}else if (UserData.Instance.IsUnlockedItem(UnlockItemController.ITEM.GIAY)) {
				lockItem.gameObject.SetActive(false);
				go.GetComponent<UIButton>().onClick.Add( new EventDelegate(() => {
					string path = Helper.GetPathOfGiay(string.Format("so{0}@2x",go.name));
					playerController.ThayGiay(Resources.Load<Texture>(path));
				}));
			}else{
				lockItem.gameObject.SetActive(true);
				go.GetComponent<UIButton>().onClick.Add( new EventDelegate(() => {
					unlockController.Show(UnlockItemController.ITEM.GIAY);
				}));
			}
			go.GetComponent<GEAnim>().MoveIn();
			grid.AddChild(go.transform);
			go.transform.localScale = Vector3.one;
		}
		
		grid.sorting = UIGrid.Sorting.Custom;
		// Free items sort ahead of locked ones, by number within each group.
		grid.onCustomSort += (x, y) => {
			int a = Int32.Parse(x.name);
			int b = Int32.Parse(y.name);
			if((a%3)==0 && (b%3)!=0){
				return -1;
			}else if((a%3)!=0 && (b%3)==0){
				return 1;
			}
			return a.CompareTo(b);
		};
		grid.Reposition();
	}
	void Start () {
		this.grid = GetComponent<UIGrid>();
		
		loadData ();
		unlockController.UnlockCallback += () => {
			loadData ();
		};
	}
}
