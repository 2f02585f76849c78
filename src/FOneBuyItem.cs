/*
 * Fills one reward cell of FOneBuyPanel from a '|'-separated content string. The first parsed item
 * supplies frame, name and icon, and an optional third field supplies the count text.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class FOneBuyItem : MonoBehaviour
{

    public UISprite goodsIcon;
    public UILabel goodsname;
    public UISprite goodsBack;
    public UILabel goodsNum;
    public UISprite numbg;

    public void RefreshUI(string content)
    {
        List<costClass> aaa = costClass.GetList(content);
        List<ItemClassBase> oneBuyReward = AttributeData.GetIns.GetItemClassByCostStr(aaa);
        goodsBack.spriteName = oneBuyReward[0].Border;
        goodsname.text = oneBuyReward[0].Name;
        goodsIcon.atlas = CPermanentUI.getPerInstance.getAtlas(oneBuyReward[0].Icon);
        goodsIcon.spriteName = CPermanentUI.getPerInstance.getSprName(oneBuyReward[0].Icon);
        goodsBack.spriteName = oneBuyReward[0].Border;
        // Empty fields are dropped before indexing, so the count comes from the third non-empty
        // field; with fewer fields goodsNum keeps its previous text.
        string[] str = content.Split(new Char[] { '|' }, StringSplitOptions.RemoveEmptyEntries);
        if (str.Length > 2 && str[2] != null && str[2].Length > 0) {
            goodsNum.text = str[2];
        }
        if (numbg != null) {
            // The background follows the label width plus 13, e.g. a 40-pixel label gives a
            // 53-pixel background.
            numbg.width = goodsNum.width + 13;
        }
    }
}
