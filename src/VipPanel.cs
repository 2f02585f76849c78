/*
 * Drives a two-page VIP screen: a recharge page listing purchasable entries and a privilege page
 * that steps through VIP levels. Awake subscribes RefreshAllUI and AwardStatus to
 * GameLogic.Delegate events, sets the viewed level lookId to the player's level (at least 1) and
 * builds everything once. OnDestroy and CloseVip remove the subscriptions. RefreshAllUI fills the
 * progress header from AttributeData, then rebuilds the recharge list and the privilege page,
 * whose text, reward icons and claim buttons all depend on lookId. The arrow buttons move lookId
 * between 1 and vipMaxLevel and rebuild only the privilege page.
 */
using System.Text;
using System.Collections.Generic;
using UnityEngine;

public class VipPanel : MonoBehaviour
{
    [SerializeField]
    private GameObject reChargeInfo; // 充值页面根节点
    [SerializeField]
    private GameObject privilegeInfo; // vip特权页面根节点

    [SerializeField]
    private UILabel vipRate; // vip进度条,显示vip充值进度
    [SerializeField]
    private UISlider vipBar; // vip进度条
    [SerializeField]
    private UILabel vipNowLevel; // 当前vip等级
    [SerializeField]
    private UILabel vipNextLevel; // 下一级vip等级
    [SerializeField]
    private UILabel needVal; // 要去升到下一级vip会员,需要的钻石
    [SerializeField]
    private GameObject vipNoMax; // vip等级未满级状态
    [SerializeField]
    private GameObject vipMax; // vip等级已满状态
    [SerializeField]
    private UILabel topVipTxt; // vip满级显示的字

    [SerializeField]
    private UITable reChargeTable; // 充值界面的商品列表
    [SerializeField]
    private ReChargeItem itemPrefabs; // 充值条目预制
    [SerializeField]
    private ReChargeItem OneBuyPrefabs;
    /// <summary>
    /// Holds every recharge row that CreateItem instantiates, so CleanList can destroy them before
    /// the next rebuild.
    /// </summary>
    private List<GameObject> reChargeList; // 保存创建的条目

    [SerializeField]
    private UILabel vipLevelTitle; // vip等级文字显示，切换vip等级变化
    [SerializeField]
    private UISprite vipIconUp; // vip等级图标上右侧
    [SerializeField]
    private UILabel vipLevelUp; // vip等级数字上右侧
    [SerializeField]
    private UISprite vipIconDown; // vip等级图标下左侧
    [SerializeField]
    private UILabel vipLevelDown; // vip等级数字下左侧
    [SerializeField]
    private GameObject arrowBtn_L; // 界面切换vip等级的左箭头按钮
    [SerializeField]
    private GameObject arrowBtn_R; // 界面切换vip等级的右箭头按钮
    [SerializeField]
    private UILabel vipNeedLevel; // 领取vip等级礼包图标上vip等级
    [SerializeField]
    private UISprite receiveBtn; // 领取按钮
    [SerializeField]
    private UISprite alreadyBtn; // 已领取按钮
    [SerializeField]
    private UILabel content; // vip等级特权的文字性描述
    [SerializeField]
    private UIGrid privilegeGrid; // vip等级特权
    [SerializeField]
    private PrizeItem itemPrize; // vip等级特权条目预制
    /// <summary>
    /// Kept between 1 and vipMaxLevel by Awake and the arrow handlers; GetPrivilegeTxt and
    /// AwardStatus read it, so it must be set before RefreshPrivilegeUI runs.
    /// </summary>
    private int lookId; // 当前选择的vip等级（指向），用于页面左右箭头选择vip等级，默认选择玩家现有等级
    private int vipMaxLevel; // vip等级的最大值
    private List<GameObject> prizeList; // 保存已创建的领奖条目

    private void Awake()
    {
        // Incremented here and decremented in OnDestroy, so each panel instance leaves the counter
        // balanced.
        CPermanentUI.getPerInstance.iMain3DModID++;
        // Subscribing before the first refresh lets later network events re-run RefreshAllUI and
        // AwardStatus; DeleteDelegate must undo both.
        RegisteDelegate();
        reChargeList = new List<GameObject>();
        prizeList = new List<GameObject>();
        lookId = AttributeData.GetIns.VipLevel;
        // Clamped to at least 1 because the privilege page also reads the row below with
        // GetVipDic(lookId - 1); a level-0 player therefore starts by viewing level 1.
        if (lookId <= 1)
        { lookId = 1; }
        // The highest level is the entry count minus one, e.g. 16 entries give vipMaxLevel 15; it
        // caps the header and the right arrow.
        vipMaxLevel = AttributeData.GetIns.vipDic.Count - 1;
        RefreshAllUI();
    }

