/*
 * Renders one goods slot of the resident shop from its network record, and opens the preview or
 * purchase panel for it. The owning panel sets unid and then calls RefreshUI. RefreshUI fetches
 * the network record, looks up its table row by goodId, and fills in the sold-out state, the
 * item's look, the price and the stack count. The button handlers pass the goods id and unid to
 * the other panels through those panels' static fields.
 */
using UnityEngine;
using System.Collections.Generic;
using System;


public class ShopResidentItem : MonoBehaviour
{  
   
    [HideInInspector]
    public int unid;
    [SerializeField]
    UILabel goodsName;
    [SerializeField]
    UISprite goodsIcon;
    [SerializeField]
    UISprite IconBack;
    [SerializeField]
    UISprite food;
    [SerializeField]
    UISprite numBack;
    [SerializeField]
    UILabel numVal;
    
    [SerializeField]
    UISprite costIcon;
    [SerializeField]
    UILabel costVal;
    [SerializeField]
    UISprite sellOut;
    [SerializeField]
    UISprite sellBack;
    RandGoodsNetInfo randGoodsData;
    List<costClass> showList;
    public void RefreshUI()
    {
        
        randGoodsData = AttributeData.GetIns.RandGetNetGoods(unid);
        // A lastCount of 0 shows both sold-out overlays; any other value hides them.
        if (randGoodsData.lastCount == 0)
        {
            NGUITools.SetActive(sellOut.gameObject, true);
            NGUITools.SetActive(sellBack.gameObject, true);
        }
        else
        {
            NGUITools.SetActive(sellOut.gameObject, false);
            NGUITools.SetActive(sellBack.gameObject, false);
        }        
        int goodsId = randGoodsData.goodId;
        ShopInfoListTable shopInfo = AttributeData.GetIns.RandGetGoods(goodsId);
        
        string strData = shopInfo.itemType + "|" + shopInfo.itemId + "|1";        
        showList = costClass.GetList(strData);
        List<ItemClassBase> data = AttributeData.GetIns.GetItemClassByCostStr(showList);
        string goodsIconname = data[0].Icon;
        IconBack.spriteName = data[0].Border;
        UISprite icon = goodsIcon.GetComponent<UISprite>();
        string gn = CPermanentUI.getPerInstance.getSprName(goodsIconname);
        icon.atlas = CPermanentUI.getPerInstance.getAtlas(gn);
        icon.spriteName = gn;
        goodsName.text = data[0].Name;


        if (data[0].Type == BagItemType.Item)
        {
            ItemDataClass dragonFood = data[0] as ItemDataClass;
            if (dragonFood.Use_type == ItemUseType.DragonStuff)
            {
                NGUITools.SetActive(food.gameObject, true);
            }
        }



        // The price string is parsed into cost entries, and only the first entry's icon and count
        // are shown.
        List<costClass> costList = costClass.GetList(shopInfo.price);
        int type = System.Convert.ToInt32(costList[0].type);

        int id = costList[0].id;

        List<ItemClassBase> dataCost = AttributeData.GetIns.GetItemClassByCostStr(costList);
        costIcon.spriteName = dataCost[0].Icon;
        costVal.text = costClass.GetList(shopInfo.price)[0].count.ToString();

        // A stack of exactly 1 hides the count badge; any other itemNum shows it, for example 5
        // shows "5".
        if (shopInfo.itemNum == 1)
        {
            NGUITools.SetActive(numBack.gameObject, false);
            NGUITools.SetActive(numVal.gameObject, false);
        }
        else
        {
            NGUITools.SetActive(numBack.gameObject, true);
            NGUITools.SetActive(numVal.gameObject, true);
            numVal.text = shopInfo.itemNum.ToString();
        }
    }

    /// <summary>
    /// 预览
    /// </summary>
    public void ButtonPreview()
    {
        // The statics are set before the panel is created because PreviewSinglePanel reads them in
        // Awake.
        PreviewSinglePanel.goodsId = randGoodsData.goodId;
        PreviewSinglePanel.isResidenShop = EMallsType.malls_resident;
        
        GameLogic.CreatePreviewSinglePanel();
        
    }
    /// <summary>
    /// 单品售卖页面
    /// </summary>
    public void ButtonChange()
    {
        MallsSellPanel.goodsId = randGoodsData.goodId;
        MallsSellPanel.unid = unid;
        MallsSellPanel.goodsType = EMallsType.malls_resident;
        // goldNum is cleared so MallsSellPanel appends nothing to the goods name.
        MallsSellPanel.goldNum = string.Empty;
        GameLogic.CreateMallsSellPanel();
        
    }
}
