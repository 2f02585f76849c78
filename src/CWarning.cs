/*
 * Drives one popup dialog built from named child objects. A caller picks a layout with
 * newWarningLayer, and SetWarningUI switches on and wires the matching buttons, labels and reward
 * slots. Each confirm or cancel button runs the caller's callback before deletThis closes the
 * popup. Message text can carry an icon and numbers in a 'first|sprite&amount|second' form, which
 * upSm splits, lays out and records in the money fields and sNext. In the Money layout the confirm
 * button only forwards to the caller, and each GoldBuy_Net_Prepared event makes UpMoneyResult add
 * a history row to the scroll view and rebuild the message from the next cost.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class CWarning : MonoBehaviour
{
    /// <summary>
    /// Y position given to each new history row that UpMoneyResult adds to sView; older rows are
    /// pushed below it.
    /// </summary>
    private int iView_Y = 60;
    /// <summary>
    /// Full-width space placed between the two text parts of the message; UpMoneyResult splits
    /// sNext on this same character to recover those parts.
    /// </summary>
    private string sAdd_Kg = "　";

    /// <summary>
    /// Chooses the title text in Awake, so it must be set before Awake runs. Values 0 to 3 pick a
    /// localized title, and any other value, including the default -1, leaves laber_Top as it is.
    /// </summary>
    public int iTopTypeID = -1;
    /// <summary>
    /// Reward groups passed to the first newWarningLayer overload. The Reward layout shows only the
    /// first group, while deletThis scans every group for an experience reward.
    /// </summary>
    private List<List<CReward_Data>> sPanelName = new List<List<CReward_Data>>();
    /// <summary>
    /// Icon placed next to the message by upSm and nudged right in UpMoneyResult when the cost
    /// gains a digit.
    /// </summary>
    public UISprite spr_Add;
    /// <summary>
    /// Disabled in Start. upSm writes the first text part into it and reads its width to place
    /// spr_Add, and UpMoneyResult uses its font size for the nudge.
    /// </summary>
    public UILabel laber_Count;
    /// <summary>
    /// When assigned, Awake subscribes UpMoneyResult to the gold result event, and each result adds
    /// a row under this view.
    /// </summary>
    public UIScrollView sView;
    /// <summary>
    /// Cost shown in the Money layout. upSm first parses it from the message, and UpMoneyResult
    /// later replaces it with the next cost from the cost table.
    /// </summary>
    private int iMoneyNum = 0;
    /// <summary>
    /// Amount shown beside the cost. It is taken from the part after '&amp;' in upSm, then from
    /// iGetShopMoney in UpMoneyResult.
    /// </summary>
    private int iMoneyUINum = 0;
    /// <summary>
    /// Last cost whose digit count placed spr_Add; UpMoneyResult compares it with the new cost to
    /// decide whether to shift the icon.
    /// </summary>
    private int iMoneyBackN = 0;

    /// <summary>
    /// Height of the last inserted history row minus 10. It is zero before the first row, so the
    /// first result moves no existing rows.
    /// </summary>
    private int iView_H;
    /// <summary>
    /// Remaining count. upSm parses it from the '(x/y)' part of the message, and later it is read
    /// from AttributeData.iShopMoney.
    /// </summary>
    private int iNext = 0;
    /// <summary>
    /// Maximum count kept as the digit string parsed in upSm; UpMoneyResult writes it back
    /// unchanged after the slash.
    /// </summary>
    private string iNextMax;

    /// <summary>
    /// Message text kept after layout. upSm sets it to the final label text, and the Notice layout
    /// sets it to the raw text. The share button sends it and UpMoneyResult re-parses it.
    /// </summary>
    private string sNext;

    public UILabel laber_Top;

    private GameObject obj_this;
    /// <summary>
    /// Shown again by deletThis when not null.
    /// </summary>
    private GameObject obj_NewbieGuide401;
    /// <summary>
    /// Caller callbacks for confirm and cancel, read at click time and cleared in OnDestroy.
    /// </summary>
    private EventDelegate.Callback _funcEnterDelegate;
    private EventDelegate.Callback _funcCanelDelegate;
    void Awake()
    {
        // Because the subscription is made here, a gold result arriving while the popup is open
        // reaches UpMoneyResult; deletThis removes it again.
        if (sView != null)
            GameLogic.Delegate.GoldBuy_Net_Prepared += UpMoneyResult;//元宝领取结果
        obj_this = this.gameObject;
        switch (iTopTypeID)
        {
            case 0:
                laber_Top.text = TextClientInfo.GetIns.GetText("300044");
                break;
            case 1:
                laber_Top.text = TextClientInfo.GetIns.GetText("300091");
                break;
            case 2:
                laber_Top.text = TextClientInfo.GetIns.GetText("300092");
                break;
            case 3:
                laber_Top.text = TextClientInfo.GetIns.GetText("300093");
                break;
        }
    }
    void Start()
    {
     
        // Incremented for every popup that starts; deletThis decrements it when the popup closes.
        CPermanentUI.getPerInstance.iMain3DModID++;
        if (laber_Count != null)
            laber_Count.enabled = false;
        // Lets the shared back action close this popup through deletThis; OnDestroy removes the
        // handler.
        CPermanentUI.getPerInstance.WarningBackDelegate += deletThis;
    }
    /// <summary>
    /// Sets up a popup that also carries reward groups, and a null group list adds nothing. Groups
    /// are appended to any already held, and the Reward layout displays only the first one.
    /// </summary>
    public void newWarningLayer(string sTxtName, WarningLayerID wID, List<List<CReward_Data>> sNextPanelName, EventDelegate.Callback funcEnter, EventDelegate.Callback funcCanel)
    {
        if (sNextPanelName != null)
            sPanelName.AddRange(sNextPanelName);
        Debuger.Log("物品数量：" + sPanelName.Count + " " + wID + " " + sTxtName);
        _funcEnterDelegate = funcEnter;
        _funcCanelDelegate = funcCanel;
        SetWarningUI(sTxtName, wID);
    }
    /// <summary>
    /// Same as the other overload without reward groups, leaving sPanelName as it is.
    /// </summary>
    public void newWarningLayer(string sTxtName, WarningLayerID wID, EventDelegate.Callback funcEnter, EventDelegate.Callback funcCanel)
    {
        _funcEnterDelegate = funcEnter;
        _funcCanelDelegate = funcCanel;
        SetWarningUI(sTxtName, wID);
    }
    /// <summary>
    /// Builds the layout by walking the direct children of the popup and matching them by name,
    /// switching the matched ones on. IDs of 100 and above are handled in their own switch and
    /// never go through the shared message step below. Confirm buttons call FunctionEnter and
    /// cancel buttons call FunctionCanel, both of which close the popup after the callback. Button
    /// captions come from upTxtNameYs with a text ID.
    /// </summary>
    private void SetWarningUI(string sTxtName, WarningLayerID wID)
    {
        if ((int)wID >= 100)
        {
            switch (wID)
            {
                case WarningLayerID.Money:
                    // The message is laid out first because upSm parses iMoneyNum and iMoneyUINum
                    // out of it, and the next loop writes those numbers into Label_smz and
                    // Label_smMenuy.
                    foreach (Transform child in obj_this.transform)
                    {

                        if (child.name == "Label_sm")
                        {
                            UILabel laber = child.GetComponent<UILabel>();
                            upSm(sTxtName, laber);
                            break;
                        }
                    }
                    foreach (Transform child in obj_this.transform)
                    {
                        if (child.name == "Button_0")
                        {
                            child.gameObject.SetActive(true);
                            UIButton bt = child.GetComponent<UIButton>();
                            // The Money confirm button calls upMoneyKey, which does not close the
                            // popup, so the popup stays to show results delivered through
                            // UpMoneyResult.
                            EventDelegate d = new EventDelegate(upMoneyKey);
                            bt.onClick.Add(d);
                            upTxtNameYs(300094, child);
                        }
                        if (child.name == "Label_smz")
                        {
                            UILabel laber = child.GetComponent<UILabel>();
                            laber.text = iMoneyNum.ToString();
                        }
                        if (child.name == "Label_smMenuy")
                        {
                            UILabel laber = child.GetComponent<UILabel>();
                            laber.text = iMoneyUINum.ToString();
                        }

                    }
                    break;
                case WarningLayerID.Notice:
                    // Notice keeps the raw text, without going through upSm, as the content sent
                    // by the share button.
                    sNext = sTxtName;
                    foreach (Transform child in obj_this.transform)
                    {
                        if (child.name == "Button_L")
                        {
                            child.gameObject.SetActive(true);
                            UIButton bt = child.GetComponent<UIButton>();
                            // Share button. upKeyFrToUse either shows a platform notice and leaves
                            // the popup open, or sends sNext and destroys the popup.
                            EventDelegate d = new EventDelegate(upKeyFrToUse);
                            bt.onClick.Add(d);
                            upTxtNameYs(300018, child);
                        }
                        if (child.name == "Button_R")
                        {
                            child.gameObject.SetActive(true);
                            UIButton bt = child.GetComponent<UIButton>();
                            EventDelegate d = new EventDelegate(FunctionCanel);
                            bt.onClick.Add(d);
                            upTxtNameYs(300099, child);
                        }
                    }
                    break;
                case WarningLayerID.ShopEqu:
                    foreach (Transform child in obj_this.transform)
                    {
                        if (child.name == "Button_L")
                        {
                            child.gameObject.SetActive(true);
                            UIButton bt = child.GetComponent<UIButton>();
                            EventDelegate d = new EventDelegate(FunctionEnter);
                            bt.onClick.Add(d);
                            upTxtNameYs(300018, child);
                        }
                        if (child.name == "Button_R")
                        {
                            child.gameObject.SetActive(true);
                            UIButton bt = child.GetComponent<UIButton>();
                            EventDelegate d = new EventDelegate(FunctionCanel);
                            bt.onClick.Add(d);
                            upTxtNameYs(300099, child);
                        }
                    }
                    break;
            }
        }
        else
        {
            // Every layout below 100 except GameLevelSm shows the message through upSm;
            // GameLevelSm instead splits the text over its own labels.
            if (wID != WarningLayerID.GameLevelSm)
            {
                foreach (Transform child in obj_this.transform)
                {
                    if (child.name == "Label_sm")
                    {
                        UILabel laber = child.GetComponent<UILabel>();
                        upSm(sTxtName, laber);
                        break;
                    }
                }
            }
            switch (wID)
            {
                case WarningLayerID.Determine:
                    // Stops at the first Button_0, so only one button is wired even if more share
                    // the name.
                    foreach (Transform child in obj_this.transform)
                    {
                        if (child.name == "Button_0")
                        {
                            child.gameObject.SetActive(true);
                            UIButton bt = child.GetComponent<UIButton>();
                            EventDelegate d = new EventDelegate(FunctionEnter);
                            bt.onClick.Add(d);
                            upTxtNameYs(300094, child);
                            break;
                        }
                    }
                    break;
                case WarningLayerID.Clear:
                    // Overrides whatever title Awake chose.
                    laber_Top.text = TextClientInfo.GetIns.GetText("300075");
                    foreach (Transform child in obj_this.transform)
                    {
                        if (child.name == "Button_0_1")
                        {
                            child.gameObject.SetActive(true);
                            UIButton bt = child.GetComponent<UIButton>();
                            EventDelegate d = new EventDelegate(FunctionEnter);
                            bt.onClick.Add(d);
                            upTxtNameYs(300095, child);
                            break;
                        }
                    }
                    break;
                case WarningLayerID.VIP:
                    foreach (Transform child in obj_this.transform)
                    {
                        // Button_2 is only shown here; no click handler is added to it.
                        if (child.name == "Button_2")
                        {
                            child.gameObject.SetActive(true);
                        }
                        if (child.name == "Button_0_2")
                        {
                            child.gameObject.SetActive(true);
                            UIButton bt = child.GetComponent<UIButton>();
                            EventDelegate d = new EventDelegate(FunctionEnter);
                            bt.onClick.Add(d);
                            upTxtNameYs(300096, child);
                        }
                    }
                    break;
                case WarningLayerID.ALL:
                    foreach (Transform child in obj_this.transform)
                    {
                        if (child.name == "Button_2")
                        {
                            child.gameObject.SetActive(true);
                        }
                        if (child.name == "Button_0_3")
                        {
                            child.gameObject.SetActive(true);
                            UIButton bt = child.GetComponent<UIButton>();
                            EventDelegate d = new EventDelegate(FunctionEnter);
                            bt.onClick.Add(d);
                            upTxtNameYs(300097, child);
                        }
                    }
                    break;
                case WarningLayerID.ShopG:
                    foreach (Transform child in obj_this.transform)
                    {
                        if (child.name == "Button_2")
                        {
                            child.gameObject.SetActive(true);
                        }
                        if (child.name == "Button_0_4")
                        {
                            child.gameObject.SetActive(true);
                            UIButton bt = child.GetComponent<UIButton>();
                            EventDelegate d = new EventDelegate(FunctionEnter);
                            bt.onClick.Add(d);
                            upTxtNameYs(300098, child);
                        }
                    }
                    break;
                case WarningLayerID.DetermineOrReturn://一个确定按钮 一个取消按钮
                    foreach (Transform child in obj_this.transform)
                    {
                        if (child.name == "Button_1_L")
                        {
                            child.gameObject.SetActive(true);
                            UIButton bt = child.GetComponent<UIButton>();
                            EventDelegate d = new EventDelegate(FunctionEnter);
                            bt.onClick.Add(d);
                            upTxtNameYs(300094, child);
                        }
                        if (child.name == "Button_1_R")
                        {
                            child.gameObject.SetActive(true);
                            UIButton bt = child.GetComponent<UIButton>();
                            EventDelegate d = new EventDelegate(FunctionCanel);
                            bt.onClick.Add(d);
                            upTxtNameYs(300099, child);
                        }
                    }
                    break;
                case WarningLayerID.Smelting://一个确定按钮 一个取消按钮
                    laber_Top.text = "熔炼确认";
                    foreach (Transform child in obj_this.transform)
                    {
                        if (child.name == "Button_1_L")
                        {
                            child.gameObject.SetActive(true);
                            UIButton bt = child.GetComponent<UIButton>();
                            EventDelegate d = new EventDelegate(FunctionEnter);
                            bt.onClick.Add(d);
                            upTxtNameYs(300094, child);
                        }
                        if (child.name == "Button_1_R")
                        {
                            child.gameObject.SetActive(true);
                            UIButton bt = child.GetComponent<UIButton>();
                            EventDelegate d = new EventDelegate(FunctionCanel);
                            bt.onClick.Add(d);
                            upTxtNameYs(300099, child);
                        }
                    }
                    break;
                case WarningLayerID.UpOrDown://一个选择按钮 横行排放
                    foreach (Transform child in obj_this.transform)
                    {
                        if (child.name == "Button_1_1_L")
                        {
                            child.gameObject.SetActive(true);
                            UIButton bt = child.GetComponent<UIButton>();
                            EventDelegate d = new EventDelegate(FunctionEnter);
                            bt.onClick.Add(d);
                            upTxtNameYs(300100, child);
                        }
                        if (child.name == "Button_1_1_R")
                        {
                            child.gameObject.SetActive(true);
                            UIButton bt = child.GetComponent<UIButton>();
                            EventDelegate d = new EventDelegate(FunctionCanel);
                            bt.onClick.Add(d);
                            upTxtNameYs(300101, child);
                        }
                    }
                    break;
                case WarningLayerID.SpecialAndDetermine://一个特殊按钮一个普通按钮
                    foreach (Transform child in obj_this.transform)
                    {
                        if (child.name == "Button_2")
                        {
                            child.gameObject.SetActive(true);
                        }
                        if (child.name == "Button_0")
                        {
                            child.gameObject.SetActive(true);
                            UIButton bt = child.GetComponent<UIButton>();
                            EventDelegate d = new EventDelegate(FunctionEnter);
                            bt.onClick.Add(d);
                            upTxtNameYs(300094, child);
                        }
                    }
                    break;
                case WarningLayerID.DetermineTwo:
                    foreach (Transform child in obj_this.transform)
                    {
                        // The two actions sit as Sprite_L and Sprite_R inside Button_1: the left
                        // runs cancel and the right runs confirm, each with its own sprite.
                        if (child.name == "Button_1")
                        {
                            child.gameObject.SetActive(true);
                            upTxtNameYs(300102, child);
                            foreach (Transform child1 in child.transform)
                            {
                                if (child1.name == "Sprite_L")
                                {
                                    UIButton bt = child1.GetComponent<UIButton>();
                                    EventDelegate d = new EventDelegate(FunctionCanel);
                                    bt.onClick.Add(d);
                                    UISprite sp = child1.GetComponent<UISprite>();
                                    sp.spriteName = "fa_136";
                                }
                                if (child1.name == "Sprite_R")
                                {
                                    UIButton bt = child1.GetComponent<UIButton>();
                                    EventDelegate d = new EventDelegate(FunctionEnter);
                                    bt.onClick.Add(d);
                                    UISprite sp = child1.GetComponent<UISprite>();
                                    sp.spriteName = "fa_134";
                                }
                            }
                        }
                    }
                    break;
                case WarningLayerID.Reward:
                    // Starts empty so a popup with no reward groups shows no reward slots.
                    List<CReward_Data> sdd = new List<CReward_Data>();
                    if (sPanelName.Count > 0)
                    {
                        sdd = sPanelName[0];
                    }
                    foreach (Transform child in obj_this.transform)
                    {
                        if (child.name == "Label_sm")
                        {
                            // Hides the message that upSm has just filled, because this layout
                            // shows reward slots instead.
                            child.gameObject.SetActive(false);
                        }
                        if (child.name == "Sprite_Top")
                        {
                            child.gameObject.SetActive(true);
                        }
                        if (child.name == "Button_0")
                        {
                            child.gameObject.SetActive(true);
                            UIButton bt = child.GetComponent<UIButton>();
                            EventDelegate d = new EventDelegate(FunctionEnter);
                            bt.onClick.Add(d);
                            upTxtNameYs(300094, child);
                        }
                        // Counts from one to three each use their own slots, named with a count
                        // suffix such as Sprite_Reward_1_3 for the second of three. Four or more
                        // share the plain Sprite_Reward_0 to _3 slots, so a group of six shows
                        // only its first four items.
                        switch (sdd.Count)
                        {
                            case 0:
                                break;
                            case 1:
                                if (child.name == "Sprite_Reward_0_1")
                                {
                                    upChild(child, sdd[0], child.name);
                                }
                                break;
                            case 2:
                                if (child.name == "Sprite_Reward_0_2")
                                {
                                    upChild(child, sdd[0], child.name);
                                }
                                if (child.name == "Sprite_Reward_1_2")
                                {
                                    upChild(child, sdd[1], child.name);
                                }
                                break;
                            case 3:
                                if (child.name == "Sprite_Reward_0_3")
                                {
                                    upChild(child, sdd[0], child.name);
                                }
                                if (child.name == "Sprite_Reward_1_3")
                                {
                                    upChild(child, sdd[1], child.name);
                                }
                                if (child.name == "Sprite_Reward_2_3")
                                {
                                    upChild(child, sdd[2], child.name);
                                }
                                break;
                            case 4:
                                if (child.name == "Sprite_Reward_0")
                                {
                                    upChild(child, sdd[0], child.name);
                                }
                                if (child.name == "Sprite_Reward_1")
                                {
                                    upChild(child, sdd[1], child.name);
                                }
                                if (child.name == "Sprite_Reward_2")
                                {
                                    upChild(child, sdd[2], child.name);
                                }
                                if (child.name == "Sprite_Reward_3")
                                {
                                    upChild(child, sdd[3], child.name);
                                }
                                break;
                            default:
                                if (child.name == "Sprite_Reward_0")
                                {
                                    upChild(child, sdd[0], child.name);
                                }
                                if (child.name == "Sprite_Reward_1")
                                {
                                    upChild(child, sdd[1], child.name);
                                }
                                if (child.name == "Sprite_Reward_2")
                                {
                                    upChild(child, sdd[2], child.name);
                                }
                                if (child.name == "Sprite_Reward_3")
                                {
                                    upChild(child, sdd[3], child.name);
                                }
                                break;

                        }
                    }
                    break;
                // Confirm sits on the left and cancel on the right, each with its own caption ID.
                case WarningLayerID.Socket_401:
                    # region 迭代式代码隐藏(45列)
                    foreach (Transform child in obj_this.transform)
                    {
                        if (child.name == "Button_1_3_L")
                        {
                            child.gameObject.SetActive(true);
                            UIButton bt = child.GetComponent<UIButton>();
                            EventDelegate d = new EventDelegate(FunctionEnter);
                            bt.onClick.Add(d);
                            upTxtNameYs(300099, child);
                        }
                        if (child.name == "Button_1_3_R")
                        {
                            child.gameObject.SetActive(true);
                            UIButton bt = child.GetComponent<UIButton>();
                            EventDelegate d = new EventDelegate(FunctionCanel);
                            bt.onClick.Add(d);
                            upTxtNameYs(300103, child);
                        }
                    }
                #endregion
                    break;
                case WarningLayerID.GameLevelSm:
                    #region 迭代式代码隐藏(54列)
                    foreach (Transform child in obj_this.transform)
                    {
                        if (child.name == "Button_0")
                        {
                            child.gameObject.SetActive(true);
                            UIButton bt = child.GetComponent<UIButton>();
                            EventDelegate d = new EventDelegate(FunctionEnter);
                            bt.onClick.Add(d);
                            upTxtNameYs(300094, child);
                        }
                        if (child.name == "GameLevelSm_0")
                        {
                            // The digit after the underscore picks the segment, so GameLevelSm_1
                            // gets the second '|' segment of the text.
                            string[] sw = child.name.Split('_');
                            UILabel lanel = child.GetComponent<UILabel>();
                            upGameLevelSm(lanel, sTxtName, int.Parse(sw[1]));
                        }
                        if (child.name == "GameLevelSm_1")
                        {
                            string[] sw = child.name.Split('_');
                            UILabel lanel = child.GetComponent<UILabel>();
                            upGameLevelSm(lanel, sTxtName, int.Parse(sw[1]));
                        }
                        if (child.name == "GameLevelSm_2")
                        {
                            string[] sw = child.name.Split('_');
                            UILabel lanel = child.GetComponent<UILabel>();
                            upGameLevelSm(lanel, sTxtName, int.Parse(sw[1]));
                        }
                    }
                #endregion
                    break;
                case WarningLayerID.Cancellation:
                    foreach (Transform child in obj_this.transform)
                    {
                        if (child.name == "Button_1_2_L")
                        {
                            child.gameObject.SetActive(true);
                            UIButton bt = child.GetComponent<UIButton>();
                            EventDelegate d = new EventDelegate(FunctionEnter);
                            bt.onClick.Add(d);
                            upTxtNameYs(300104, child);
                        }
                        if (child.name == "Button_1_2_R")
                        {
                            child.gameObject.SetActive(true);
                            UIButton bt = child.GetComponent<UIButton>();
                            EventDelegate d = new EventDelegate(FunctionCanel);
                            bt.onClick.Add(d);
                            upTxtNameYs(300105, child);
                        }
                    }
                    break;
                case WarningLayerID.Reset:
                    foreach (Transform child in obj_this.transform)
                    {
                        if (child.name == "Button_1")
                        {
                            child.gameObject.SetActive(true);
                            UIButton bt = child.GetComponent<UIButton>();
                            EventDelegate d = new EventDelegate(FunctionEnter);
                            bt.onClick.Add(d);
                            upTxtNameYs(300102, child);
                        }
                        // Button_2 is shown without a handler, as in other layouts.
                        if (child.name == "Button_2")
                        {
                            child.gameObject.SetActive(true);
                        }
                    }
                    break;
                case WarningLayerID.DetermineReset:
                    foreach (Transform child in obj_this.transform)
                    {
                        if (child.name == "Button_2")
                        {
                            child.gameObject.SetActive(true);
                        }
                        if (child.name == "Button_0")
                        {
                            child.gameObject.SetActive(true);
                            UIButton bt = child.GetComponent<UIButton>();
                            EventDelegate d = new EventDelegate(FunctionEnter);
                            bt.onClick.Add(d);
                            upTxtNameYs(300094, child);
                        }
                    }
                    break;
            }
        }
    }
    /// <summary>
    /// Writes the '|' segment at position iNum into the label and shows it; with too few segments
    /// the label is left untouched. For 'A|B', index 0 gets A, index 1 gets B, and index 2 stays
    /// unchanged.
    /// </summary>
    private void upGameLevelSm(UILabel laber, string sName, int iNum)
    {
        string[] sd = sName.Split('|');
        if (sd.Length > iNum)
        {
            laber.text = sd[iNum];
            laber.gameObject.SetActive(true);
        }
    }
    /// <summary>
    /// Fills one reward slot, then shows it.
    /// </summary>
    private void upChild(Transform child, CReward_Data sReward, string name)
    {
        upData( child,  sReward);
        child.gameObject.SetActive(true);
    }
    /// <summary>
    /// Sets a slot's background, its child icon and its counts from one reward. The background
    /// atlas and sprite both come from sIconBack and change only when it is non-empty. The icon
    /// first turns sIcon into a sprite name and then looks up the atlas by that name.
    /// </summary>
    private void upData(Transform child, CReward_Data sReward)
    {
        UISprite spr_Reward = child.GetComponent<UISprite>();
        if (sReward.sIconBack != null && sReward.sIconBack != string.Empty)
        {
            spr_Reward.atlas = CPermanentUI.getPerInstance.getAtlas(sReward.sIconBack);
            spr_Reward.spriteName = CPermanentUI.getPerInstance.getSprName(sReward.sIconBack);
        }
        foreach (Transform chi in child)
        {
            if (chi.name == "Sprite")
            {
                UISprite sp = chi.GetComponent<UISprite>();
                string aa = CPermanentUI.getPerInstance.getSprName(sReward.sIcon);
                sp.atlas = CPermanentUI.getPerInstance.getAtlas(aa);
                sp.spriteName = aa;
            }
            if (chi.name == "Label_Num")
            {
                // A count of zero is displayed as 1.
                if (sReward.iNumCount != 0)
                {
                    UILabel laber = chi.GetComponent<UILabel>();
                    laber.text = sReward.iNumCount.ToString();
                }
                else
                {
                    UILabel laber = chi.GetComponent<UILabel>();
                    laber.text = "1";
                }
            }
            // Shows the reward's text number as it is.
            if (chi.name == "Label_Numa")
            {
                UILabel laber = chi.GetComponent<UILabel>();
                laber.text = sReward.sNum;
            }
        }
    }
    //************************分享---开始****************************
    #region function 分享---开始
    private void upKeyFrToUse()
    {
        // Platforms other than 1 and 2 only get a timed notice, and the popup stays open. On
        // platform 1 or 2, sNext is sent to the MessageManager object, and DontRequireReceiver
        // avoids an error if no component handles the message. The popup is then destroyed
        // directly, so deletThis does not run, though OnDestroy still clears the callbacks and the
        // back handler.
        if (GameData.platform != "1" && GameData.platform != "2")
        {
            CPermanentUI.getPerInstance.newWarningTimeLayer(TextClientInfo.GetIns.GetText("300121"));
        }
        if (GameData.platform == "1" || GameData.platform == "2")
        {

            MessageManager.instance.gameObject.SendMessage("CallFuntion_QQandWXSendHeart", sNext, SendMessageOptions.DontRequireReceiver);
            Destroy(obj_this);
        }
    }
    #endregion
    //*************************分享---结束***************************
    //*************************元宝领取-----开始*********************
    #region function 元宝领取-----开始
    private void upMoneyKey()
    {
        // Confirm action of the Money layout. With iShopMoney at or below zero nothing happens;
        // otherwise only the caller's confirm callback runs, and the popup stays open.
        iNext = AttributeData.GetIns.iShopMoney;
        if (iNext <= 0)
            return;
        if (_funcEnterDelegate != null)
        {
            _funcEnterDelegate();
        }
    }
    /// <summary>
    /// Runs on each GoldBuy_Net_Prepared event. It pushes the existing rows of sView down and adds
    /// a row showing the cost and amount held before this result. It then either switches to the
    /// text 400008 when nothing remains, or works out the next cost and rewrites the message.
    /// Parsing relies on sNext holding the text upSm produced, which this method never overwrites,
    /// so every refresh splits the same layout.
    /// </summary>
    public void UpMoneyResult()//元宝领取结果
    {

        iNext = AttributeData.GetIns.iShopMoney;
        foreach (Transform sTran in sView.transform)
        {
            // Moves each row down by the height of the row added last time; on the first call
            // iView_H is 0 and nothing moves. For example, a 50-high row gives iView_H 40, so a
            // row at 60 moves to 20 on the next result.
            sTran.localPosition = new Vector3(0f, sTran.localPosition.y - iView_H, 0f);
        }
        GameObject pfUI = CPermanentUI.getPerInstance.getRes_Obj("warning_moneyIte", sView.transform);
        foreach (Transform sTran in pfUI.transform)
        {
            if (sTran.name == "Label_smz")
            {
                UILabel sLaber = sTran.GetComponent<UILabel>();
                // iMoneyNum and iMoneyUINum still hold the values shown before this result,
                // because they are replaced further down.
                sLaber.text = TextClientInfo.GetIns.GetText("100030") + iMoneyNum.ToString();
            }
            if (sTran.name == "Label_smz2")
            {
                UILabel sLaber = sTran.GetComponent<UILabel>();
                sLaber.text = TextClientInfo.GetIns.GetText("100031");
            }
            if (sTran.name == "Label_smz3")
            {
                UILabel sLaber = sTran.GetComponent<UILabel>();
                sLaber.text = iMoneyUINum.ToString();
            }
        }
        pfUI.transform.localPosition = new Vector3(0f, iView_Y);
        BoxCollider box = pfUI.GetComponent<BoxCollider>();
        // Row height is read from the new row's BoxCollider and stored for the next shift, so the
        // row must carry a BoxCollider.
        iView_H = (int)box.size.y - 10;
        // With nothing remaining, the message becomes text 400008 and the icon and confirm button
        // are hidden; the cost table is not read.
        if (iNext <= 0)
        {
            foreach (Transform child in obj_this.transform)
            {
                if (child.name == "Label_sm")
                {
                    UILabel laber = child.GetComponent<UILabel>();
                    laber.text = TextClientInfo.GetIns.GetText("400008");
                }
                if (child.name == "Sprite")
                {
                    child.gameObject.SetActive(false);
                }
                if (child.name == "Button_0")
                {
                    child.gameObject.SetActive(false);
                }
            }
            return;
        }

        int iNumber = AttributeData.GetIns.iShopMoney;
        int iShopMoneyMax = AttributeData.GetIns.iShopMoneyMax;
        Dictionary<int, List<costClass>> cLocsts = GameLogic.GetLvCostList(BaseConfig.GetIns.ten_luck_draw_cost);
        // The cost table key is the number of the next claim. With a max of 10 and 7 remaining,
        // num is 3 and key 4 is read. The dictionary indexer throws if that key is missing.
        int num = iShopMoneyMax - iNumber;
        int iIte = 0;
        List<costClass> cLists = cLocsts[num + 1];
        List<ItemClassBase> cItems = AttributeData.GetIns.GetItemClassByCostStr(cLists);
        // The next cost is the count of the first entry for that key.
        iIte = cLocsts[num + 1][0].count;

        int iMoney = AttributeData.GetIns.iGetShopMoney(iNumber, "ten_luck_draw_get");
        // These new values are the ones the next result will write into its history row.
        iMoneyNum = iIte;
        iMoneyUINum = iMoney;
        foreach (Transform child in obj_this.transform)
        {
            if (child.name == "Label_sm")
            {
                UILabel laber = child.GetComponent<UILabel>();
                // sNext is split on the full-width space that upSm placed between its parts. With
                // 'Cost 20' and 'Left(Times 3/10)', sAN is 'Cost ', sGot[0] is 'Left' and sAllGet
                // is 'Times ', giving 'Cost ' + new cost + separator + 'Left(Times ' + remaining +
                // '/10)'. The second part must exist and contain '(' or the indexing throws.
                string[] sd = sNext.Split('　');
                string sAN = upMoneyNum(sd[0], false);
                string[] sGot = sd[1].Split('(');
                string[] sGet = sGot[1].Split('/');
                string sAllGet = upMoneyNum(sGet[0], false);
                laber.text = sAN + iIte.ToString() + sAdd_Kg + sGot[0] + "(" + sAllGet + iNext.ToString() + "/" + iNextMax + ")";

                string st = iMoneyBackN.ToString();
                string st1 = iIte.ToString();
                // When the new cost has more digits than the last one, such as 99 to 100, spr_Add
                // moves right by half of laber_Count's font size. A drop in digits does not move
                // it back.
                if (st.Length < st1.Length)
                {
                    spr_Add.transform.localPosition = new Vector3(spr_Add.transform.localPosition.x + laber_Count.fontSize / 2, spr_Add.transform.localPosition.y, 0);
                }
                iMoneyBackN = iIte;
            }
            if (child.name == "Label_smz")
            {
                UILabel laber = child.GetComponent<UILabel>();
                laber.text = iMoneyNum.ToString();
            }
            if (child.name == "Label_smMenuy")
            {
                UILabel laber = child.GetComponent<UILabel>();
                laber.text = iMoneyUINum.ToString();
            }
        }


    }
    #endregion
    //*************************元宝领取-----结束*********************
    public void deletThis()
    {
        // Closes the popup. It undoes the counter from Start, re-shows obj_NewbieGuide401, and
        // drops the gold result handler. When at least one reward group is held, it refreshes the
        // main level layer if any reward is experience and plays a sound. Main UI money is
        // refreshed before destruction. Called by both button handlers and by the back delegate.
        CPermanentUI.getPerInstance.iMain3DModID--;
        if (obj_NewbieGuide401 != null)
        {
            obj_NewbieGuide401.SetActive(true);
        }
        GameLogic.Delegate.GoldBuy_Net_Prepared -= UpMoneyResult;
        if (sPanelName.Count > 0)
        {
            // bOl also breaks the outer loop, so upMainLevelLayerUp runs at most once however many
            // experience rewards there are.
            bool bOl = false;
            for (int i = 0; i < sPanelName.Count; i++)
            {
                List<CReward_Data> sReward = sPanelName[i];
                for (int j = 0; j < sReward.Count; j++)
                {
                    if (sReward[j].iType == CoinType.Experience)
                    {
                        CPermanentUI.getPerInstance.upMainLevelLayerUp();
                        bOl = true;
                        break;
                    }
                }
                if (bOl)
                    break;
            }
            CPermanentUI.getPerInstance.upSound("doenme");
        }
        CPermanentUI.getPerInstance.upMainUIMoney();
        // Unity destroys the object at the end of the frame, and OnDestroy then removes the back
        // handler.
        Destroy(obj_this);
    }
    void OnDestroy()
    {
        // Removing the back handler here also covers destruction that does not go through
        // deletThis, such as the share path; removing a handler that is not subscribed does
        // nothing.
        _funcCanelDelegate = null;
        _funcEnterDelegate = null;
        CPermanentUI.getPerInstance.WarningBackDelegate -= deletThis;
    }
    #region function 按钮回调事件
    /// <summary>
    /// The cancel callback runs while the popup still exists, and deletThis closes it afterwards.
    /// </summary>
    void FunctionCanel()
    {
        if (_funcCanelDelegate != null)
        {
            _funcCanelDelegate();
        }
        deletThis();
    }
    /// <summary>
    /// Same order for confirm: callback first, then close.
    /// </summary>
    void FunctionEnter()
    {
        if (_funcEnterDelegate != null)
        {
            _funcEnterDelegate();
        }
        deletThis();
    }
    #endregion
    //************************三级提示文字--开始************************
    #region function 三级提示文字--开始
    private void upSm(string sNa, UILabel laber)
    {
        // Lays out the message and fills its numbers. Null, empty or single-space text leaves
        // everything unchanged, including sNext. Text without '|' is shown as it is. Otherwise the
        // sprite name and optional amount from the second part go to spr_Add and iMoneyUINum. Only
        // with a third part is the text shown as first, full-width space, second, with the numbers
        // parsed and spr_Add placed. With exactly two parts, the label text is not set here.
        if(sNa == null || sNa == string.Empty || sNa==" ")
            return;
        if(sNa.Contains("|"))
        {
            string[] a =sNa.Split('|');
            // The icon starts at x 0 on the label's row; the y offset from the row tables below is
            // added to this.
            spr_Add.transform.localPosition = new Vector3(0, laber.transform.localPosition.y, 0);
            spr_Add.gameObject.SetActive(true);

            string[] b = a[1].Split('&');
            spr_Add.spriteName = b[0];
            if (b.Length > 1)
            {
                iMoneyUINum = int.Parse(b[1]);
            }

            if (a.Length > 2)
            {
                int iRow = 0;
                // Characters per row come from integer division, such as 400 / 20 = 20. A label
                // narrower than its font size gives 0, and the modulo below would then divide by
                // zero.
                int TheMax = laber.width / laber.fontSize;
                // Counts row breaks inside the first part: each index that is a non-zero multiple
                // of TheMax starts a row, so 45 characters at 20 per row give iRow 2.
                for (int i = 0; i < a[0].Length; i++)
                {
                    if (i % TheMax == 0 && i != 0)
                    {
                        iRow++;
                    }
                }

                // laber_Count gets the first part so that its width can be read below.
                laber_Count.text = a[0];
                string s = upMoneyNum(a[0], true);
                // The digits from the first digit to the end become the cost, so the first part
                // must end in its number: 'Cost 20' gives 20. Without any digit, upMoneyNum
                // returns null and int.Parse throws.
                iMoneyNum = int.Parse(s);
                iMoneyBackN = iMoneyNum;
                // Remaining and maximum are parsed only when an amount was given and the third
                // part has a slash: 'Left(Times 3/10)' gives iNext 3 and iNextMax '10'.
                if (b.Length > 1 && a[2].Contains("/"))
                {
                    string[] p = a[2].Split('/');
                    s = upMoneyNum(p[0], true);
                    iNext = int.Parse(s);
                    string[] p1 = p[1].Split(')');
                    s = upMoneyNum(p1[0], true);
                    iNextMax = s;
                }
                int iBig = 0;

                int iX = laber_Count.width;
                int iMax = laber.width;
                // A first part wider than the label has whole label widths taken off until the
                // last line's width remains, then gets an offset chosen by its digit count.
                // Example: 950 in a 400 label leaves 150, and with two digits iBig is 150 - (200 -
                // 16) = -34. A narrower first part gives its width minus half the label width,
                // such as 300 - 200 = 100.
                if (iX > iMax)
                {
                    while (iX > iMax)
                    {
                        iX -= iMax;
                        if (iX <= iMax)
                        {
                            int iNumber = isnumeric(a[0]);
                            int iNump = 0;
                            switch (iNumber)
                            {
                                case 1:
                                    iNump = 8;
                                    break;
                                case 2:
                                    iNump = 16;
                                    break;
                                case 3:
                                    iNump = 2;
                                    break;
                                case 4:
                                    iNump = 8;
                                    break;
                                case 5:
                                    iNump = 16;
                                    break;

                            }
                            iBig = iX - (laber.width / 2 - iNump);
                        }
                    }
                }
                else
                {
                    iBig = iX - laber.width / 2;
                }
                // A first part exactly one row long counts as an extra row, the same rule that
                // iAdRo follows below.
                if (TheMax == a[0].Length)
                {
                    iRow++;
                }
                // The full-width space here is the separator UpMoneyResult splits on; any parts
                // after the third are dropped.
                laber.text = a[0] + sAdd_Kg + a[2];
                int iTop = 0;

                int iAdRo = 0;
                // Rows of the whole text, separator excluded, are counted the same way as iRow.
                int iDate = a[0].Length + a[2].Length;
                for (int i = 0; i < iDate; i++)
                {
                    if (i % TheMax == 0 && i != 0)
                    {
                        iAdRo++;
                    }
                }
                if (iDate == TheMax)
                {
                    iAdRo++;
                }
                // The vertical offset is chosen by combined rows (iAdRo) and first-part rows
                // (iRow), and combinations outside 0 to 2 leave iTop at 0. Example: font size 20
                // with iAdRo 1 and iRow 0 gives 20, which is added to the icon's y.
                switch (iAdRo)
                {
                    case 0:
                        switch (iRow)
                        {
                            case 0:
                                iTop = laber.fontSize / 2;
                                break;
                            case 1:
                                iTop = 0;
                                break;
                            case 2:
                                iTop = -(laber.fontSize + laber.fontSize / 2);
                                break;
                        }
                        break;
                    case 1:
                        switch (iRow)
                        {
                            case 0:
                                iTop = laber.fontSize;
                                break;
                            case 1:
                                iTop = 0;
                                break;
                            case 2:
                                iTop = -(laber.fontSize + laber.fontSize / 2);
                                break;
                        }
                        break;
                    case 2:
                        switch (iRow)
                        {
                            case 0:
                                iTop = laber.fontSize + laber.fontSize / 2;
                                break;
                            case 1:
                                iTop = laber.fontSize / 2;
                                break;
                            case 2:
                                iTop = -(laber.fontSize / 2);
                                break;
                        }
                        break;
                }
                spr_Add.transform.localPosition = new Vector3(iBig, spr_Add.transform.localPosition.y + iTop, 0);
            }
        }
        else
        {
            laber.text = sNa;
        }
        // Stored for UpMoneyResult, which re-parses this text, and for sharing.
        sNext = laber.text;
    }
    #endregion
    //************************三级提示文字--结束************************
    #region function 

    private int isnumeric(string str)
    {
        // Counts the ASCII digits '0' to '9' anywhere in the string and returns that number: 'Cost
        // 20' gives 2, and an empty string gives 0.
        int gg = 0;
        char[] sa= new char[str.Length];
        sa = str.ToCharArray();
        for (int i = 0; i < sa.Length; i++)
        {
            if (sa[i] >= (char)48 && sa[i] <= (char)57)
            {
                gg++;
            }
        }
        return gg;
    }
    /// <summary>
    /// Splits a string at its first ASCII digit: with bOn true it returns the rest from that digit
    /// on, otherwise the part before it. 'Cost 20' gives '20' or 'Cost '. A string starting with a
    /// digit gives an empty prefix, and a string with no digit gives null.
    /// </summary>
    private string upMoneyNum(string str, bool bOn)
    {
        int iId = -1;
        char[] sa = new char[str.Length];
        sa = str.ToCharArray();
        for (int i = 0; i < sa.Length; i++)
        {
            if (sa[i] >= (char)48 && sa[i] <= (char)57)
            {
                iId = i;
                break;
            }
        }
        if (iId != -1)
        {
            string sAdd = null;
            if (bOn)
            {
                sAdd = str.Substring(iId);
            }
            else
            {
                sAdd = str.Substring(0, iId);
            }
            return sAdd;
        }
               return null;
    }
    #endregion
    //************************文字修改通用方法_开始************************
    #region function
    private void upTxtNameYs(int iTypeID, Transform child)
    {
        // Sets the same localized text on every grandchild of the button. Each grandchild must
        // carry a UILabel, because the GetComponent result is used without a check.
        foreach (Transform chi in child)
        {
            foreach (Transform chi1 in chi)
            {
                UILabel laber = chi1.GetComponent<UILabel>();
                laber.text = TextClientInfo.GetIns.GetText(iTypeID.ToString());
            }
        }
    }
    #endregion
    //************************文字修改通用方法_结束************************
}
