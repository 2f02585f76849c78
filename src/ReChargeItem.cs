/*
 * Shows one recharge option and starts payment through the SDK. RefreshUI runs after keyId is set
 * and reads the option's table row and net info. A first purchase (first == 1) shows the first
 * icon and the first_award bonus; otherwise it shows the recommend flag and the normal_award
 * bonus. Both pay buttons send their results to PayCallBack, which on code "0" reports the
 * recharge with the account's login data.
 */
using UnityEngine;

public class ReChargeItem : MonoBehaviour 
{
    [SerializeField]UILabel costVal;
    [SerializeField]UILabel costUnit;
    [SerializeField]UILabel getDiamond;
    [SerializeField]UILabel awardVal;
    [SerializeField]UISprite icon;
    [SerializeField]UISprite firstIcon;
    [SerializeField]UISprite recommendIcon;

    [HideInInspector]
    public int keyId;

    private RechargeInfoTable data;

    public void RefreshUI()
    {
        data = AttributeData.GetIns.GetRechargeDic(keyId);
        // pay_num shows with two decimals, so 6 becomes "6.00".
        costVal.text = data.pay_num.ToString("f2");
        costUnit.text = TextClientInfo.GetIns.GetText("100041");
        getDiamond.text = TextClientInfo.GetIns.GetText("100039") + "x" + data.get_diamond;
        icon.spriteName = data.icon;
        NGUITools.SetActive(firstIcon.gameObject, false);
        NGUITools.SetActive(recommendIcon.gameObject, false);
        // Both badges were hidden above, so at most one ends up visible, picked by this flag.
        int m_isFirst = AttributeData.GetIns.GetRechargeNetInfo(keyId).first;
        if (m_isFirst == 1)
        {
            NGUITools.SetActive(firstIcon.gameObject, true);
            // A zero award leaves awardVal's text untouched.
            if (data.first_award != 0)
            {
                awardVal.text = TextClientInfo.GetIns.GetText("100040") + data.first_award + TextClientInfo.GetIns.GetText("100039");
            }
        }
        else
        {
            if (data.recommend == 1)
            {
                NGUITools.SetActive(recommendIcon.gameObject, true);
            }
            if (data.normal_award != 0)
            {
                awardVal.text = TextClientInfo.GetIns.GetText("100040") + data.normal_award + TextClientInfo.GetIns.GetText("100039");
            }
        }
    }

    public void ButtonRecharge()
    {
        // Stored globally because PayCallBack reports AttributeData's RechargeId rather than this
        // item's keyId.
        AttributeData.GetIns.RechargeId = keyId;
        SDKInstance.Instance.CallFuntion_Pay(keyId, "0", PayCallBack);
    }

    public void ButtonOneBuy()
    {
        SDKInstance.Instance.CallFuntion_Onebuy_Pay(PayCallBack);
    }

    public void PayCallBack(string result)
    {
        // Result "0" runs Vip_Exc and sends the recharge report, "1" warns, "2" warns and logs out
        // on confirm, "3" runs Vip_Exc_Tw; other codes do nothing.
        if (result == "0")
        {
            GameLogic.Vip_Exc();
                        string pay_token = LoginAccount.LoginAccountSingle.PayToken;
                        // When Platform is 1, the refresh token is reported in place of the pay
                        // token.
                        if (LoginAccount.LoginAccountSingle.Platform == 1)
                        {
                            pay_token = LoginAccount.LoginAccountSingle.Refreshtoken;
                        }
                        UserReport.instance.Recharge(
                            AttributeData.GetIns.RechargeId,
                            GameData.selectedZone.id, int.Parse("1"),
                            LoginAccount.LoginAccountSingle.Uid,
                            LoginAccount.LoginAccountSingle.Code,
                            pay_token,
                            LoginAccount.LoginAccountSingle.Pf,
                            LoginAccount.LoginAccountSingle.PfKey,
                            LoginAccount.LoginAccountSingle.Channel,
                            LoginAccount.LoginAccountSingle.Platform,
                            AttributeData.GetIns.ip,SDKInstance.Instance.DeviceInfostr, GameData.deviceID);
        }
        else if (result == "1")
        {
            CPermanentUI.getPerInstance.newWarningLayer(TextClientInfo.GetIns.GetText("100002"), WarningLayerID.Determine, null, null, null);
        }
        else if (result == "2")
        {
            CPermanentUI.getPerInstance.newWarningLayer(TextClientInfo.GetIns.GetText("100052"), WarningLayerID.Determine, delegate
            {
                GameLogic.GameLogoutAndSDKLogout();
            }, null, null);
        }
        else if (result == "3")
        {
            GameLogic.Vip_Exc_Tw();
        }
    }
}
