/*
 * Fills one row of the affection level list. id selects dicFeelLevel[id + 1], whose feelId finds
 * the DragonFeelTable row that supplies the icon, name, heart requirement, caress count and
 * effect. Heart values up to 5 use a red heart and text 920004. Higher values use a gold heart,
 * the range "6-10" and text 920005. A heart value of 0 replaces both the condition and the
 * explanation with fixed texts.
 */
using UnityEngine;
using System;
using System.Text;

public class DragonFeelInfoItem : MonoBehaviour
{
    [SerializeField]
    private UISprite feelIcon;
    [SerializeField]
    private UILabel feelName;
    [SerializeField]
    private UILabel feelCondition;
    [SerializeField]
    private UISprite feelHeart;
    [SerializeField]
    private UILabel feelExplain;
    [HideInInspector]
    public int id;

    private DragonFeelTable feelData;

    public void RefreshUI()
    {
        string feelId = AttributeData.GetIns.dicFeelLevel[id + 1].feelId;
        feelData = AttributeData.GetIns.dicDragonsFeel[feelId];
        feelIcon.spriteName = feelData.icon;
        feelName.text = feelData.name;

        StringBuilder heartStrBuilder = new StringBuilder();
        float heartNum = feelData.heart;
        string heardStr = String.Empty;
        // For example, heart 3 shows "3" and heart 7 shows "6-10".
        if (heartNum <= 5)
        {
            heardStr = heartNum.ToString();
        }
        else
        {
            heardStr = "6-10";
        }
        heartStrBuilder.AppendFormat(TextClientInfo.GetIns.GetText("920001"), heardStr);
        // The formatted condition is used only for a nonzero heart value, so level 0 shows text
        // 920014 instead.
        if (heartNum != 0)
        {
            feelCondition.text = heartStrBuilder.ToString();
        }
        else
        {
            feelCondition.text = TextClientInfo.GetIns.GetText("920014");
        }

        StringBuilder times = new StringBuilder();
        int timeNum = feelData.caress_times;
        times.AppendFormat(TextClientInfo.GetIns.GetText("920002"), timeNum);
        StringBuilder scale = new StringBuilder();
        // The effect goes through decimal before the multiply and truncation, so an effect of 0.15
        // gives exactly 15.
        int num = (int)((Convert.ToDecimal(feelData.effect) * 100));
        scale.AppendFormat(TextClientInfo.GetIns.GetText("920003"), num);
        
        string str_1 =times.ToString();
        string str_2 = scale.ToString();
        string str_3 = String.Empty;
        if (heartNum <= 5)
        {
            feelHeart.spriteName = "heart_red";
            str_3 = TextClientInfo.GetIns.GetText("920004");
        }
        else
        {            
            feelHeart.spriteName = "heart_gold";
            str_3 = TextClientInfo.GetIns.GetText("920005");
        }
        if (heartNum != 0)
        {
            // Joins the caress text, the effect text with "%", and the heart text on a new line,
            // using "、" as the separator.
            feelExplain.text = str_1 + "、" + str_2 + "%" + "、\n" + str_3;
        }
        else
        {
            feelExplain.text = TextClientInfo.GetIns.GetText("920015");
        }        
    }
}
