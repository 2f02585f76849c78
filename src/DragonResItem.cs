/*
 * Displays one required resource: its icon and border come from showStr, and its label compares
 * nowResCount with the required Count. Both fields must be set before RefreshUI is called.
 * ButtonFrom opens the dragon source panel.
 */
using System;
using UnityEngine;

public class DragonResItem : MonoBehaviour
{
    [SerializeField]
    private UISprite resIcon;
    [SerializeField]
    private UISprite resIconBack;
    [SerializeField]
    private UILabel resVal;
    [HideInInspector]
    public ItemClassBase showStr;
    [HideInInspector]
    public int nowResCount;
    //刷新UI
    public void RefreshUI()
    {
        string strTmp = showStr.Icon;
        resIconBack.spriteName = showStr.Border;
        UISprite sp_Icon = resIcon.GetComponent<UISprite>();
        string spriteTmp = CPermanentUI.getPerInstance.getSprName(strTmp);
        sp_Icon.atlas = CPermanentUI.getPerInstance.getAtlas(spriteTmp);
        sp_Icon.spriteName = spriteTmp;
        // The owned count is coloured with one NGUI colour tag when it covers the requirement and
        // another when it does not; "[-]" closes the colour so the "/Count" part keeps the label's
        // own colour.
        if (nowResCount >= showStr.Count)
        {
            resVal.text = "[97f209]" + nowResCount + "[-]/" + showStr.Count.ToString();
        }
        else
        {
            resVal.text = "[f30b0b]" + nowResCount + "[-]/" + showStr.Count.ToString();
        }
    }
    //get 资源
    public void ButtonFrom()
    {
        GameLogic.CreateDragonFrom();
    }
}
