/*
 * Shows the one-buy offer and drives its payment. Start feeds each item cell one entry of the
 * onebuy_items config. The buy button starts an SDK payment with both buttons disabled. The result
 * callback re-enables the buttons and branches on the returned code.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class FOneBuyPanel : MonoBehaviour
{
    public FOneBuyItem[] buyItems;
    public UIButton buyBtn;
    public UIButton closeBtn;

    void Start()
    {
        string oneBuyItemStr = BaseConfig.GetIns.onebuy_items;
        List<string> oneBuyItems = StringHelper.GetListWithSplitString(oneBuyItemStr);
        // Needs at least as many config entries as cells: entry i goes to cell i, and a shorter
        // list throws.
        for (int i = 0; i < buyItems.Length; ++i) {
            FOneBuyItem buyItemScript = buyItems[i];
            string content = oneBuyItems[i];
            buyItemScript.RefreshUI(content);
        }
    }

    public void OnOkBtnClick()
    {
        Debug.Log("一元购功能 ----------------------FOneBuyPanel ---------------OnOkBtnClick   ------- 一元购按钮点击  ");
        // Both buttons stay disabled until getOneBuyResult runs, so the panel can't be closed or
        // paid twice while the SDK is busy.
        closeBtn.enabled = false;
        buyBtn.enabled = false;
        SDKInstance.Instance.CallFuntion_Onebuy_Pay(getOneBuyResult);
    }

    private void getOneBuyResult(string str)
    {
        closeBtn.enabled = true;
        buyBtn.enabled = true;
        // Result "0" reports the recharge, using the refresh token instead of the pay token when
        // Platform is 1. It then initialises the one-buy socket and destroys the panel.
        if (str.CompareTo("0") == 0 && str == "0") {
            string actoken = LoginAccount.LoginAccountSingle.PayToken;
            if (LoginAccount.LoginAccountSingle.Platform == 1) {
                actoken = LoginAccount.LoginAccountSingle.Refreshtoken;
            }
            UserReport.instance.Recharge(99, GameData.selectedZone.id, System.Int32.Parse("1"), LoginAccount.LoginAccountSingle.Uid, LoginAccount.LoginAccountSingle.Code, 
                                         actoken, LoginAccount.LoginAccountSingle.Pf, LoginAccount.LoginAccountSingle.PfKey, LoginAccount.LoginAccountSingle.Channel, 
                                         LoginAccount.LoginAccountSingle.Platform, AttributeData.GetIns.ip, SDKInstance.Instance.DeviceInfostr, GameData.deviceID);
            GameLogic.InitOneBuy_Socket();
            GameObject.Destroy(gameObject);
        } else if (str == "1") {
            CPermanentUI.getPerInstance.newWarningLayer(TextClientInfo.GetIns.GetText("100002"),  WarningLayerID.Determine,null,null,null); 
        } else if (str.CompareTo("2") == 0 && str == "2") {
            CPermanentUI.getPerInstance.newWarningLayer(TextClientInfo.GetIns.GetText("100052"), 
                                                         WarningLayerID.Determine, 
                                                         delegate() {
                GameLogic.GameLogoutAndSDKLogout();
            }, 
                                                         null, null);
        }
    }

    public void OnCloseBtnClick()
    {
        GameObject.Destroy(gameObject);
    }
}
