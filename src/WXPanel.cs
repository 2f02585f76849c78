/*
 * Shows a fixed text panel: Awake fills the title and three item labels from TextClientInfo by
 * text id, and Close asks CPermanentUI to remove the layer.
 */
using UnityEngine;

public class WXPanel : MonoBehaviour
{
    [SerializeField]
    private UILabel titleTxt; // 微信标题
    [SerializeField]
    private UILabel itemTxt1,itemTxt2,itemTxt3; // 条目描述

    private void Awake()
    {
        RefreshAllUI();
    }

    private void RefreshAllUI()
    {
        titleTxt.text = TextClientInfo.GetIns.GetText("100043");
        itemTxt1.text = TextClientInfo.GetIns.GetText("100044");
        itemTxt2.text = TextClientInfo.GetIns.GetText("100045");
        itemTxt3.text = TextClientInfo.GetIns.GetText("100046");
    }

    // 关闭微信界面
    public void Close()
    {
        CPermanentUI.getPerInstance.backDeletLayer();
    }
}
