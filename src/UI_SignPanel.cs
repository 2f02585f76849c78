/*
 * Runs the sign-in panel. Awake asks the server for sign status, and Start subscribes the two
 * response handlers and builds one UI_SignPanel_Item per entry of GameData.me.signRewardDataList.
 * Both handlers then refresh the counter text, the choice among the sign, signed and supply-sign
 * buttons, and the signed marks on the first 'days' cells. The buttons send normal (1) or supply
 * (2) sign requests or open the VIP panel. setReward shows the extra platform reward block, and
 * OnDestroy unsubscribes and may open a web notice once.
 */
using UnityEngine;
using System.Collections.Generic;

public class UI_SignPanel : MonoBehaviour
{

    public UILabel SignedNum;
    public UI_SignPanel_Item signitem;
    public UITable mouthTable;
    public GameObject[] tips;
    public GameObject[] foots;
    public GameObject buttonSign;
    public GameObject buttonSign2;
    public GameObject buttonSupplySign;
    public GameObject[] tabs;

    public UISprite rewardicon;
    public UILabel rewardnum;

    public UISprite wxrewardicon;
    public UILabel wxrewardnum;
    public UILabel wxlabel;
    public GameObject WXObj;

    public GameObject QQObj;
    public GameObject QQpic;
    public GameObject SQQpic;

    public GameObject visitorObj;
    public UILabel yklabel;
    public UISprite ykrewardicon;
    public UILabel ykrewardnum;

    private int dayAward;
    private List<UI_SignPanel_Item> signlist = new List<UI_SignPanel_Item>();
    public List<ItemClassBase> showStr = new List<ItemClassBase>();

    void Awake()
    {
        // Sent in Awake, before Start subscribes OnSignStatusResponse; the reply reaches that
        // handler only if it is raised after Start has subscribed.
        GameLogic.SignStatusRequest();
    }


    void Start()
    {
        GameLogic.Delegate.OnSignStatusResponse += OnSignStatusResponse;
        GameLogic.Delegate.OnSignInResponse += OnSignInResponse;
        InitData();
    }


    void OnDestroy()
    {
        GameLogic.Delegate.OnSignInResponse -= OnSignInResponse;
        GameLogic.Delegate.OnSignStatusResponse -= OnSignStatusResponse;
        // Runs while CTool.iStiPyID is 1 and then sets it to 2, so the notice is attempted once
        // per that flag value, even when there is no connection.
        if (CTool.iStiPyID == 1) {
            if (GameLogic.ChargeInternetReachability()) {
                int serverId = GameData.selectedZone.id;
                // Integer division strips the thousands: serverId 2888 gives 2888 - 2000 = 888,
                // which suppresses the notice.
                int realServerId = serverId - 1000 * (serverId / 1000);
                if (realServerId != 888 && realServerId != 889) {
                    WebViewTest.Singleton.WebNotice(GameData.active_notice_url, 3);
                }
            }
            CTool.iStiPyID = 2;
        }
    }



    void InitData()
    {
        setReward();
        List<string> specialDayList = StringHelper.GetListWithSplitString(BaseConfig.GetIns.sign_award_special);
        // The NGUI colour tags [97f209]…[-] tint the two numbers inserted into text 500151.
        SignedNum.text = string.Format(TextClientInfo.GetIns.GetText("500151"), "[97f209]" + AttributeData.GetIns.signRewardCount + "[-]", "[97f209]" + AttributeData.GetIns.signTimeLeave + "[-]");
        buttonSign.SetActive(!AttributeData.GetIns.todayhadSigned);
        buttonSign2.SetActive(AttributeData.GetIns.todayhadSigned);
        // Once today is signed and signTimeLeave is above zero, the supply-sign button replaces
        // both sign buttons.
        if (AttributeData.GetIns.todayhadSigned && AttributeData.GetIns.signTimeLeave > 0) {
            buttonSign.SetActive(false);
            buttonSign2.SetActive(false);
            buttonSupplySign.SetActive(true);
        }
        // Each cell is a clone of the signitem template shown at 0.8 scale. Only the first reward
        // of each entry is displayed, and the cell's 1-based day number drives the special-day
        // highlight.
        for (int i = 0; i < GameData.me.signRewardDataList.Count; i++) {
            GameObject child = NGUITools.AddChild(mouthTable.gameObject, signitem.gameObject);
            child.transform.localScale = Vector3.one * 0.8f;
            UI_SignPanel_Item signItem = child.GetComponent<UI_SignPanel_Item>();
            SignRewardData data = GameData.me.signRewardDataList[i];
            ItemClassBase reward = GameData.me.GetItemClassByCostStr(data.rewards)[0];
            bool isMeat = false;
            // The meat marker applies only to items of type Item whose use type is DragonStuff;
            // the cast to ItemDataClass relies on that type check.
            if (reward.Type == BagItemType.Item) {
                ItemDataClass item = reward as ItemDataClass;
                if (item.Use_type == ItemUseType.DragonStuff) {
                    isMeat = true;
                }
            }
            signItem.item = reward;
            signItem.UpdateUI(reward.Icon, reward.Border, isMeat, data.beSign, data.rewards[0].count, i + 1, specialDayList);
            // Activated explicitly so the clone shows even if the template object is inactive.
            child.SetActive(true);
            // Kept so the response handlers can update the marks by index.
            signlist.Add(signItem);
        }
        // Asks the table to lay the new cells out again.
        mouthTable.repositionNow = true;
    }



