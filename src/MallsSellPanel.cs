/*
 * Shows one goods item for purchase, lets the player pick a quantity and sends the purchase.
 * Callers set the static goodsId, unid, goodsType, maxNum and goldNum before the panel is created,
 * because Awake reads them at once through RefreshAllUI. RefreshAllUI loads the item and its price
 * from the resident or mall table. ButtonSub and ButtonAdd then change buyNum and recompute the
 * total. ButtonBuy passes unid, buyNum, goodsType and the parsed cost list to
 * GameLogic.Malls_Net_Buy before closing.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using System.Text;

public class MallsSellPanel : MonoBehaviour
{
    [HideInInspector]
    public static int goodsId;
    [HideInInspector]
    public static int unid;
    [HideInInspector]
    public static EMallsType goodsType;
    /// <summary>
    /// Purchase cap, used by ButtonAdd and filled into the limited-time text; -1 means ButtonAdd
    /// applies no cap.
    /// </summary>
    [HideInInspector]
    public static int maxNum;
    [SerializeField]
    UILabel goodsName;
    [SerializeField]
    UISprite goodsIcon;
    [SerializeField]
    UISprite IconBack;
    [SerializeField]
    UISprite food;
    [SerializeField]
    UISprite priceIcon;
    [SerializeField]
    UILabel priceVal;
    [SerializeField]
    UILabel buyVal;
    [SerializeField]
    UILabel goodsExplain;
    [SerializeField]
    GameObject buyCount;

    [SerializeField]
    UILabel lastTimeVal;
    /// <summary>
    /// Chosen quantity; starts at 1, and ButtonSub keeps it at 1 or more.
    /// </summary>
    int buyNum = 1;
    /// <summary>
    /// Price of one unit, taken from the count of the first entry in the price string.
    /// </summary>
    int unitProce;
    public static string goldNum;
    List<costClass> costList;
    public void Awake()
    {
        // Paired with the decrement in OnDestroy, so the counter stays raised for as long as this
        // panel exists.
        CPermanentUI.getPerInstance.iMain3DModID++;
        RefreshAllUI();
    }
    void RefreshAllUI()
    {
        string strData = string.Empty;

        string costStr=string.Empty;

        // Resident goods come from the random shop table and every other type from the mall goods
        // table; both give a type|id|1 string for the item and a price string.
        if (goodsType == EMallsType.malls_resident)
        {
            ShopInfoListTable residenShop = AttributeData.GetIns.RandGetGoods(goodsId);
            strData = residenShop.itemType + "|" + residenShop.itemId + "|1";
            costStr = residenShop.price;
        }
        else
        {
            MallsGoodsTable shop = AttributeData.GetIns.MallsGoods(goodsId);
            strData = shop.itemType + "|" + shop.itemId + "|1";
            costStr = shop.price;
        }
        List<costClass> showList = costClass.GetList(strData);
        List<ItemClassBase> data = AttributeData.GetIns.GetItemClassByCostStr(showList);
        string goodsIconName = data[0].Icon;
        IconBack.spriteName = data[0].Border;
        UISprite icon=  goodsIcon.GetComponent<UISprite>();
        string gn = CPermanentUI.getPerInstance.getSprName(goodsIconName);
        icon.atlas = CPermanentUI.getPerInstance.getAtlas(gn);
        icon.spriteName = gn;
        goodsName.text = data[0].Name+goldNum;
        goodsExplain.text = data[0].Detail;

        if (data[0].Type == BagItemType.Item)
        {
            ItemDataClass dragonFood = data[0] as ItemDataClass;
            if (dragonFood.Use_type == ItemUseType.DragonStuff)
            {
                NGUITools.SetActive(food.gameObject, true);
            }
        }
        buyVal.text = buyNum.ToString();

        // Only limited goods keep the quantity selector; they also show the 500154 text filled
        // with maxNum.
        if (goodsType != EMallsType.malls_limit)
        {
            NGUITools.SetActive(buyCount, false);
        }
        else
        {
            NGUITools.SetActive(lastTimeVal.gameObject, true);
            StringBuilder sb = new StringBuilder();
            sb.AppendFormat(TextClientInfo.GetIns.GetText("500154"),maxNum);
            lastTimeVal.text = sb.ToString();

        }

        costList = costClass.GetList(costStr);
        int type = System.Convert.ToInt32(costList[0].type);

        int id = costList[0].id;
        List<ItemClassBase> dataCost = AttributeData.GetIns.GetItemClassByCostStr(costList);
        priceIcon.atlas = CPermanentUI.getPerInstance.getAtlas(dataCost[0].Icon);
        priceIcon.spriteName = dataCost[0].Icon;

        // Example: a price count of 50 with buyNum 1 shows 50, and after two ButtonAdd presses it
        // shows 150.
        unitProce = costClass.GetList(costStr)[0].count;
        priceVal.text = (unitProce * buyNum).ToString();

    }
    /// <summary>
    /// 减少
    /// </summary>
    public void ButtonSub()
    {
        buyNum--;
        // The clamp comes after the decrement, so pressing at 1 leaves the quantity at 1.
        if (buyNum <= 1)
        {
            buyNum = 1;
        }
        buyVal.text = buyNum.ToString();
        priceVal.text = (unitProce * buyNum).ToString();
    }
    /// <summary>
    /// 增加
    /// </summary>
    public void ButtonAdd()
    {
        buyNum++;
        // A maxNum of -1 skips the cap; with maxNum 3, a fourth press stays at 3.
        if (maxNum != -1)
        {
            if (buyNum >= maxNum)
            {
                buyNum = maxNum;
            }
        }
        buyVal.text = buyNum.ToString();
        priceVal.text = (unitProce * buyNum).ToString();
    }
    /// <summary>
    /// 购买
    /// </summary>
    public void ButtonBuy()
    {
            // costList holds the unit price as parsed in RefreshAllUI, not multiplied by buyNum.
            GameLogic.Malls_Net_Buy(unid, buyNum, goodsType, costList);
         Close();
    }
    void OnDestroy()
    {
        CPermanentUI.getPerInstance.iMain3DModID--;
    }
    public void Close()
    {
        CPermanentUI.getPerInstance.backDeletLayer();
    }
      

}
