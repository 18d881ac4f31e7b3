/*
 * Builds the Kinh item grid of 20 entries, each a button that either changes the player's Kinh
 * texture or opens the unlock dialog. loadData empties the grid, creates and configures each item,
 * then repositions. Start runs loadData once and subscribes it to the unlock controller's
 * callback. KinhButtonController calls loadData again after the rate panel, so any later change to
 * the unlocked state is shown.
 */
using System.Collections.Generic;
using UnityEngine;

public class KinhGridController : MonoBehaviour
{
    public UIScrollView scrollView;
    public UIGrid grid;
    public PlayerController playerController;
    public UnlockItemController unlockController;

    /// <summary>
    /// Items are numbered 1 to itemSize, and each number picks both the thumbnail and the full
    /// texture.
    /// </summary>
    int itemSize = 20;

    public void loadData()
    {
        List<Transform> childs = grid.GetChildList();
        foreach (Transform ch in childs)
        {
            // DestroyImmediate removes the old items before the new ones are added. Destroy waits
            // until the end of the frame, so the old items would still be in the grid when it
            // repositions.
            DestroyImmediate(ch.gameObject);
        }

        for (int i = 1; i <= itemSize; i++)
        {
            GameObject go = Instantiate(Resources.Load("Prefabs/itemKinh")) as GameObject;
            // For i = 7 this loads "Textures/SmallItems/Kinh/Sga7@2x" as the thumbnail.
            go.GetComponent<UITexture>().mainTexture = Resources.Load<Texture>("Textures/SmallItems/Kinh/Sga" + i + "@2x");
            // The click handlers read go.name back, so the name must stay the bare item number.
            go.name = i.ToString();

            UITexture txLock = go.GetComponent<ItemController>().lock_item;

            // Items 1 to 5 are always free.
            if (i <= 5)
            {
                //free
                txLock.gameObject.SetActive(false);
                go.GetComponent<UIButton>().onClick.Add(new EventDelegate(delegate()
                {
                    // For item 7 this passes "ga7@2x" to Helper.GetPathOfKinh and loads the
                    // texture at the path it returns.
                    string name = Helper.GetPathOfKinh("ga" + go.name + "@2x");
                    playerController.ThayKinh(Resources.Load<Texture>(name));

                }));
            }
            else
            {
                // One unlock flag covers the whole category, so items 6 to 20 unlock together.
                if (UserData.Instance.IsUnlockedItem(UnlockItemController.ITEM.KINH))//unlocked
                {
                    txLock.gameObject.SetActive(false);
                    go.GetComponent<UIButton>().onClick.Add(new EventDelegate(delegate()
                    {
                        string name = Helper.GetPathOfKinh("ga" + go.name + "@2x");
                        playerController.ThayKinh(Resources.Load<Texture>(name));

                    }));
                }
                else//lock
                {
                    txLock.gameObject.SetActive(true);
                    go.GetComponent<UIButton>().onClick.Add(new EventDelegate(delegate()
                    {

                        unlockController.Show(UnlockItemController.ITEM.KINH);

                    }));
                }
            }

            go.GetComponent<GEAnim>().MoveIn();
            grid.AddChild(go.transform);
            // Parenting keeps the world scale, so the local scale is set back to one after
            // AddChild.
            go.transform.localScale = Vector3.one;
        }

        grid.Reposition();
    }

    void Start()
    {
        loadData();
        // Each unlock rebuilds the grid, which clears the locks and swaps the handlers.
        unlockController.UnlockCallback += delegate()
        {
            loadData();
        };
    }
}
