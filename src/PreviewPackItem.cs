/*
 * Fills one preview row with an item's icon, border, name, description and stack count. RefreshUI
 * looks up the mall goods with id 1001, builds a type|id|1 cost string from its type and id, and
 * resolves that string into item data for display.
 */
using UnityEngine;
using System.Collections.Generic;
using System;


/// <summary>
/// 欢乐箱预览道具
/// </summary>
public class PreviewPackItem : MonoBehaviour
{
    [HideInInspector]
    public int goodsId;
    [SerializeField]
    UISprite IconBack;
    [SerializeField]
    UISprite goodsIcon;   
    [SerializeField]
    UISprite food;
    [SerializeField]
    UILabel goodsName;
    [SerializeField]
    UILabel goodsExplain;
    [SerializeField]
    UILabel numVal;

    List<costClass> showList;
    public void RefreshUI()
    {
        goodsId = 1001;
        MallsGoodsTable shop = AttributeData.GetIns.MallsGoods(goodsId);
 
        
        string strData = shop.itemType + "|" + shop.itemId + "|1";        
        showList = costClass.GetList(strData);
        List<ItemClassBase> data = AttributeData.GetIns.GetItemClassByCostStr(showList);
        string goodsIconName = data[0].Icon;
        IconBack.spriteName = data[0].Border;
        UISprite icon = goodsIcon.GetComponent<UISprite>();
        string gn = CPermanentUI.getPerInstance.getSprName(goodsIconName);
        icon.atlas = CPermanentUI.getPerInstance.getAtlas(gn);
        icon.spriteName = gn;
        goodsName.text = data[0].Name;
        goodsExplain.text = data[0].Detail;
        // The number shown is the table's itemNum, not the 1 used in the lookup string.
        numVal.text = shop.itemNum.ToString();
        // The dragon food marker is switched on here only for items whose use type is DragonStuff;
        // for other items it keeps whatever state it already had.
        if (data[0].Type == BagItemType.Item)
        {
            ItemDataClass dragonFood = data[0] as ItemDataClass;
            if (dragonFood.Use_type == ItemUseType.DragonStuff)
            {
                NGUITools.SetActive(food.gameObject, true);
            }
        }
    }


}
