/*
 * Builds the Mu item grid of 20 buttons, each either changing the player's Mu texture or opening
 * the unlock dialog for ITEM.MU. loadData clears the grid, creates each item from the itemMu
 * prefab with its thumbnail and lock overlay, then repositions. Start builds the grid once and
 * hooks loadData to the unlock callback, and MuButtonController calls it again after the rate
 * panel.
 */
using System.Collections.Generic;
using UnityEngine;

public class MuGridController : MonoBehaviour
{
    public UIScrollView scrollView;
    public UIGrid grid;
    public PlayerController playerController;
    public UnlockItemController unlockController;

    int itemSize = 20;

    public void loadData()
    {
        List<Transform> childs = grid.GetChildList();
        foreach (Transform ch in childs)
        {
            // The old items are destroyed at once, so they are gone before the new ones are added
            // and repositioned.
            DestroyImmediate(ch.gameObject);
        }

        for (int i = 1; i <= itemSize; i++)
        {
            GameObject go = Instantiate(Resources.Load("Prefabs/itemMu")) as GameObject;
            // For i = 12 the thumbnail path is "Textures/SmallItems/Mu/Sha12@2x".
            go.GetComponent<UITexture>().mainTexture = Resources.Load<Texture>("Textures/SmallItems/Mu/Sha" + i + "@2x");
            // The click handlers rebuild the texture name from go.name, so it holds only the
            // number.
            go.name = i.ToString();
            UITexture txLock = go.GetComponent<ItemController>().lock_item;

            // Items 1 to 5 are free whatever the unlock state.
            if (i <= 5)
            {
                //free
                txLock.gameObject.SetActive(false);
                go.GetComponent<UIButton>().onClick.Add(new EventDelegate(delegate()
                {
                    // For item 12 this passes "ha12@2x" to Helper.GetPathOfMu.
                    string name = Helper.GetPathOfMu("ha" + go.name + "@2x");
                    playerController.ThayMu(Resources.Load<Texture>(name));

                }));
            }
            else
            {
                // A single flag for ITEM.MU unlocks items 6 to 20 at once.
                if (UserData.Instance.IsUnlockedItem(UnlockItemController.ITEM.MU))//unlocked
                {
                    txLock.gameObject.SetActive(false);
                    go.GetComponent<UIButton>().onClick.Add(new EventDelegate(delegate()
                    {
                        string name = Helper.GetPathOfMu("ha" + go.name + "@2x");
                        playerController.ThayMu(Resources.Load<Texture>(name));

                    }));
                }
                else//lock
                {
                    txLock.gameObject.SetActive(true);
                    go.GetComponent<UIButton>().onClick.Add(new EventDelegate(delegate()
                    {
                        unlockController.Show(UnlockItemController.ITEM.MU);
                    }));
                }

            }

            go.GetComponent<GEAnim>().MoveIn();
            grid.AddChild(go.transform);
            // Resets the local scale that changed when AddChild reparented the item.
            go.transform.localScale = Vector3.one;
        }

        grid.Reposition();
    }

    void Start()
    {
        loadData();
        // After an unlock, the grid is rebuilt without locks.
        unlockController.UnlockCallback += delegate()
        {
            loadData();
        };
    }
}