    /// <summary>
    /// 签到
    /// </summary>
    public void SignButton()
    {
        // Sends the normal sign request (type 1) only when GameData.me says today is not signed
        // yet.
        if (!GameData.me.todayhadSigned) {
            GameLogic.SignInRequest(1);
        }
    }

    /// <summary>
    /// 弹出钻石补签UI
    /// </summary>
    public void supplyButton()
    {
        VipInfoDataClass vipConfig = new VipInfoDataClass(AttributeData.GetIns.VipLevel);
        int lev = 0;
        // When Is_sign_again returns false, the first cost of signed_price is compared with the
        // diamond balance. A short balance gives message 100005, and otherwise a confirm dialog
        // calls supplysign. When it returns true, message 500148 shows the level returned in lev,
        // with a button to the VIP panel.
        if (!vipConfig.Is_sign_again(out lev)) {
            if (GameData.me.Coins[CoinType.Diamond].Count < costClass.GetList(GameData.baseConfig["signed_price"])[0].count) {
                CPermanentUI.getPerInstance.newWarningLayer(TextClientInfo.GetIns.GetText("100005"), WarningLayerID.DetermineOrReturn, null, null, null);
            } else {
                CPermanentUI.getPerInstance.newWarningLayer(string.Format(TextClientInfo.GetIns.GetText("500150"), costClass.GetList(GameData.baseConfig["signed_price"])[0].count), WarningLayerID.DetermineReset, supplysign, null, null);
            }
        } else {
            System.Text.StringBuilder builder = new System.Text.StringBuilder();
            builder.AppendFormat(TextClientInfo.GetIns.GetText("500148"), lev);
            CPermanentUI.getPerInstance.newWarningLayer(builder.ToString(), WarningLayerID.VIP, GameLogic.OpenVipPanel, null, null);
        }
    }


    public void supplysign()
    {
        GameLogic.SignInRequest(2);
    }


    /// <summary>
    /// 按钮点击到VIP界面去充值补签
    /// </summary>
    public void goToRechargeButton()
    {
        GameLogic.OpenVipPanel();
    }

    /// <summary>
    /// 领取累计签到奖励
    /// </summary>
    public void ReceivePrizeButton()
    {
        // Claims only when the entry at dayAward has beSign 1; the request carries the last two
        // digits of its id, e.g. 305 sends 5.
        if (GameData.me.signSupplyDataList[dayAward].beSign == 1) {
            GameLogic.DrawSigninAwardRequest(GameData.me.signSupplyDataList[dayAward].id % 100);
        }
    }


    void OnSignStatusResponse(UIEventArgs args, GameObject sender)
    {
        SignedNum.text = string.Format(TextClientInfo.GetIns.GetText("500151"), "[97f209]" + (int)args.Arg["days"] + "[-]", "[97f209]" + (int)args.Arg["times"] + "[-]");
        // The two sign buttons are set from the stored flag before it is overwritten from issign,
        // while the supply-sign check below reads the new value.
        buttonSign.SetActive(!AttributeData.GetIns.todayhadSigned);
        buttonSign2.SetActive(AttributeData.GetIns.todayhadSigned);
        AttributeData.GetIns.todayhadSigned = ((int)args.Arg["issign"] != 0) ? true : false;
        if (AttributeData.GetIns.todayhadSigned && AttributeData.GetIns.signTimeLeave > 0) {
            buttonSign.SetActive(false);
            buttonSign2.SetActive(false);
            buttonSupplySign.SetActive(true);
        }
        int days = (int)args.Arg["days"];
        // Cells before index days are marked signed and lose their special highlight, e.g. days 3
        // marks cells 0–2. Later cells are unmarked but keep any highlight.
        for (int i = 0; i < signlist.Count; i++) {
            if (i < days) {
                signlist[i].UpdateUI(true);
                signlist[i].UpdateUI2(false);
            } else {
                signlist[i].UpdateUI(false);
            }
        }
    }


