/*
 * Renders one row of the mail list and, when clicked, hands its mail to the detail view. RefreshUI
 * takes its icon from the first prop, otherwise from the first coin, otherwise from item type 1 id
 * 1, and then fills in the title, sender and send time.
 */
using UnityEngine;
using System.Collections.Generic;

public class MailListItem : MonoBehaviour
{

    [SerializeField]
    private UISprite mailIcon;
    [SerializeField]
    private UISprite iconBack;
    [SerializeField]
    private UILabel mailTitle;
    [SerializeField]
    private UILabel fromName;
    [SerializeField]
    private UILabel sendTime;


    [HideInInspector]
    public string mailId;

    private MailDataClass mailDate;

    public void RefreshUI(MailDataClass curData)
    {
        mailDate = curData;

        int type = 0;
        int id = 0;
        if (mailDate.propList.Count > 0)
        {
            type = mailDate.propList[0].type;
            id = mailDate.propList[0].id;
        }
        else if (mailDate.coinList.Count > 0)
        {
            type = 1;
            id = mailDate.coinList[0].id;
        }
        else {
            type = 1;
            id = 1;
        }
        string listStr = type + "|"+ id+"|1";
        List<costClass> tList = costClass.GetList(listStr);
        List<ItemClassBase> itemList = AttributeData.GetIns.GetItemClassByCostStr(tList);
        string icon = itemList[0].Icon;
        // Only prop icons get a border sprite; coin and default icons keep the existing back
        // sprite.
        if (mailDate.propList.Count > 0)
        {
            iconBack.spriteName = itemList[0].Border;
        }
        UISprite mic = mailIcon.GetComponent<UISprite>();
        mic.atlas = CPermanentUI.getPerInstance.getAtlas(icon);
        mic.spriteName = CPermanentUI.getPerInstance.getSprName(icon);
        mailTitle.text = mailDate.title;
        fromName.text = mailDate.fromName;
        sendTime.text = mailDate.sendTime;
    }
    #region 按键事件

    /// <summary>
    /// The selection is stored before CreateMailInfo runs, because MailItemInfo.MailId reads its
    /// mail from selectmaileData rather than looking it up by id. mailId itself is assigned by
    /// MailPanel.RefreshGrid.
    /// </summary>
    public void ButtonReadReceive()
    {
        AttributeData.GetIns.selectmaileData = mailDate;
        GameLogic.CreateMailInfo(mailId);
    }
    #endregion
}
