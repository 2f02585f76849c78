/*
 * On Start, shows the player name, four stats for attributes 110104, 110204, 110304 and 110404,
 * and an equipment force total. Each stat label takes the attribute's property name, or a
 * localized fallback when that is null, followed by a full-width colon and the value rounded up.
 * upMenu_All opens the "UI_Equipment_CharacterInfo" layer.
 */
using System;
using UnityEngine;

public class CRoleSm_2 : MonoBehaviour
{
    public UILabel laber_Ark;
    public UILabel laber_Fy;
    public UILabel laber_Hp;
    public UILabel laber_Bob;
    public UILabel laber_AtkAll;
    public UILabel laber_Name;

    void Start()
    {
        laber_Name.text = AttributeData.GetIns.playerName;
        String s = GameLogic.Client.GetAttributeDataById(110104).PropertyName;
        if (s == null)
            s = TextClientInfo.GetIns.GetText("110084");
        // With a value of 250.1 the label reads "name：251".
        s += "：" + Mathf.CeilToInt(GameData.me.UpdateAttributeData(110104)).ToString();
        this.laber_Hp.text = s;

        s = GameLogic.Client.GetAttributeDataById(110204).PropertyName;
        if (s == null)
            s = TextClientInfo.GetIns.GetText("110085");
        s += "：" + Mathf.CeilToInt(GameData.me.UpdateAttributeData(110204)).ToString();
        this.laber_Ark.text = s;

        s = GameLogic.Client.GetAttributeDataById(110304).PropertyName;
        if (s == null)
            s = TextClientInfo.GetIns.GetText("110086");
        s += "：" + Mathf.CeilToInt(GameData.me.UpdateAttributeData(110304)).ToString();
        this.laber_Fy.text = s;

        s = GameLogic.Client.GetAttributeDataById(110404).PropertyName;
        if (s == null)
            s = TextClientInfo.GetIns.GetText("110087");
        s += "：" + Mathf.CeilToInt(GameData.me.UpdateAttributeData(110404)).ToString();
        this.laber_Bob.text = s;


        // Requires AttributeData.GetIns.useRoleData to be set before this panel starts; its
        // equipmentForce is shown as the total.
        int ii = AttributeData.GetIns.useRoleData.equipmentForce;

        Debuger.Log("ssssssssssss:" + ii);

        laber_AtkAll.text = TextClientInfo.GetIns.GetText("110137") + ii.ToString();//战力

    }

    public void upMenu_0()
    {
    }

    public void upMenu_1()
    {
    }
    public void upMenu_2()
    {
    }

    public void upMenu_All()
    {
        CPermanentUI.getPerInstance.newDynamicLayer("UI_Equipment_CharacterInfo", false, null, null);
    }
}
