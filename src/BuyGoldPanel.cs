/*
 * Builds the table of BuyGoldItem rows, one per unid in AttributeData's myMagicUnidList, when the
 * panel wakes. Awake increments the shared iMain3DModID counter and OnDestroy decrements it, so
 * the two stay paired over the panel's life. CreateItem destroys earlier rows before creating new
 * ones, then defers the table reposition by 0.1 seconds through Invoke.
 */
using UnityEngine;
using System.Collections.Generic;

public class BuyGoldPanel : MonoBehaviour
{
    [SerializeField] UITable goldTable;
    [SerializeField] BuyGoldItem itemPrefabs;

    private List<GameObject> bugGoldList;

    void Awake()
    {
        CPermanentUI.getPerInstance.iMain3DModID++;
        bugGoldList = new List<GameObject>();
        RefreshAllUI();
    }

    void RefreshAllUI()
    {
        CreateItem(goldTable);
    }

    void CleanList()
    {
        for (int i = 0; i < bugGoldList.Count; i++)
        {
            Destroy(bugGoldList[i]);
        }
        bugGoldList.Clear();
    }

    void CreateItem(UITable table)
    {
        int itemCount = AttributeData.GetIns.myMagicUnidList.Count;
        CleanList();
        for (int i = 0; i < itemCount; ++i)
        {
            GameObject items = NGUITools.AddChild(table.gameObject, itemPrefabs.gameObject);
            BuyGoldItem itemss = items.GetComponent<BuyGoldItem>();
            itemss.unid = AttributeData.GetIns.myMagicUnidList[i];
            itemss.RefreshUI();
            // For i = 2 the name is "0.002"; as text, these names order the same way as their
            // indices.
            items.name = string.Empty + i / 1000f;
            bugGoldList.Add(items);
        }
        Invoke("SortGrid", 0.1f);
    }

    void OnDestroy()
    {
        CPermanentUI.getPerInstance.iMain3DModID--;
    }

    void SortGrid()
    {
        goldTable.repositionNow = true;
    }

    public void Close()
    {
        CPermanentUI.getPerInstance.backDeletLayer();
    }
}
