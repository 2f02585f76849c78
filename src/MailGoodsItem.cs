/*
 * Shows one mail reward slot: RefreshUI turns the public type and id into a cost string, looks up
 * the matching item, and sets the icon, border and count label from it.
 */
using UnityEngine;
using System.Collections.Generic;

public class MailGoodsItem : MonoBehaviour
{

    [SerializeField]
    private UISprite goodsIcon;
    [SerializeField]
    private UISprite goodsBack;
    [SerializeField]
    private UILabel goodsNum;

    [HideInInspector]
    public int goodsType;
    [HideInInspector]
    public int goodsId;
    [HideInInspector]
    public int goodsCount;
    /// <summary>
    /// Callers set goodsType, goodsId and goodsCount before calling this. The quantity 1 in the
    /// string is used only for the lookup, and the label shows goodsCount. Only the first item in
    /// the lookup result is used.
    /// </summary>
    public void RefreshUI()
    {
        string str = goodsType + "|" + goodsId + "|" + 1;
        List<costClass> tList = costClass.GetList(str);

        List<ItemClassBase> itemList = AttributeData.GetIns.GetItemClassByCostStr(tList);

        goodsBack.spriteName = itemList[0].Border;
		UISprite mic = goodsIcon.GetComponent<UISprite>();
		mic.atlas = CPermanentUI.getPerInstance.getAtlas(itemList[0].Icon);
		mic.spriteName = CPermanentUI.getPerInstance.getSprName(itemList[0].Icon);
        goodsBack.spriteName = itemList[0].Border;
        goodsNum.text = goodsCount.ToString();
        // The background stretches 13 units past the label, so a label 40 wide gives numbg a width
        // of 53.
        if (numbg != null) {
            numbg.width = goodsNum.width + 13;
        }
    }

    public UISprite numbg;
}
