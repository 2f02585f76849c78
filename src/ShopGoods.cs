/*
 * Displays one smelting shop entry from a ShopDataClass that the owning panel assigns before
 * calling RefreshUI. The item's icon, border and name come from resolving its type|id|1 string.
 * The price comes from the entry's own cost fields.
 */
using UnityEngine;
using System.Collections.Generic;


public class ShopGoods : MonoBehaviour
{

    [HideInInspector]
    public int goodsId;
    [HideInInspector]
    public ShopDataClass goodsData;
   
    [SerializeField]
    UISprite goodsIcon;
    [SerializeField]
    UISprite IconBack;
    [SerializeField]
    UILabel goodsName;
    [SerializeField]
    UISprite costIcon;
    [SerializeField]
    UILabel costVal;
    

    List<costClass> showList;
    public void RefreshUI()
    {

        // goodsData must already be assigned, as ShopPanel's CreateItem and CreateItem_H do before
        // calling this.
        string strData = goodsData.itemType + "|" + goodsData.itemId + "|1";

        showList = costClass.GetList(strData);
        List<ItemClassBase> data = AttributeData.GetIns.GetItemClassByCostStr(showList);
        string goodsIconName = data[0].Icon;
        IconBack.spriteName = data[0].Border;
        UISprite icon = goodsIcon.GetComponent<UISprite>();
        icon.atlas = CPermanentUI.getPerInstance.getAtlas(goodsIconName);
        icon.spriteName = goodsIconName;
        goodsName.text = data[0].Name;

        // Entries of type 1 show their own cost icon; any other type shows the fixed high smelt
        // icon.
        if (goodsData.type == 1)
        {
            costIcon.spriteName = goodsData.costIcon;
        }
        else
        {
            costIcon.spriteName = "hight_melt_icon";
        }
        costVal.text = goodsData.costVal.ToString();

    }
    public void ButtonChange()
    {
        string costStr = goodsData.costType + "|" + goodsData.costId + "|" + goodsData.costVal;
        List<costClass> costList = costClass.GetList(costStr);
     }
}