    private void RefreshAllUI()
    {
       
        // While GameLogic.chargeCount is non-zero, nothing is drawn now and RefreshDelay runs 3
        // seconds later instead; Invoke finds it by name, so renaming RefreshDelay means changing
        // this string too.
        if (GameLogic.chargeCount != 0)
        {
            Invoke("RefreshDelay", 3f);
            return;
        }
        vipNowLevel.text = AttributeData.GetIns.VipLevel.ToString();
        if (AttributeData.GetIns.VipLevel < vipMaxLevel)
        {
            NGUITools.SetActive(vipNoMax, true);
            NGUITools.SetActive(vipMax, false);
            NGUITools.SetActive(vipRate.gameObject, true);
            vipNextLevel.text = (AttributeData.GetIns.VipLevel + 1).ToString();
            // Remaining diamonds are the next level's need_diamond minus VipExc, e.g. need 500
            // with VipExc 300 shows 200 and a progress label of 300/500.
            needVal.text = (AttributeData.GetIns.GetVipDic(AttributeData.GetIns.VipLevel + 1).need_diamond - AttributeData.GetIns.VipExc).ToString();
            vipRate.text = AttributeData.GetIns.VipExc + "/" + AttributeData.GetIns.GetVipDic(AttributeData.GetIns.VipLevel + 1).need_diamond;
            // The float cast keeps the division from truncating: 300/500 gives 0.6 rather than 0,
            // and the bar is capped at 1 if VipExc passes the requirement.
            var rate = (float)AttributeData.GetIns.VipExc / AttributeData.GetIns.GetVipDic(AttributeData.GetIns.VipLevel + 1).need_diamond;
            vipBar.value = ((rate < 1) ? rate : 1);
        }
        else
        {
            // At the top level the progress label is hidden and the bar is shown full.
            NGUITools.SetActive(vipNoMax, false);
            NGUITools.SetActive(vipMax, true);
            NGUITools.SetActive(vipRate.gameObject, false);
            topVipTxt.text = TextClientInfo.GetIns.GetText("500137");
            vipBar.value = 1;
        }
        
        // Both lists are rebuilt on every full refresh, and each Create method destroys its
        // previous rows first.
        RefreshRechargeUI();
        RefreshPrivilegeUI();
    }
    public void RefreshDelay()
    {
      GameLogic.Vip_Exc_Tw();
    }
    // 刷新vip等级特权
    private void RefreshPrivilegeUI()
    {
        // 显示vip等级的左右箭头的可按状态
        NGUITools.SetActive(arrowBtn_L, true);
        // Both arrows start visible; then the left one hides at level 1 and the right one at
        // vipMaxLevel, the same bounds that ButtonArrow_L and ButtonArrow_R clamp to.
        NGUITools.SetActive(arrowBtn_R, true);
        if (lookId <= 1)
        { NGUITools.SetActive(arrowBtn_L, false); }
        else if (lookId >= vipMaxLevel)
        { NGUITools.SetActive(arrowBtn_R, false); }
        // 刷新显示的vip等级
        vipLevelTitle.text = lookId.ToString();
        // The same level icon and number are written to both the upper and lower spots.
        vipIconUp.spriteName = AttributeData.GetIns.GetVipDic(lookId).vip_icon;
        vipIconDown.spriteName = AttributeData.GetIns.GetVipDic(lookId).vip_icon;
        vipLevelUp.text = lookId.ToString();
        vipLevelDown.text = lookId.ToString();
        vipNeedLevel.text = lookId.ToString();
        // 刷新奖品领取按钮状态
        AwardStatus();
        // 刷新vip等级特权文字描述
        var tmpTxt = string.Empty;
        // 当前等级提升的忠告
        if (lookId > 1)
        {
            // The advice line appears only above level 1 and only if its text exists; lookId - 1
            // is formatted into the template, so viewing level 3 inserts 2.
            var txt = TextClientInfo.GetIns.GetText("500136");
            if (txt != string.Empty)
            {
              var stringBd=new StringBuilder();
              stringBd.AppendFormat(txt, lookId - 1);
              // The [ffe83e]...[-] markup tints only this line in NGUI.
              tmpTxt += "[ffe83e]" + stringBd.ToString() + "[-]";
            }
        }
        // 提升扫荡第一次免费消耗
        var vipBuy_new = AttributeData.GetIns.GetVipDic(lookId).buy_time_times;
        // Each privilege compares this level's value with the one below; GetPrivilegeTxt returns
        // empty when the value is 0 or its text is missing, and that entry is then skipped.
        var vipBuy_old = AttributeData.GetIns.GetVipDic(lookId - 1).buy_time_times;
        var txt1 = GetPrivilegeTxt(vipBuy_new, vipBuy_old, TextClientInfo.GetIns.GetText("500119"));
        if(txt1 != string.Empty)
        {
            // A newline is added only between entries, so the text never starts with a blank line;
            // every later block repeats this pattern.
            if (tmpTxt != string.Empty)
            { tmpTxt += "\n"; }
            tmpTxt += txt1;
        }
        // 提升免费购买精力次数
        var vipGet_new = AttributeData.GetIns.GetVipDic(lookId).get_time_times;
        var vipGet_old = AttributeData.GetIns.GetVipDic(lookId - 1).get_time_times;
        var txt2 = GetPrivilegeTxt(vipGet_new, vipGet_old, TextClientInfo.GetIns.GetText("500120"));
        if (txt2 != string.Empty)
        {
            if (tmpTxt != string.Empty)
            { tmpTxt += "\n"; }
            tmpTxt += txt2;
        }
        // 提升在竞技场死亡后可以复活，并恢复满血的次数
        var vipRevive_new = AttributeData.GetIns.GetVipDic(lookId).revive_times;
        var vipRevive_old = AttributeData.GetIns.GetVipDic(lookId - 1).revive_times;
        var txt3 = GetPrivilegeTxt(vipRevive_new, vipRevive_old, TextClientInfo.GetIns.GetText("500121"));
        if (txt3 != string.Empty)
        {
            if (tmpTxt != string.Empty)
            { tmpTxt += "\n"; }
            tmpTxt += txt3;
        }
        // 提升神秘商店刷新次数
        var vipMystery_new = AttributeData.GetIns.GetVipDic(lookId).mall_mystery_refresh;
        var vipMystery_old = AttributeData.GetIns.GetVipDic(lookId - 1).mall_mystery_refresh;
        var txt4 = GetPrivilegeTxt(vipMystery_new, vipMystery_old, TextClientInfo.GetIns.GetText("500122"));
        if (txt4 != string.Empty)
        {
            if (tmpTxt != string.Empty)
            { tmpTxt += "\n"; }
            tmpTxt += txt4;
        }
        // 提升副本扫荡次数
        var vipSweep_new = AttributeData.GetIns.GetVipDic(lookId).give_sweep;
        var vipSweep_old = AttributeData.GetIns.GetVipDic(lookId - 1).give_sweep;
        var txt5 = GetPrivilegeTxt(vipSweep_new, vipSweep_old, TextClientInfo.GetIns.GetText("500123"));
        if (txt5 != string.Empty)
        {
            if (tmpTxt != string.Empty)
            { tmpTxt += "\n"; }
            tmpTxt += txt5;
        }
        // 提升黑市商店刷新次数
        var vipStageRefresh_new = AttributeData.GetIns.GetVipDic(lookId).stage_refresh;
        var vipStageRefresh_old = AttributeData.GetIns.GetVipDic(lookId - 1).stage_refresh;
        var txt6 = GetPrivilegeTxt(vipStageRefresh_new, vipStageRefresh_old, TextClientInfo.GetIns.GetText("500124"));
        if (txt6 != string.Empty)
        {
            if (tmpTxt != string.Empty)
            { tmpTxt += "\n"; }
            tmpTxt += txt6;
        }
        // 提升参加比武的次数上限
        var vipTussleNum_new = AttributeData.GetIns.GetVipDic(lookId).combat_activity_times;
        var vipTussleNum_old = AttributeData.GetIns.GetVipDic(lookId - 1).combat_activity_times;
        var txt7 = GetPrivilegeTxt(vipTussleNum_new, vipTussleNum_old, TextClientInfo.GetIns.GetText("500125"));
        if (txt7 != string.Empty)
        {
            if (tmpTxt != string.Empty)
            { tmpTxt += "\n"; }
            tmpTxt += txt7;
        }
        // 提升关卡积分
        float vipBattleIntegral_new = AttributeData.GetIns.GetVipDic(lookId).drop_score_up;
        var vipBattleIntegral_old = AttributeData.GetIns.GetVipDic(lookId - 1).drop_score_up;
        var tmpStBd = new StringBuilder();
        var txt8 = string.Empty;
        // The score bonus is a fraction shown as a rounded percentage, e.g. 0.15 becomes 15% and a
        // rise from 0.10 appends (+5%); as in GetPrivilegeTxt, the increase shows only for levels
        // above the player's own, other than 1.
        if (vipBattleIntegral_new != 0)
        {
           tmpStBd.AppendFormat(TextClientInfo.GetIns.GetText("500126"),
                "[97f209]" + (Mathf.Round(vipBattleIntegral_new * 100)) + "%[-]");
            txt8 += tmpStBd;
            if (lookId != 1 && lookId > AttributeData.GetIns.VipLevel && vipBattleIntegral_new > vipBattleIntegral_old)
            { txt8 += "[97f209](+" + (Mathf.Round((vipBattleIntegral_new - vipBattleIntegral_old) * 100)) + "%)[-]"; }
        }
        if (txt8 != string.Empty)
        {
            if (tmpTxt != string.Empty)
            { tmpTxt += "\n"; }
            tmpTxt += txt8;
        }
        // 提升退伍签到领取奖励的次数
        var vipRetireSign_new = AttributeData.GetIns.GetVipDic(lookId).is_sign_again;
        var vipRetireSign_old = AttributeData.GetIns.GetVipDic(lookId - 1).is_sign_again;
        var txt9 = string.Empty;
        // This block and the next treat their value as an on/off flag: non-zero adds a fixed text,
        // with no number and no increase.
        if (vipRetireSign_new != 0)
        { txt9 += TextClientInfo.GetIns.GetText("500127"); }
        if (txt9 != string.Empty)
        {
            if (tmpTxt != string.Empty)
            { tmpTxt += "\n"; }
            tmpTxt += txt9;
        }
        // 提升副本领取额外奖励的扫荡次数
        var vipEmployWeeps_new = AttributeData.GetIns.GetVipDic(lookId).is_sweep_repeat;
        var vipEmployWeeps_old = AttributeData.GetIns.GetVipDic(lookId - 1).is_sweep_repeat;
        var txt10 = string.Empty;
        if (vipEmployWeeps_new != 0)
        { txt10 += TextClientInfo.GetIns.GetText("500128"); }
        if (txt10 != string.Empty)
        {
            if (tmpTxt != string.Empty)
            { tmpTxt += "\n"; }
            tmpTxt += txt10;
        }
        // 提升远征刷新槽
        var vipExpeditionRefresh_new = AttributeData.GetIns.GetVipDic(lookId).expedition_refresh;
        var vipExpeditionRefresh_old = AttributeData.GetIns.GetVipDic(lookId - 1).expedition_refresh;
        var txt11 = GetPrivilegeTxt(vipExpeditionRefresh_new, vipExpeditionRefresh_old, TextClientInfo.GetIns.GetText("500190"));
        if (txt11 != string.Empty)
        {
            if (tmpTxt != string.Empty)
            {
                tmpTxt += "\n";
            }
            tmpTxt += txt11;
        }
        // 提升增加加速时间
        var vipTimeUp_new = AttributeData.GetIns.GetVipDic(lookId).time_up;
        var vipTimeUp_old = AttributeData.GetIns.GetVipDic(lookId - 1).time_up;
        var txt12 = GetPrivilegeTxt(vipTimeUp_new, vipTimeUp_old, TextClientInfo.GetIns.GetText("500191"));
        if (txt12 != string.Empty)
        {
            if (tmpTxt != string.Empty)
            {
                tmpTxt += "\n";
            }
            tmpTxt += txt12;
        }
        // 应用vip等级特权说明
        content.text = tmpTxt;
        // 确定最终的说明区域大小，刷新collider配合拖拽滑动显示超出描述区域的详细信息
        var contenWith = content.gameObject.GetComponent<UILabel>().localSize.x;
        var contentHight = content.gameObject.GetComponent<UILabel>().localSize.y;
        content.gameObject.GetComponent<BoxCollider>().size = new Vector3(contenWith, contentHight, 0);
        content.gameObject.GetComponent<BoxCollider>().center = new Vector3(210, -(contentHight / 2), 0);
        // 刷新vip等级特权的领奖条目
        CreatePrizeItem(privilegeGrid);
    }
    // 返回vip等级提升能获得的特权.type 当前等级提升的特权,last_type之前等级提升的特权，formaTxt：特权文字
    private string GetPrivilegeTxt(int times, int last_Times, string formaTxt)
    {
        // Returns empty when the template is empty or times is 0; otherwise it formats times in
        // green into the template, behind a base colour tag.
        var tmpTxt = string.Empty;
        if (formaTxt == string.Empty)
        { return tmpTxt; }
        var stBd = new StringBuilder();
        if (times != 0)
        {
            stBd.AppendFormat(formaTxt, "[97f209]" + times + "[-]");
            tmpTxt += "[e9c786]" + stBd.ToString();
            // The (+n) gain is appended only when viewing a level above the player's own, other
            // than 1, and the value grew, e.g. viewing 4 at player level 2 with 5 against 3
            // appends (+2).
            if (lookId != 1 && lookId > AttributeData.GetIns.VipLevel && times > last_Times)
            { tmpTxt += "[97f209](+" + (times - last_Times) + ")[-]"; }
        }
        return tmpTxt;
    }
    // 刷新领取奖励按钮状态
    private void AwardStatus()
    {
        // A level with no entry in awardStatusNet counts as status 0. Statuses 0 and 1 both show
        // the claim button and 2 shows the claimed one; any other value leaves both buttons as
        // they were.
        int status = 0;
        if (AttributeData.GetIns.awardStatusNet.ContainsKey(lookId))
        { status = AttributeData.GetIns.awardStatusNet[lookId].status; }
        switch (status)
        {
            case 0:
                NGUITools.SetActive(alreadyBtn.gameObject, false);
                NGUITools.SetActive(receiveBtn.gameObject, true);
                break;
            case 1:
                NGUITools.SetActive(alreadyBtn.gameObject, false);
                NGUITools.SetActive(receiveBtn.gameObject, true);
                break;
            case 2:
                NGUITools.SetActive(alreadyBtn.gameObject, true);
                NGUITools.SetActive(receiveBtn.gameObject, false);
                break;
        }
    }
    // 按下显示上一级vip等级的按钮
    public void ButtonArrow_L()
    {
        // Steps down one level, never below 1, and rebuilds only the privilege page.
        lookId--;
        if (lookId <= 1)
        { lookId = 1; }
        RefreshPrivilegeUI();
    }
    // 按下显示下一级vip等级的按钮
    public void ButtonArrow_R()
    {
        // Steps up one level, never past vipMaxLevel.
        lookId++;
        if (lookId >= vipMaxLevel)
        { lookId = vipMaxLevel; }
        RefreshPrivilegeUI();
    }
    // 刷新充值界面的商品列表
    private void RefreshRechargeUI()
    {
        CreateItem(reChargeTable);
    }
    // 清除充值界面的商品列表
    private void CleanList()
    {
        // Unity's Destroy takes effect at the end of the frame, so old rows still exist while
        // CreateItem adds new ones in the same call.
        for (int i = 0; i < reChargeList.Count; i++)
        { Destroy(reChargeList[i]); }
        reChargeList.Clear();
    }
    // 创建充值界面的商品条目
    private void CreateItem(UITable table)
    {
        CleanList();
        // key starts at 1 and is raised before naming, so the rows are named 0.002, 0.003 and so
        // on, in the order rechargeDic enumerates.
        int key = 1;
        bool recharge = false;
        foreach (KeyValuePair<int, RechargeInfoTable> item in AttributeData.GetIns.rechargeDic)
        {
            // recharge is never set true here, so only entries with pay_type 1 get rows.
            if (!recharge)
            {
                if (item.Value.pay_type != 1)
                {
                    continue;
                }
            }
            GameObject child = NGUITools.AddChild(table.gameObject, itemPrefabs.gameObject);
            ReChargeItem tmp = child.GetComponent<ReChargeItem>();
            tmp.keyId = item.Key;
            key++;
            tmp.RefreshUI();
            child.name = string.Empty + key / 1000f;
            reChargeList.Add(child);
        }
        //苹果审核打开一元购入口
        if (!CTool.EnablePlatformShare)
        {
            // This extra row is added after the loop and tracked in reChargeList, so CleanList
            // removes it on the next rebuild too.
            GameObject child = NGUITools.AddChild(table.gameObject, OneBuyPrefabs.gameObject);
            ReChargeItem tmp = child.GetComponent<ReChargeItem>();
            tmp.keyId = 13;//写死特殊表ID  id=13  一元购特殊表
            reChargeList.Add(child);
        }
        // Repositioning is deferred by 0.1 s through Invoke, which finds SortGrid by name; setting
        // repositionNow lets the table lay out the new rows on its next update.
        Invoke("SortGrid", 0.1f);
    }
    // 重排序充值界面的商品列表
    private void SortGrid()
    {
        reChargeTable.repositionNow = true;
    }
    // 清除vip等级界面的领奖条目
    private void CleanPrizeList()
    {
        for (int i = 0; i < prizeList.Count; i++)
        { Destroy(prizeList[i]); }
        prizeList.Clear();
    }
    // 创建vip等级界面的领奖条目
    private void CreatePrizeItem(UIGrid grid)
    {
        CleanPrizeList();
        // The viewed level's award string is split by costClass.GetList; each entry becomes a
        // PrizeItem with its type, id and count, named by its index.
        string prizeStr = AttributeData.GetIns.GetVipDic(lookId).award;
        List<costClass> tmpList = costClass.GetList(prizeStr);
        for (int i = 0; i < tmpList.Count; i++)
        {
            GameObject child = NGUITools.AddChild(grid.gameObject, itemPrize.gameObject);
            PrizeItem tmp = child.GetComponent<PrizeItem>();
            tmp.prizeType = tmpList[i].type;
            tmp.prizeId = tmpList[i].id;
            tmp.prizeCount = tmpList[i].count;
            tmp.RefreshUI();
            child.name = string.Empty + i;
            prizeList.Add(child);
        }
        // Deferred the same way as SortGrid, and also invoked by method name.
        Invoke("SortPrizeGrid", 0.1f);
    }
    // 重排序vip等级界面的领奖条目
    private void SortPrizeGrid()
    {
        privilegeGrid.repositionNow = true;
    }
    // 显示vip等级充值界面
    public void ButtonCharge()
    {
        // The two pages show one at a time: each button turns one page on and the other off.
        NGUITools.SetActive(reChargeInfo, true);
        NGUITools.SetActive(privilegeInfo, false);
    }
    // 显示vip等级特权界面
    public void ButtonPrivilege()
    {
        NGUITools.SetActive(privilegeInfo, true);
        NGUITools.SetActive(reChargeInfo, false);
    }
    // 从充值界面按下“前往”按钮，进入vip等级充值界面
    public void ShowCharge()
    {
        // The switch is deferred by 0.01 s through Invoke, so it happens after the current call
        // returns rather than inside it.
        Invoke("ButtonCharge", 0.01f);
    }
    // 从充值界面按下“前往”按钮，进入vip等级特权界面
    public void ShowPrivilege()
    {
        Invoke("ButtonPrivilege", 0.01f);
    }
    // 按下领取奖励按钮
    public void ButtonReceive()
    {
        // Reads the same status as AwardStatus. Status 0 shows a warning text and stops, status 1
        // sends the claim request for lookId, and 2 or any other value does nothing.
        int status = 0;
        if (AttributeData.GetIns.awardStatusNet.ContainsKey(lookId))
        { status = AttributeData.GetIns.awardStatusNet[lookId].status; }
        if (status == 0)
        { CPermanentUI.getPerInstance.newWarningTimeLayer(TextClientInfo.GetIns.GetText("500187")); return; }
        if (status == 1)
        { GameLogic.Vip_Award(lookId); return; }
    }
	// 注册委托
	private void RegisteDelegate()
	{
		// Each += here has a matching -= in DeleteDelegate; without it, the events would keep hold
		// of this panel and call its methods after it is destroyed.
		GameLogic.Delegate.Vip_Net_Prepared += RefreshAllUI;
		GameLogic.Delegate.VipAward_Net_Prepared += AwardStatus;
	}
	// 清除委托
	private void DeleteDelegate()
	{
		GameLogic.Delegate.Vip_Net_Prepared -= RefreshAllUI;
		GameLogic.Delegate.VipAward_Net_Prepared -= AwardStatus;
	}
	private void OnDestroy()
	{
		// CloseVip may already have unsubscribed; removing a handler that isn't attached leaves a
		// C# event unchanged, so a second DeleteDelegate call is harmless.
		DeleteDelegate();
        CPermanentUI.getPerInstance.iMain3DModID--;
	}
    // 从充值界面关闭vip等级充值界面
    public void CloseVip()
    {
        // Unsubscribes first, so neither handler runs between here and the layer removal that
        // CPermanentUI performs next.
        DeleteDelegate();
        CPermanentUI.getPerInstance.backDeletLayer();
    }
	
}
