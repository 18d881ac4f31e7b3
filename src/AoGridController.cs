/*
 * Builds the Ao item grid. loadData clears the UIGrid, creates itemAo prefabs numbered 1 to
 * itemSize, and wires each click either to PlayerController.ThayAo or to the unlock dialog. Start
 * runs loadData once, then again whenever UnlockItemController reports an unlock, so lock states
 * are rebuilt from UserData.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class AoGridController:MonoBehaviour {
	// Use this for initialization

	public UIScrollView scrollView;
	private UIGrid grid;
	public PlayerController playerController;
	public UnlockItemController unlockController;
	int itemSize = 20;

	// Use this for initialization

	public void loadData(){
		List<Transform> children = grid.GetChildList ();
		foreach (Transform child in children) {
			// DestroyImmediate removes the old children at once, so only the new items are in the
			// grid when it repositions.
			DestroyImmediate(child.gameObject);
		}

		for (int i = 0; i < itemSize; i++) {
            GameObject go = Instantiate(Resources.Load ("Prefabs/itemAo")) as GameObject;
            // The name doubles as the item number. The click handler formats it into a texture
            // path and the sort parses it back with Int32.Parse, so it must stay a plain integer.
            go.name = (i+1).ToString();
			go.GetComponent<UITexture>().mainTexture = Resources.Load<Texture>(string.Format("Textures/SmallItems/Ao/Ss{0}@2x",(i+1)));
			UITexture lockItem = go.GetComponent<ItemController>().lock_item;
			// Every third item is free whatever UserData says. With 20 items, numbers 3, 6, 9, 12,
			// 15 and 18 start unlocked.
			if( ((i + 1) % 3 ==0 )){
				lockItem.gameObject.SetActive(false);

				go.GetComponent<UIButton>().onClick.Add( new EventDelegate(() => {
					// Item 5, for example, formats to "s5@2x" here, while its thumbnail was loaded
					// from Ss5@2x.
					string path = Helper.GetPathOfAo(string.Format("s{0}@2x",go.name));
                    Debug.Log(path);
					playerController.ThayAo(Resources.Load<Texture>(path));
				}));
			}else if (UserData.Instance.IsUnlockedItem(UnlockItemController.ITEM.AO)) {
				lockItem.gameObject.SetActive(false);
				go.GetComponent<UIButton>().onClick.Add( new EventDelegate(() => {
					string path = Helper.GetPathOfAo(string.Format("s{0}@2x",go.name));
					playerController.ThayAo(Resources.Load<Texture>(path));
				}));
			}else{
				lockItem.gameObject.SetActive(true);
				go.GetComponent<UIButton>().onClick.Add( new EventDelegate(() => {
					unlockController.Show(UnlockItemController.ITEM.AO);
				}));
			}
			go.GetComponent<GEAnim>().MoveIn();
			grid.AddChild(go.transform);
			go.transform.localScale = Vector3.one;
		}

		grid.sorting = UIGrid.Sorting.Custom;
		// Free items (index divisible by 3) come first. Items in the same group go by number.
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
