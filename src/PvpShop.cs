/*
 * Shop panel that on Awake hooks MallsExpedition_Net_Prepared to RefreshAllUI. It then clears its
 * tracked goods objects, loops over the count of AttributeData's myPvpGoodsList and schedules a
 * grid reposition. Close detaches the handler before popping the UI layer, and OnDestroy detaches
 * it again; removing a handler that is no longer attached leaves the event unchanged.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class PvpShop : MonoBehaviour
{
    [SerializeField]
    private UILabel coinsVal;
    [SerializeField]
    private UIGrid grid;

    private List<GameObject> goodsList;
    private void Awake()
    {
        RegisteDelegate();
        goodsList = new List<GameObject>();
        RefreshAllUI();
        CreateItem();
    }

    private void RefreshAllUI()
    {

    }

    private void CleanList()
    {
        for (int i = 0; i < goodsList.Count; i++)
        {
            GameObject.Destroy(goodsList[i]);
        }
        goodsList.Clear();
    }
    private void CreateItem()
    {
        // The count is read before CleanList runs; an empty goods list gives zero passes.
        int count = AttributeData.GetIns.myPvpGoodsList.Count;
        CleanList();

        for (int i = 0; i < count; i++)
        {
         
        }

        // SortGrid runs 0.1 s later and flags the grid to lay out its children.
        Invoke("SortGrid",0.1f);
    }

    private void SortGrid()
    {
        grid.repositionNow = true;
    }

    private void RegisteDelegate()
    {
        GameLogic.Delegate.MallsExpedition_Net_Prepared += new GameLogic.GameLogicDelegateNoPam(RefreshAllUI);
    }
    private void DeleteDelegate()
    {
        GameLogic.Delegate.MallsExpedition_Net_Prepared -= new GameLogic.GameLogicDelegateNoPam(RefreshAllUI);
    }
    private void OnDestroy()
    {
        DeleteDelegate();
    }
    public void Close()
    {
        DeleteDelegate();
        CPermanentUI.getPerInstance.backDeletLayer();
    }
}
