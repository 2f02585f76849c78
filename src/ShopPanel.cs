/*
 * Drives two smelting shop tabs, normal and high, that share one item prefab. Each refresh first
 * reads the player's currency from the first goods entry of that shop. It then shows either a free
 * refresh counter, a paid refresh cost or a full marker. Finally it rebuilds that tab's grid of
 * ShopGoods from the shop's id list. Both build methods share shopGoodsList, so building one tab
 * destroys the items of the other, and grid repositioning runs a tenth of a second later through
 * Invoke.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class ShopPanel : MonoBehaviour
{
    [SerializeField]
    GameObject smeltInfo;

    [SerializeField]
    GameObject highSmeltInfo;

    [SerializeField]
    ShopGoods itemPrefabs;
    [SerializeField]
    UIGrid gridSmelt;

    [SerializeField]
    UIGrid gridHighSmelt;
    [SerializeField]
    UISprite haveIcon;
    [SerializeField]
    UILabel haveVal;
    [SerializeField]
    GameObject free;
    [SerializeField]
    GameObject full;
    [SerializeField]
    UILabel freeVal;
    [SerializeField]
    GameObject refresh;
    [SerializeField]
    UISprite refreshIcon;
    [SerializeField]
    UILabel refreshVal;

    [SerializeField]
    UISprite haveIcon_H;
    [SerializeField]
    UILabel haveVal_H;
    [SerializeField]
    GameObject free_H;
    [SerializeField]
    GameObject full_H;
    [SerializeField]
    UILabel freeVal_H;
    [SerializeField]
    GameObject refresh_H;
    [SerializeField]
    UISprite refreshIcon_H;
    [SerializeField]
    UILabel refreshVal_H;

    

    /// <summary>
    /// Holds the items created by either tab; it is emptied and refilled on every CreateItem or
    /// CreateItem_H call.
    /// </summary>
    List<GameObject> shopGoodsList;
    Dictionary<int, ShopListNetInfo> shopData;

    ShopDataClass goodsData;

    string haveIconName;
    int haveCount;


    void Awake()
    {
        shopGoodsList = new List<GameObject>();
    }

    /// <summary>
    /// 普通商店图标
    /// </summary>
    void IconSpriteName()
    {
        // The first id in the normal list decides which coin the shop charges in, so the list must
        // not be empty here.
        int goodsId = AttributeData.GetIns.myGoodsIdList[0];
        goodsData = AttributeData.GetIns.GetGoods(goodsId);
        haveIconName = goodsData.costIcon;
        // costId is cast straight to CoinType to read the held amount from Coins.
        CoinType type = (CoinType)(goodsData.costId);
        haveCount = AttributeData.GetIns.Coins[type].Count;
        shopData = AttributeData.GetIns.shopNetInfo;
        haveVal.text = string.Empty + haveCount;
        haveIcon.spriteName = haveIconName;       
      
    }
    /// <summary>
    /// 高级商店图标
    /// </summary>
    void IconSpriteName_H()
    {
        int goodsId = AttributeData.GetIns.myGoodsHideIdList[0];
        goodsData = AttributeData.GetIns.GetGoods_H(goodsId);
        haveIconName = goodsData.costIcon;
        CoinType type = (CoinType)(goodsData.costId);
        haveCount = AttributeData.GetIns.Coins[type].Count;
        shopData = AttributeData.GetIns.shopNetHighInfo;
        // The high shop label shows the SmeltAdv coin count.
        haveVal_H.text = GameData.me.Coins[CoinType.SmeltAdv].Count.ToString();
    }
    #region
    void RefreshShopUI()
    {
        IconSpriteName();
        // Three free refreshes per tab; example: FreeFresh 1 shows 2 remaining, and at 3 the paid
        // branch is taken.
        int freeFresh = 3;
        if (AttributeData.GetIns.FreeFresh < freeFresh)
        {
            NGUITools.SetActive(free, true);
            NGUITools.SetActive(refresh, false);
            NGUITools.SetActive(full, false);
            freeVal.text = (freeFresh - AttributeData.GetIns.FreeFresh).ToString();
        }
        else
        {
            NGUITools.SetActive(free, false);
            NGUITools.SetActive(refresh, true);

            // Paid costs come from the smelt_cost config as a tier table keyed by refresh number.
            Dictionary<int, List<costClass>> dic = GameLogic.GetLvCostList((GameData.baseConfig["smelt_cost"]));
            int num = AttributeData.GetIns.PayFresh;
            // The next paid refresh is tier num + 1; with five tiers and PayFresh 2, tier 3's cost
            // is shown, and once PayFresh reaches the tier count only the full marker is shown.
            if (num < dic.Count)
            {
                refreshVal.text = dic[(num + 1)][0].count.ToString();
                List<costClass> showList = dic[num + 1];
                List<ItemClassBase> data = AttributeData.GetIns.GetItemClassByCostStr(showList);
                refreshIcon.spriteName = data[0].Icon;
                NGUITools.SetActive(full, false);
            }
            else
            {
                NGUITools.SetActive(refresh, false);
                NGUITools.SetActive(full, true);
            }
        }

        // The item count follows the normal goods id list.
        CreateItem(gridSmelt, AttributeData.GetIns.myGoodsIdList.Count);
    }
    /// <summary>
    /// Destroys the old items first, then creates count items named by their index. Each item gets
    /// its id from myGoodsIdList and its data from GetGoods before RefreshUI, so count must not
    /// exceed that list's length.
    /// </summary>
    void CreateItem(UIGrid grid, int count)
    {
        for (int i = 0; i < shopGoodsList.Count; i++)
        {
            Destroy(shopGoodsList[i]);
        }
        shopGoodsList.Clear();
        for (int j = 0; j < count; j++)
        {
            GameObject go = NGUITools.AddChild(grid.gameObject, itemPrefabs.gameObject);
            ShopGoods ui = go.GetComponent<ShopGoods>();

            ui.goodsId = AttributeData.GetIns.myGoodsIdList[j];
            ui.goodsData = AttributeData.GetIns.GetGoods(ui.goodsId);
            ui.RefreshUI();
            go.name = (string.Empty + j);
            shopGoodsList.Add(go);
        }
        // Destroy takes effect only at the end of the frame, so repositioning is delayed past it;
        // the method is found by name, so renaming SortGrid breaks the call.
        Invoke("SortGrid", 0.1f);
    }
    void SortGrid()
    {
        gridSmelt.repositionNow = true;

    }
    #endregion



    /// <summary>
    /// Follows the same steps as RefreshShopUI, using the _H counters and labels, the
    /// high_smelt_refresh_cost tiers and the hidden goods id list.
    /// </summary>
    void RefreshShopHighUI()
    {       
        IconSpriteName_H();
        int freeFresh = 3;
        if (AttributeData.GetIns.FreeFresh_H < freeFresh)
        {
            NGUITools.SetActive(free_H, true);
            NGUITools.SetActive(refresh_H, false);
            NGUITools.SetActive(full_H, false);
            freeVal_H.text = (freeFresh - AttributeData.GetIns.FreeFresh_H).ToString();
        }
        else
        {
            NGUITools.SetActive(free_H, false);
            NGUITools.SetActive(refresh_H, true);
            
            Dictionary<int, List<costClass>> dic = GameLogic.GetLvCostList((GameData.baseConfig["high_smelt_refresh_cost"]));
            int num = AttributeData.GetIns.PayFresh_H;
            if (num < dic.Count)
            {
                refreshVal_H.text = dic[(num + 1)][0].count.ToString();
                List<costClass> showList = dic[num + 1];
                List<ItemClassBase> data = AttributeData.GetIns.GetItemClassByCostStr(showList);
                refreshIcon_H.spriteName = data[0].Icon;
                NGUITools.SetActive(full_H, false);
            }
            else
            {
                NGUITools.SetActive(refresh_H, false);
                NGUITools.SetActive(full_H, true);

            }
        }

        CreateItem_H(gridHighSmelt, AttributeData.GetIns.myGoodsHideIdList.Count);     
    }
    /// <summary>
    /// Mirrors CreateItem using myGoodsHideIdList and GetGoods_H, and empties the same shared list.
    /// </summary>
    void CreateItem_H(UIGrid grid, int count)
    {
        for (int i = 0; i < shopGoodsList.Count; i++)
        {
            Destroy(shopGoodsList[i]);
        }
        shopGoodsList.Clear();
        for (int j = 0; j < count; j++)
        {
            GameObject go = NGUITools.AddChild(grid.gameObject, itemPrefabs.gameObject);
            ShopGoods ui = go.GetComponent<ShopGoods>();

            ui.goodsId = AttributeData.GetIns.myGoodsHideIdList[j];
            ui.goodsData = AttributeData.GetIns.GetGoods_H(ui.goodsId);
            ui.RefreshUI();
            go.name = (string.Empty + j);
            shopGoodsList.Add(go);
        }
        Invoke("SortGrid_H", 0.1f);
    }
    void SortGrid_H()
    {
        gridHighSmelt.repositionNow = true;

    }

    public void Close()
    {
        CPermanentUI.getPerInstance.backDeletLayer();
    } 

    void OnDestroy()
    {
    }

    public void CloseShop()
    {
        CPermanentUI.getPerInstance.backDeletLayer();
    }
}
