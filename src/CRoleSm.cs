/*
 * On Start, fills four labels with a stat name and value for attributes 130104, 130204, 130304 and
 * 130404, going to laber_Hp, laber_Ark, laber_Fy and laber_Bob in that order. Clicking this object
 * closes the current layer through backDeletLayer, and upMenu_All opens the
 * "UI_Equipment_CharacterInfo" layer.
 */
using System;
using UnityEngine;

public class CRoleSm : MonoBehaviour
{
	public UILabel laber_Ark;
	public UILabel laber_Fy;
	public UILabel laber_Hp;
	public UILabel laber_Bob;
	void Start () 
	{
        String s = GameLogic.Client.GetAttributeDataById(130104).PropertyName;
        // A null property name falls back to a localized text entry.
        if (s == null)
            s = TextClientInfo.GetIns.GetText("110084");
        // The value is rounded up and joined with a full-width colon, so 99.2 shows as "name：100".
        s += "：" + Mathf.CeilToInt(GameData.me.UpdateAttributeData(130104)).ToString();
		this.laber_Hp.text = s;

        s = GameLogic.Client.GetAttributeDataById(130204).PropertyName;
        if (s == null)
            s = TextClientInfo.GetIns.GetText("110085");
        s += "：" + Mathf.CeilToInt(GameData.me.UpdateAttributeData(130204)).ToString();
        this.laber_Ark.text = s;

        s = GameLogic.Client.GetAttributeDataById(130304).PropertyName;
        if (s == null)
            s = TextClientInfo.GetIns.GetText("110086");
        s += "：" + Mathf.CeilToInt(GameData.me.UpdateAttributeData(130304)).ToString();
        this.laber_Fy.text =s;

        s = GameLogic.Client.GetAttributeDataById(130404).PropertyName;
        if (s == null)
            s = TextClientInfo.GetIns.GetText("110087");
        s += "：" + Mathf.CeilToInt(GameData.me.UpdateAttributeData(130404)).ToString();
        this.laber_Bob.text = s;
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
	public void upMenu_3()
	{
	}
	
	public void upMenu_All()
	{
		CPermanentUI.getPerInstance.newDynamicLayer("UI_Equipment_CharacterInfo", false, null, null);
	}
	
	private void OnClick()
	{
        CPermanentUI.getPerInstance.backDeletLayer();
    }
}
