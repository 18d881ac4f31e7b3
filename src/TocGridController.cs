/*
 * Builds the Toc item grid of 20 buttons that change the player's Toc texture or open the unlock
 * dialog for ITEM.TOC. Free items are every third number, and a custom sort puts them first. The
 * grid is taken from this GameObject in Start, which then builds it once and subscribes loadData
 * to the unlock callback. loadData therefore needs Start to have run, or grid is null.
 */
using System.Collections.Generic;
using UnityEngine;

public class TocGridController : MonoBehaviour
{

    public UIScrollView scrollView;
    UIGrid grid;
    public PlayerController playerController;
    public UnlockItemController unlockController;

    /// <summary>
    /// Items run from 1 to 20. The free ones are 3, 6, 9, 12, 15 and 18, six in all.
    /// </summary>
    int itemSize = 20;

    public void loadData()
    {
        List<Transform> childs = grid.GetChildList();
        foreach (Transform ch in childs)
        {
            // Destroys the old items at once, so they do not remain in the child list when the
            // grid repositions.
            DestroyImmediate(ch.gameObject);
        }

        for (int i = 1; i <= itemSize; i++)
        {
            GameObject go = Instantiate(Resources.Load("Prefabs/itemToc")) as GameObject;
            // For i = 4 this loads "Textures/SmallItems/Toc/Sh4@2x".
            go.GetComponent<UITexture>().mainTexture = Resources.Load<Texture>("Textures/SmallItems/Toc/Sh" + i + "@2x");
            // Both the click handlers and the custom sort parse this name as an integer.
            go.name = i.ToString();
            
            UITexture txLock = go.GetComponent<ItemController>().lock_item;
            
            // Free items are the multiples of 3, not the first few as in the other grids.
            if (i % 3 == 0)
            {
                //free
                txLock.gameObject.SetActive(false);
                go.GetComponent<UIButton>().onClick.Add(new EventDelegate(delegate()
                {
                    // For item 9 this passes "h9@2x" to Helper.GetPathOfToc.
                    string name = Helper.GetPathOfToc("h" + go.name + "@2x");
                    playerController.ThayToc(Resources.Load<Texture>(name));

                }));
            }
            else
            {
                //lock
                if (UserData.Instance.IsUnlockedItem(UnlockItemController.ITEM.TOC))//unlocked
                {
                    txLock.gameObject.SetActive(false);
                    go.GetComponent<UIButton>().onClick.Add(new EventDelegate(delegate()
                    {
                        string name = Helper.GetPathOfToc("h" + go.name + "@2x");
                        playerController.ThayToc(Resources.Load<Texture>(name));

                    }));
                }
                else//lock
                {
                    txLock.gameObject.SetActive(true);
                    go.GetComponent<UIButton>().onClick.Add(new EventDelegate(delegate()
                    {
                        unlockController.Show(UnlockItemController.ITEM.TOC);
                    }));
                }

            }

            go.GetComponent<GEAnim>().MoveIn();
            grid.AddChild(go.transform);
            // After reparenting, the local scale is set back to one.
            go.transform.localScale = Vector3.one;
        }

        // With Custom sorting, Reposition orders the children through onCustomSort.
        grid.sorting = UIGrid.Sorting.Custom;
        // Free items sort ahead of locked ones, by number inside each group. The handler is added
        // on every loadData call, so it stacks up after each unlock.
        grid.onCustomSort += (a, b) =>
        {
            // With the names 1 to 20, the order becomes 3, 6, 9, 12, 15, 18, then 1, 2, 4, 5, 7
            // and so on.
            int aa = int.Parse(a.name);
            int bb = int.Parse(b.name);
            if (aa % 3 == 0 && bb % 3 != 0) return -1;
            if (aa % 3 != 0 && bb % 3 == 0) return 1;
            return aa.CompareTo(bb);
        };

        grid.Reposition();
    }

    // Use this for initialization
    void Start()
    {
        // The grid is read here rather than assigned in the inspector, so it must be set before
        // the first loadData.
        grid = GetComponent<UIGrid>();
        loadData();
        unlockController.UnlockCallback += delegate()
        {
            loadData();
        };
    }
}
