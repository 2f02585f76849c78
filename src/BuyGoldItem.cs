/*
 * Shows one purchasable gold pack and hands a buy press to the mall sell panel. RefreshUI must run
 * after unid is set: it maps unid to a net goods record, then to a mall table row, and fills the
 * gold icon and amount plus the cost icon and count from the first entry of the row's price
 * string.
 */
using UnityEngine;
using System.Collections.Generic;

public class BuyGoldItem : MonoBehaviour
{
    [SerializeField] UISprite goldIcon;
    [SerializeField] UILabel goldNum;
    [SerializeField] UILabel diamondNum;
    [SerializeField] UISprite diamondIcon;

    [HideInInspector]
    public int unid;

    private int goldNumber;
    private MagicNetInfo magicGoodsData;
    private List<costClass> costList;

    public void RefreshUI()
    {
        magicGoodsData = AttributeData.GetIns.MagicNetGoods(unid);
        int m_goodsId = magicGoodsData.goods_id;
        MallsGoodsTable magicData = AttributeData.GetIns.MallsGoods(m_goodsId);
        goldIcon.spriteName = magicData.icon;
        goldNumber = magicData.itemNum;
        goldNum.text = TextClientInfo.GetIns.GetText("701005") + "x" + goldNumber;
        costList = costClass.GetList(magicData.price);
        List<ItemClassBase> list = AttributeData.GetIns.GetItemClassByCostStr(costList);
        diamondIcon.spriteName = list[0].Icon;
        diamondNum.text = costClass.GetList(magicData.price)[0].count.ToString();
    }

    public void ButtonBuy()
    {
        MallsSellPanel.goodsId = magicGoodsData.goods_id;
        MallsSellPanel.unid = unid;
        MallsSellPanel.goodsType = EMallsType.malls_magic;
        // ButtonBuy depends on RefreshUI having run, since magicGoodsData and goldNumber are only
        // set there; the panel reads these static fields before it opens.
        MallsSellPanel.goldNum = "x" + goldNumber;
        GameLogic.CreateMallsSellPanel();
    }
}
