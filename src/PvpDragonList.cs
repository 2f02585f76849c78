/*
 * Fills an NGUI grid with eight dragon item rows on Awake, each pointed at dragon id "201", then
 * asks the grid to lay them out a tenth of a second later. It listens to GameLogic's
 * Expedition_Garrison_Prepared event to pop its UI layer, attaching the handler in Awake and
 * detaching it in OnDestroy.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class PvpDragonList : MonoBehaviour
{
    [SerializeField]
    private UIGrid grid;
    [SerializeField]
    private PvpDragonItem itemPrefabs;

    private List<GameObject> dragonList;
    public void Awake()
    {
        dragonList = new List<GameObject>();
        RegisteDelegate();
        RefreshAllUI();
        CreateItem();
    }
    private void RefreshAllUI()
    {
    }
    private void CleanList(List<GameObject> list)
    {
        for (int i = 0; i < list.Count; i++)
        {
            GameObject.Destroy(list[i]);
        }
        list.Clear();
    }
    private void CreateItem()
    {
        int count = 8;
        // Rows from an earlier build are destroyed first, so repeated calls do not stack
        // duplicates.
        CleanList(dragonList);
        for (int i = 0; i < count; i++)
        {
            GameObject go = NGUITools.AddChild(grid.gameObject, itemPrefabs.gameObject);
            PvpDragonItem item = go.GetComponent<PvpDragonItem>();
            item.dragonId = "201";
            item.RefreshUI();
            // Names are the index divided by 1000 as text; for example, item 3 becomes "0.003".
            go.name = string.Empty + i / 1000f;
            dragonList.Add(go);
        }
        // SortGrid runs 0.1 s later and sets repositionNow, so the grid arranges its children on a
        // later update.
        Invoke("SortGrid", 0.1f);
    }
    private void SortGrid()
    {
        grid.repositionNow = true;
    }
    private int DragonSort(string a, string b)
    {
        // Ids compare as integers, so "9" sorts before "10"; a non-numeric string makes
        // Convert.ToInt32 throw.
        if (Convert.ToInt32(a) < Convert.ToInt32(b))
        {
            return -1;
        }
        else if (Convert.ToInt32(b) < Convert.ToInt32(a))
        {
            return 1;
        }
        else
        {
            return 0;
        }
    }
    private void RegisteDelegate()
    {
        GameLogic.Delegate.Expedition_Garrison_Prepared += new GameLogic.GameLogicDelegateNoPam(Close);
    }
    private void DeleteDelegate()
    {
        // A new delegate instance still detaches the one added in Awake, because delegates compare
        // by target and method.
        GameLogic.Delegate.Expedition_Garrison_Prepared -= new GameLogic.GameLogicDelegateNoPam(Close);
    }
    public void Close()
    {
        CPermanentUI.getPerInstance.backDeletLayer();
    }
    public void OnDestroy()
    {
        DeleteDelegate();
    }
}
