/*
 * Builds eight pet item rows in an NGUI grid on Awake and schedules a grid layout. It uses the
 * same clean, create and reposition steps as the dragon list, but assigns no id to the items.
 * Expedition_Garrison_Prepared closes the panel through CPermanentUI; the handler is attached in
 * Awake and detached in OnDestroy.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class PvpPetList : MonoBehaviour
{
    [SerializeField]
    private UIGrid grid;
    [SerializeField]
    private PvpPetItem itemPrefabs;

    private List<GameObject> petList;
    public void Awake()
    {
        petList = new List<GameObject>();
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
        // Emptying petList first means only the rows built by this call remain.
        CleanList(petList);
        for (int i = 0; i < count; i++)
        {
            GameObject go = NGUITools.AddChild(grid.gameObject, itemPrefabs.gameObject);
            PvpPetItem item = go.GetComponent<PvpPetItem>();
            // petId is not assigned here, so each row refreshes with the value the prefab holds.
            item.RefreshUI();
            // Index-based names: i = 12 gives "0.012".
            go.name = string.Empty + i / 1000f;
            petList.Add(go);
        }
        Invoke("SortGrid", 0.1f);
    }
    private void SortGrid()
    {
        grid.repositionNow = true;
    }
    private int DragonSort(string a, string b)
    {
        // Numeric comparison of id strings: "20" and "020" count as equal and return 0.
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
        GameLogic.Delegate.Expedition_Garrison_Prepared -= new GameLogic.GameLogicDelegateNoPam(Close);
    }
    public void Close()
    {
        CPermanentUI.getPerInstance.backDeletLayer();
    }
    /// <summary>
    /// Detaches Close so a later event does not reach this destroyed component.
    /// </summary>
    private void OnDestroy()
    {
        DeleteDelegate();
    }
}
