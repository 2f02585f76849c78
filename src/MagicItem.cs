using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// One entry of the magic-crystal shop, keyed by unid: icon, name, amount, uses left and price.
/// Set unid before calling RefreshUI.
/// </summary>
public class MagicItem : MonoBehaviour
{
    [SerializeField] UISprite goodsIcon;
    [SerializeField] UILabel goodsName;
    [SerializeField] UILabel numVal;
    [SerializeField] UILabel timesVal;
    [SerializeField] UISprite costIcon;
    [SerializeField] UILabel costVal;

    [HideInInspector]
    public int unid;

    private MagicNetInfo magicGoodsData;

    public void RefreshUI()
    {
        magicGoodsData = AttributeData.GetIns.MagicNetGoods(unid);
        MallsGoodsTable data = AttributeData.GetIns.MallsGoods(magicGoodsData.goods_id);
        List<ItemClassBase> goods = AttributeData.GetIns.GetItemClassByCostStr(costClass.GetList(data.itemType + "|" + data.itemId + "|1"));
        goodsIcon.spriteName = data.icon;
        goodsName.text = goods[0].Name;
        numVal.text = "x" + data.itemNum;
        timesVal.text = (magicGoodsData.maxtimes - magicGoodsData.usedtimes) + "/" + magicGoodsData.maxtimes;
        List<costClass> priceList = costClass.GetList(data.price);
        costIcon.spriteName = AttributeData.GetIns.GetItemClassByCostStr(priceList)[0].Icon;
        costVal.text = priceList[0].count.ToString();
    }

    public void ButtonBuy()
    {
        // The sell panel reads these static fields when it is created.
        MallsSellPanel.goodsId = magicGoodsData.goods_id;
        MallsSellPanel.unid = unid;
        MallsSellPanel.goodsType = EMallsType.malls_magic;
        MallsSellPanel.goldNum = string.Empty;
        GameLogic.CreateMallsSellPanel();
    }
}
