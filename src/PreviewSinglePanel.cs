/*
 * Shows one goods item for preview, with no price or purchase. Callers set the static goodsId and
 * isResidenShop before creating the panel, since Awake renders from them straight away. The item
 * comes from the random shop table for resident goods and from the mall goods table otherwise. It
 * is then resolved through a type|id|1 cost string into icon, border, name, description and the
 * dragon food marker.
 */
using UnityEngine;
using System.Collections.Generic;

public class PreviewSinglePanel :MonoBehaviour
{
     [HideInInspector]
     public static int goodsId;
     [HideInInspector]
     public static EMallsType isResidenShop;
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
 

    List<costClass> showList;
    public void Awake()
    {
        RefreshAllUI();
    }

    void RefreshAllUI()
    {
        string strData = string.Empty;

        // Only malls_resident uses the random shop table; every other EMallsType value falls
        // through to the mall goods table.
        switch (isResidenShop)
        {
            case EMallsType.malls_resident:
                ShopInfoListTable residenShop = AttributeData.GetIns.RandGetGoods(goodsId);
                strData = residenShop.itemType + "|" + residenShop.itemId + "|1";
                break;
            default:
                MallsGoodsTable shop = AttributeData.GetIns.MallsGoods(goodsId);
                 strData = shop.itemType + "|" + shop.itemId + "|1";
                break;
                
        }

        showList = costClass.GetList(strData);
        List<ItemClassBase> data = AttributeData.GetIns.GetItemClassByCostStr(showList);
        string goodsIconName = data[0].Icon;
        IconBack.spriteName = data[0].Border;
        UISprite icon = goodsIcon.GetComponent<UISprite>();
        string gn = CPermanentUI.getPerInstance.getSprName(goodsIconName);
        icon.atlas = CPermanentUI.getPerInstance.getAtlas(gn);
        icon.spriteName = gn;
        goodsName.text = data[0].Name;
        goodsExplain.text =data[0].Detail;

        // The marker is turned on only for DragonStuff items and is never turned off here.
        if (data[0].Type == BagItemType.Item)
        {
            ItemDataClass dragonFood = data[0] as ItemDataClass;
            if (dragonFood.Use_type == ItemUseType.DragonStuff)
            {
                NGUITools.SetActive(food.gameObject, true);
            }
        }
    }
    public void Close()
    {
        CPermanentUI.getPerInstance.backDeletLayer();
    }
    
}
