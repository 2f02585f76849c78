/*
 * Displays one reward slot and opens an item tip when it is tapped. RefreshUI runs after
 * prizeType, prizeId and prizeCount are set, and looks up the item's icon, atlas and border. The
 * count label is hidden when prizeCount is below 1. OnClick builds a CoinDataClass for coins,
 * skips equipment, and uses ItemDataClass for every other type except Nothing.
 */
using UnityEngine;

public class PrizeItem : MonoBehaviour 
{
    [SerializeField] UISprite prizeIcon;
    [SerializeField] UISprite prizeBack;
    [SerializeField] UILabel prizeNum;

    [HideInInspector]
    public ItemType prizeType;
    [HideInInspector]
    public int prizeId;
    [HideInInspector]
    public int prizeCount;

    public void RefreshUI()
    {
        // The count part is fixed at 1 because only type and id matter for the lookup; the number
        // shown comes from prizeCount.
        string costItemStr = ((int)prizeType) + "|" + prizeId + "|1";
        System.Collections.Generic.List<costClass> awardList = costClass.GetList(costItemStr);
        System.Collections.Generic.List<ItemClassBase> list = AttributeData.GetIns.GetItemClassByCostStr(awardList);
        prizeBack.spriteName  = list[0].Border;

        UISprite awardIconBG = prizeIcon.GetComponent<UISprite>();
        awardIconBG.atlas = CPermanentUI.getPerInstance.getAtlas(list[0].Icon);
        awardIconBG.spriteName = list[0].Icon;
        prizeBack.spriteName = list[0].Border;
        if (prizeCount < 1)
        {
            NGUITools.SetActive(prizeNum.gameObject,false);
        }
        else
        {
            NGUITools.SetActive(prizeNum.gameObject, true);
            prizeNum.text = prizeCount.ToString();
        }
    }

    void OnClick()
    {
        if (prizeType != ItemType.Nothing)
        {
            ItemClassBase item = null;
            switch (prizeType)
            {
                case ItemType.Coin:
                    item = new CoinDataClass(prizeId);
                    break;
                // Equipment leaves item null, so no tip opens for it.
                case ItemType.Equipment:
                    break;
                default:
                    item = new ItemDataClass(prizeId);
                    break;
            }
            if (item != null)
            {
                GameObject layer = CPermanentUI.getPerInstance.newDynamicLayer("UI_Item_Tips", false, null, null);
                layer.GetComponent<UI_Item_Tips_Script>().OpenTips(item);
            }
        }
    }
}
