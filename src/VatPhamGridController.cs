/*
 * Builds a grid of 20 VatPham items. Items 1 to 5 are always usable, and items 6 to 20 are
 * unlocked together by the VATPHAM flag in UserData. A usable item puts its full-size texture on
 * the player, and a locked item opens the unlock dialog. The grid is rebuilt each time the unlock
 * controller reports an unlock.
 */
using UnityEngine;
using System.Collections.Generic;

public class VatPhamGridController : MonoBehaviour {
	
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

			// The old items are destroyed right away rather than at the end of the frame, so they
			// are gone before the new set is added and repositioned.
			DestroyImmediate(t.gameObject);
		}
		
		for(int i = 1; i<=itemSize; i++){
			
			GameObject item = (GameObject)Instantiate(Resources.Load("Prefabs/itemVatPham"));
			
			// The thumbnail is loaded as "Sf{i}@2x", while clicking loads "f{i}@2x" through
			// Helper.GetPathOfVatPham. Unlike the Rau grid, the size comes from the prefab.
			item.GetComponent<UITexture>().mainTexture = Resources.Load<Texture>(string.Format("Textures/SmallItems/VatPham/Sf{0}@2x", i));
			
			// The name carries the index into the click handlers, because the shared loop variable
			// i would equal 21 by the time any handler runs.
			item.name = i.ToString();

			UITexture lockItem = item.GetComponent<ItemController>().lock_item;
			
			if(i <= 5) {
				
				lockItem.gameObject.SetActive(false);
				
				item.GetComponent<UIButton>().onClick.Add(new EventDelegate(delegate() {

					string path = Helper.GetPathOfVatPham(string.Format("f{0}@2x", item.name));
					
					playerController.ThayVatPham(Resources.Load<Texture>(path));
					
				}));
				
			} else {
				
				// A single VATPHAM flag locks or unlocks items 6 to 20 together.
				if(UserData.Instance.IsUnlockedItem(UnlockItemController.ITEM.VATPHAM)) {
					
					lockItem.gameObject.SetActive(false);
					
					item.GetComponent<UIButton>().onClick.Add(new EventDelegate(delegate() {
						
						string path = Helper.GetPathOfVatPham(string.Format("f{0}@2x", item.name));
						
						playerController.ThayVatPham(Resources.Load<Texture>(path));
						
					}));
					
				} else {
					
					lockItem.gameObject.SetActive(true);
					
					item.GetComponent<UIButton>().onClick.Add(new EventDelegate(delegate() {
						
						unlockController.Show(UnlockItemController.ITEM.VATPHAM);
					}));
				}
			}
			
			item.GetComponent<GEAnim>().MoveIn();
			
			grid.AddChild(item.transform);
			
			item.transform.localScale = Vector3.one;
			
		}
		
		// Reposition runs once, after all 20 items have been added to the grid.
		grid.Reposition();
		
	}
}