    void OnSignInResponse(UIEventArgs args, GameObject sender)
    {
        // Unlike the status handler, this one takes the counter text from AttributeData; only days
        // is read from args.
        SignedNum.text = string.Format(TextClientInfo.GetIns.GetText("500151"), "[97f209]" + AttributeData.GetIns.signRewardCount + "[-]", "[97f209]" + AttributeData.GetIns.signTimeLeave + "[-]");
        buttonSign.SetActive(!AttributeData.GetIns.todayhadSigned);
        buttonSign2.SetActive(AttributeData.GetIns.todayhadSigned);
        if (AttributeData.GetIns.todayhadSigned && AttributeData.GetIns.signTimeLeave > 0) {
            buttonSign.SetActive(false);
            buttonSign2.SetActive(false);
            buttonSupplySign.SetActive(true);
        }
        int days = (int)args.Arg["days"];
        for (int i = 0; i < signlist.Count; i++) {
            if (i < days) {
                signlist[i].UpdateUI(true);
                signlist[i].UpdateUI2(false);
            } else {
                signlist[i].UpdateUI(false);
            }
        }
    }

    /// <summary>
    /// 关闭界面
    /// </summary>
    public void Close()
    {
        CPermanentUI.getPerInstance.backDeletLayer();
    }

    public void setReward()
    {
        // When CTool.EnableRollingMessage is off, all platform blocks keep their scene state.
        if (CTool.EnableRollingMessage == false) {
            return;
        }
        // Platform "1" with a nonzero weixin_vip, platform "2" with qq_vip 16 or 1, and platform
        // "5" each pick a config award and a block; any other combination shows none. Only the
        // first item of the award is displayed.
        if (GameData.platform == "1" && AttributeData.GetIns.weixin_vip != 0) {
            WXObj.SetActive(true);
            List<costClass> aaa = costClass.GetList(GameData.baseConfig["weixin_normal_extra_award"]);
            showStr = AttributeData.GetIns.GetItemClassByCostStr(aaa);
            string strIcon = showStr[0].Icon;
            UISprite uAtlas = wxrewardicon.GetComponent<UISprite>();
            // The atlas is looked up by the derived sprite name, not by the raw icon string as
            // UI_SignPanel_Item does.
            string strSpriteName = CPermanentUI.getPerInstance.getSprName(strIcon);
            // The atlas is set on the same sprite that receives the sprite name in each branch.
            uAtlas.atlas = CPermanentUI.getPerInstance.getAtlas(strSpriteName);
            wxrewardicon.spriteName = strSpriteName;
            wxrewardnum.text = showStr[0].Count.ToString();
            wxlabel.text = TextClientInfo.GetIns.GetText("100047");
        } else if (GameData.platform == "2") {
            // qq_vip 16 selects the super picture and award; 1 selects the normal ones.
            if (AttributeData.GetIns.qq_vip == 16) {
                QQObj.SetActive(true);
                QQpic.SetActive(false);
                SQQpic.SetActive(true);
                List<costClass> aaa = costClass.GetList(GameData.baseConfig["qq_super_extra_award"]);
                showStr = AttributeData.GetIns.GetItemClassByCostStr(aaa);
                string strIcon = showStr[0].Icon;
                UISprite uAtlas = rewardicon.GetComponent<UISprite>();
                string strSpriteName = CPermanentUI.getPerInstance.getSprName(strIcon);
                uAtlas.atlas = CPermanentUI.getPerInstance.getAtlas(strSpriteName);
                rewardicon.spriteName = strSpriteName;
                rewardnum.text = showStr[0].Count.ToString();
            } else if (AttributeData.GetIns.qq_vip == 1) {
                QQObj.SetActive(true);
                QQpic.SetActive(true);
                SQQpic.SetActive(false);
                List<costClass> aaa = costClass.GetList(GameData.baseConfig["qq_normal_extra_award"]);
                showStr = AttributeData.GetIns.GetItemClassByCostStr(aaa);
                string strIcon = showStr[0].Icon;
                UISprite uAtlas = rewardicon.GetComponent<UISprite>();
                string strSpriteName = CPermanentUI.getPerInstance.getSprName(strIcon);
                uAtlas.atlas = CPermanentUI.getPerInstance.getAtlas(strSpriteName);
                rewardicon.spriteName = strSpriteName;
                rewardnum.text = showStr[0].Count.ToString();
            }
        } else if (GameData.platform == "5") {
            visitorObj.SetActive(true);
            List<costClass> aaa = costClass.GetList(GameData.baseConfig["youke_normal_extra_award"]);
            showStr = AttributeData.GetIns.GetItemClassByCostStr(aaa);
            string strIcon = showStr[0].Icon;
            UISprite uAtlas = ykrewardicon.GetComponent<UISprite>();
            string strSpriteName = CPermanentUI.getPerInstance.getSprName(strIcon);
            uAtlas.atlas = CPermanentUI.getPerInstance.getAtlas(strSpriteName);
            ykrewardicon.spriteName = strSpriteName;
            ykrewardnum.text = showStr[0].Count.ToString();
            yklabel.text = TextClientInfo.GetIns.GetText("100054");
        }
    }

}
