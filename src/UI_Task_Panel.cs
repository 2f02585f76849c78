/*
 * Drives the dragon task board: it reads refresh prices and success-rate settings from
 * GameData.baseConfig, builds one UI_Task_Panel_Item per mission held in AttributeData, and keeps
 * the refresh button and its countdown in step with AttributeData.GetIns.g_refresh_time. Start
 * loads the settings and applies rewards already collected, then calls SetRefreshMoney, TimeStart
 * and AddTaskItem. AddTaskItem first calls DictionarySort, which rebuilds both mission
 * dictionaries so tasks appear in status order and, within each status, by star level. The refresh
 * button runs RefreshDragonMissionData, which checks the price and the coin balance before
 * requesting new missions. BackRefreshDragonMissionData destroys and rebuilds the list, and the
 * three result handlers update the currently selected task item.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class UI_Task_Panel : MonoBehaviour
{
    public UIScrollView m_taskView;         //游戏中任务的显示器
    public GameObject m_moneyObj;           //刷新费用的图标 金币
    public UILabel m_btnLabText;            //当前刷新按钮显示
    public UILabel m_times;                 //任务刷新剩余时间
    public UILabel m_txtTip;                //刷新价格描述
    public UILabel m_moneyNum;              //刷新价格

    /// <summary>
    /// Price step added once per refresh already used, read from the second '|' field of
    /// dragon_risk_task_refresh.
    /// </summary>
    private int m_refreshMoney;              //基本递增价格
    private int m_FirstMoney;                //首次刷新价格
    /// <summary>
    /// These success-rate settings are only copied into each task item in AddTaskItem; this panel
    /// does no rate calculation of its own.
    /// </summary>
    private float m_basicSuccess;            //基础成功概率
    private float m_element_matchSuccess;    //元素匹配成功概率
    private float m_fixSuccess;              //修正值
    private float m_minSuccess;              //最低概率确认成功与说明
    private int m_refreshTaskItemMoney;      //立即完成任务价格
    /// <summary>
    /// Number of tasks whose m_times is zero, counted in SetRefreshMoney; the refresh price is
    /// multiplied by it.
    /// </summary>
    private int m_RefreshNum;                    //刷新时可刷新任务的个数

    /// <summary>
    /// Exposes the live panel through a static field; it is set in Start and cleared in OnDestroy,
    /// so it is null while no panel exists.
    /// </summary>
    public static UI_Task_Panel Instanse;

    /// <summary>
    /// Local copy of the missions keyed by parsed task id; DictionarySort clears and refills it in
    /// display order each time the list is built.
    /// </summary>
    private Dictionary<int, DragonMissionInfoData> DragonMissionInfoDic = new Dictionary<int, DragonMissionInfoData>();

    /// <summary>
    /// Reused as scratch storage for the reward items of the task being built, so after AddTaskItem
    /// it holds the rewards of the last task that has any.
    /// </summary>
    public List<ItemClassBase> showStr = new List<ItemClassBase>();

    // Use this for initialization
    void Start ()
    {
        // Clears the previous selection and chosen dragons so a reopened panel starts with no task
        // or dragon selected.
        Instanse = this;
        AttributeData.GetIns.m_SelectTaskItem = null;
        AttributeData.GetIns.SelectDragonDic.Clear();
        // The config value holds the first price and the price step separated by '|'; int.Parse
        // throws if either part is missing or not a number.
        string[] m_temp = GameData.baseConfig["dragon_risk_task_refresh"].Split('|');
        m_refreshTaskItemMoney = int.Parse(GameData.baseConfig["dragon_risk_advance"]);           //立即完成任务价格
        m_basicSuccess = float.Parse(GameData.baseConfig["dragon_risk_base_rate"]);
        m_element_matchSuccess = float.Parse(GameData.baseConfig["element_match_rate"]);
        m_fixSuccess = float.Parse(GameData.baseConfig["dragon_risk_level_count"]);
        m_minSuccess = float.Parse(GameData.baseConfig["dragon_risk_rate_min"]);
        m_FirstMoney = int.Parse(m_temp[0]);          // 刷新价格首价
        m_refreshMoney = int.Parse(m_temp[1]);             //刷新价格递增
        //刷新按钮上的价格
        SetRefreshMoney();
        AttributeData.GetIns.SelectDragonDic.Clear();
        AttributeData.GetIns.m_selectDragonNum = 0;
        //添加子物体
        foreach (DragonMissionInfoData item in AttributeData.GetIns.DragonMissionInfoList.Values)
        {
            // Add throws on a duplicate key; AddTaskItem later rebuilds this dictionary through
            // DictionarySort anyway.
            DragonMissionInfoDic.Add(int.Parse(item.m_TaskId), item);
        }
        //更新已领取奖励信息
        for (int i = 0; i < AttributeData.GetIns.m_GerRewardMissionIdList.Count; i++)
        {
            int missionId = AttributeData.GetIns.m_GerRewardMissionIdList[i];
            if (AttributeData.GetIns.DragonMissionInfoList.ContainsKey(missionId))
            {
                AttributeData.GetIns.DragonMissionInfoList[missionId].m_TaskStateus = (int)MissionState.Success;
                AttributeData.GetIns.DragonMissionInfoList[missionId].m_times = 0.0f;
            }
        }
        AttributeData.GetIns.m_GerRewardMissionIdList.Clear();
       
        if (AttributeData.GetIns.g_refresh_time > 0)
        {
            SetRefreshObjStatus(true);
        }
        else
        {
            SetRefreshObjStatus(false);
        }

        // The timer is started even when g_refresh_time is zero, which ensures the
        // "missionRefresh" key exists before CountTaskTimes reads it.
        TimeStart();
        
        if (AttributeData.GetIns.DragonMissionInfoList.Count > 0)
        {
            AddTaskItem();
            StartCoroutine(CountTaskTimes());
        }
      
     
    }

    /// <summary>
    /// 设置刷新价格
    /// </summary>
    public void SetRefreshMoney()
    {
        // With no refresh countdown running the refresh is free, so the price display is hidden
        // and set to "0".
        if (AttributeData.GetIns.g_refresh_time > 0)
        {
            //统计一下下未开始的任务数量
            m_RefreshNum = 0;
            foreach (DragonMissionInfoData item in AttributeData.GetIns.DragonMissionInfoList.Values)
            {
                if (item.m_times == 0.0f)
                {
                    m_RefreshNum++;
                }
            }

            // Price is (first price + step × refreshes used) × unstarted tasks; for example a
            // first price of 100, a step of 50, two refreshes used and three unstarted tasks give
            // (100 + 50×2)×3 = 600.
            m_moneyNum.text = ((m_FirstMoney + m_refreshMoney * AttributeData.GetIns.m_RefreshCount) * m_RefreshNum).ToString();
            SetRefreshObjStatus(true);
        }
        else
        {
            SetRefreshObjStatus(false);
        }
       
    }

    #region 此方法设置刷新价格的显示内容
    /// <summary>
    /// 此方法设置刷新价格的显示内容
    /// </summary>
    private void SetRefreshObjStatus(bool isRefresh)
    {
        if (isRefresh)
        {
            m_times.gameObject.SetActive(isRefresh);
            m_moneyObj.SetActive(isRefresh);
            m_txtTip.gameObject.SetActive(isRefresh);
            m_moneyNum.gameObject.SetActive(isRefresh);
            m_btnLabText.transform.localPosition = new Vector3(41, 2, 0);
            m_btnLabText.text = TextClientInfo.GetIns.GetText("600021");
        }
        else
        {
            m_times.text = string.Empty;
            m_times.gameObject.SetActive(isRefresh);
            m_moneyObj.SetActive(isRefresh);
            m_txtTip.gameObject.SetActive(isRefresh);
            m_moneyNum.gameObject.SetActive(isRefresh);
            // RefreshDragonMissionData reads this text as the price, so "0" here makes the next
            // refresh happen without a confirmation dialog.
            m_moneyNum.text = "0";
            m_btnLabText.transform.localPosition = new Vector3(0, 2, 0);
            m_btnLabText.text = TextClientInfo.GetIns.GetText("600020");
        }
    }
    #endregion

    #region 增加任务列表
    /// <summary>
    /// 增加任务列表
    /// </summary>
    public void AddTaskItem()
    {
        // Sorting clears and refills the mission dictionaries, so the foreach below walks tasks in
        // display order.
        DictionarySort();
        int i = 0;
        foreach (DragonMissionInfoData taskitem in DragonMissionInfoDic.Values)
        {
            #region MyRegion

            //创建子物体
            GameObject obj = CPermanentUI.getPerInstance.getRes_Obj("panel_task_item", m_taskView.transform);
            //给子物体命名
            obj.name = "panel_task_item" + i;
            //设置子物体位置
            obj.transform.localPosition = new Vector3(0, 270 - 320 * i, 0);
            i++;
            // 获取这个子物体身上组件
            UI_Task_Panel_Item item = obj.GetComponent<UI_Task_Panel_Item>();
            if (item != null)
            {
                item.m_refreshTaskItemMoney = m_refreshTaskItemMoney;
                item.m_basicSuccess = m_basicSuccess;
                item.m_element_matchSuccess = m_element_matchSuccess;
                item.m_fixSuccess = m_fixSuccess;
                item.m_minSuccess = m_minSuccess;
                item.m_selectTaskData = taskitem;
                item.m_taskInfo.GetComponent<UILabel>().text = taskitem.m_TaskTxt;
                item.m_TaskId = int.Parse(taskitem.m_TaskId);
                item.m_RecommendProperty = taskitem.m_RecommendProperty;
                // Reward index j addresses the item's sprite, label and dragon-stuff arrays
                // directly, so a task needs no more rewards than those arrays have slots.
                for (int j = 0; j < taskitem.m_rewards.Count; j++)
                {
                    showStr = AttributeData.GetIns.GetItemClassByCostStr(taskitem.m_rewards);
                    //判断是不是龙的材料
                    if (showStr[j].Type == BagItemType.Item && ((ItemDataClass)showStr[j]).Use_type == ItemUseType.DragonStuff)
                    {
                        item.m_DragonStuffSprite[j].gameObject.SetActive(true);
                    }
                    else
                    {
                        item.m_DragonStuffSprite[j].gameObject.SetActive(false);
                    }

                    string spriteName = showStr[j].Icon;
                    item.m_RewardSprite[j].spriteName = spriteName;
                    item.m_RewardNum[j].text = showStr[j].Count.ToString();
                    //设置atlas
                    string temp = CPermanentUI.getPerInstance.getSprName(spriteName);
                    item.m_RewardSprite[j].atlas = CPermanentUI.getPerInstance.getAtlas(temp);
                }
                item.m_needDragonNum = taskitem.m_needDragonNum;

                SetColor(int.Parse(taskitem.m_TaskStarLevel), item);

                // One dragon slot is shown for each required dragon, and a recommended element is
                // set only where the recommendation string has a character at that index.
                for (int j = 0; j < taskitem.m_needDragonNum; j++)
                {
                    item.ShowDargonObj(j);
                    if (taskitem.m_RecommendProperty.Length > j)
                    {
                        item.SetDragonPro(j, taskitem.m_RecommendProperty[j].ToString());
                    }
                }

                item.m_taskName.text = taskitem.m_TaskName;
                item.m_needLevel.text = "(Lv" + taskitem.m_TaskNeedLevel + ")";

                obj.SetActive(true);
                item.m_taskName.enabled = true;
                item.m_needLevel.enabled = true;
                #endregion
            
                // Star level is stored as a string and parsed here to decide how many stars to
                // show.
                for (int j = 0; j < int.Parse(taskitem.m_TaskStarLevel); j++)
                {
                    item.ShowStarUI(j);
                }

                #region 根据任务状态设置子物体不同的内容

                // A nonzero m_times means the task is still running; only finished or unstarted
                // tasks are dispatched by their stored status.
                if (taskitem.m_times == 0.0f)
                {
                    if (taskitem.m_TaskStateus == (int)MissionState.Waiting)  //等待任务
                    {
                        item.SetWaitTaskItem(taskitem);
                        item.m_taskTotalTime.text = TextClientInfo.GetIns.GetText("600009") + item.GetTimeConver((int)taskitem.m_ClientTableTimes);
                    }
                    else if (taskitem.m_TaskStateus == (int)MissionState.InProgress_Success) //成功任务
                    {
                        item.SetSuccessTask(taskitem);
                    }
                    else if (taskitem.m_TaskStateus == (int)MissionState.Success) //获取奖励任务
                    {
                        item.SetSuccessTaskGetReward(taskitem);
                    }
                    else if (taskitem.m_TaskStateus == (int)MissionState.InProgress_Fail) //失败任务
                    {
                        item.SetFailTask(taskitem);
                    }
                }
                else
                {
                    item.SetRunningTask(taskitem);
                }
                #endregion
                // All three dragon slots accept clicks only while the task is Waiting, so dragons
                // cannot be changed once a task has started or finished.
                for (int j = 0; j < 3; j++)
                {
                    if (taskitem.m_TaskStateus == (int)MissionState.Waiting)    //状态是等待则  可以调整 
                    {
                        item.m_DragonObj[j].GetComponent<BoxCollider>().enabled = true;
                    }
                    else
                    {
                        item.m_DragonObj[j].GetComponent<BoxCollider>().enabled = false;
                    }
                }

                // Each dragon already assigned to the task has its head sprite shown and its
                // element passed to the item.
                for (int j = 0; j < taskitem.m_dragonId.Count; j++)
                {
                    item.m_dragonSprite[j].spriteName = AttributeData.GetIns.GetCurrentDragon(taskitem.m_dragonId[j].ToString()).headId;
                    int dragonele = AttributeData.GetIns.GetCurrentDragon(taskitem.m_dragonId[j].ToString()).dragon_element;

                    item.SetDragonProperty(dragonele);
                }
            }
        }
    }

    /// <summary>
    /// 根据任务id和任务状态，将任务重新排序
    /// </summary>
    public void DictionarySort()
    {
        List<DragonMissionInfoData> failTaskList = new List<DragonMissionInfoData>();
        List<DragonMissionInfoData> successTaskList = new List<DragonMissionInfoData>();
        List<DragonMissionInfoData> waitingTaskList = new List<DragonMissionInfoData>();
        List<DragonMissionInfoData> progressTaskList = new List<DragonMissionInfoData>();
        foreach (var item in AttributeData.GetIns.DragonMissionInfoList.Values)
        {
            // Tasks with no time left are grouped by status; a task whose m_times is nonzero goes
            // to the running group whatever its status.
            if (item.m_times == 0)
            {
                if (item.m_TaskStateus == (int)MissionState.InProgress_Fail)
                {
                    failTaskList.Add(item);
                }
                if (item.m_TaskStateus == (int)MissionState.InProgress_Success
                    || item.m_TaskStateus == (int)MissionState.Success)
                {
                    successTaskList.Add(item);
                }
                if (item.m_TaskStateus == (int)MissionState.Waiting)
                {
                    waitingTaskList.Add(item);
                }
            }
            else
            {
                progressTaskList.Add(item);
            }

        }
        //清楚任务数据
        AttributeData.GetIns.DragonMissionInfoList.Clear();
        DragonMissionInfoDic.Clear();


        AddMissionSortData(SortByLambda(successTaskList));
        AddMissionSortData(SortByLambda(failTaskList));
        AddMissionSortData(SortByLambda(waitingTaskList));
        AddMissionSortData(SortByLambda(progressTaskList));
    }
    private void AddMissionSortData(List<DragonMissionInfoData> item)
    {
        // Add throws if two missions share a task id.
        if (item.Count != 0)
        {
            for (int i = 0; i < item.Count; i++)
            {
                AttributeData.GetIns.DragonMissionInfoList.Add(int.Parse(item[i].m_TaskId), item[i]);
                DragonMissionInfoDic.Add(int.Parse(item[i].m_TaskId), item[i]);
            }
        }
    }
    /// <summary>
    /// Sorts the list in place and returns that same list, with the highest star level first
    /// because y is compared to x.
    /// </summary>
    List<DragonMissionInfoData> SortByLambda(List<DragonMissionInfoData> item)
    {
        item.Sort((x, y) =>
        {
            int compareResult = y.m_TaskStarLevel.CompareTo(x.m_TaskStarLevel);
            return compareResult;
        });
        return item;
    }
    /// <summary>
    /// 根据任务等级到设置不同的底板颜色
    /// </summary>
    public void SetColor(int num, UI_Task_Panel_Item taskItem)
    {
        if (num >= 4)
        {
            taskItem.m_panelBg.spriteName = "task_bg1";
            taskItem.m_panelItemBg.spriteName = "item_bg1";

        }
        else
        {
            taskItem.m_taskName.color = new Color(72 / 255f, 34 / 255f, 9 / 255f);
            taskItem.m_taskName.effectColor = new Color(255 / 255f, 196 / 255f, 129 / 255f);
            taskItem.m_needLevel.color = new Color(72 / 255f, 34 / 255f, 9 / 255f);
            taskItem.m_needLevel.effectColor = new Color(255 / 255f, 196 / 255f, 129 / 255f);
            taskItem.m_successTextStates.color = new Color(72 / 255f, 34 / 255f, 9 / 255f);
            taskItem.m_successTextStates.effectColor = new Color(255 / 255f, 196 / 255f, 129 / 255f);

            taskItem.m_panelBg.spriteName = "task_bg2";
            taskItem.m_panelItemBg.spriteName = "item_bg2";
        }
    }
    #endregion

    #region 此方法为任务刷新按钮按下事件
    /// <summary>
    /// 此方法为任务刷新按钮按下事件
    /// </summary>
    public void RefreshDragonMissionData()
    {
        int count = 0;
        int successCount = 0;
        // Counts running tasks (m_times above zero) and finished but uncollected successes (status
        // InProgress_Success with no time left).
        foreach (DragonMissionInfoData item in AttributeData.GetIns.DragonMissionInfoList.Values)
        {
            if (item.m_times > 0)       //只要时间不为0则是正在刷新
            {
                count++;
            }
            else if (item.m_times == 0 && item.m_TaskStateus == (int)MissionState.InProgress_Success)
            {
                successCount++;
            }
        }
        // With exactly five tasks running, a warning is shown and nothing is refreshed.
        if (count == 5)
        {
            CPermanentUI.getPerInstance.newWarningTimeLayer(TextClientInfo.GetIns.GetText("600022"));
            return;
        }
        // Any success still waiting for collection blocks the refresh and shows a warning instead.
        if (successCount > 0)
        {
            CPermanentUI.getPerInstance.newWarningTimeLayer(TextClientInfo.GetIns.GetText("600023"));
            return;
        }
        // The price comes from the label written by SetRefreshMoney or SetRefreshObjStatus, so
        // that label must hold a number.
        int price = int.Parse(m_moneyNum.text);
        if (price != 0)
        {
            List<costClass> temp = new List<costClass>();
            costClass cost = new costClass();
            // A single coin cost is checked against the player's balance before asking for
            // confirmation.
            cost.id = 2; //金币
            cost.type = ItemType.Coin; //金币
            cost.count = price;
            temp.Add(cost);

            ItemClassBase errormsg = null;
            //金币不够时弹出的窗口
            if (GameLogic.Client.CheckCostEnough(temp, out errormsg)==false)
            {
                // When coins are short, the dialog names the missing item, and its callback opens
                // the layer given by the item's Link.
                CPermanentUI.getPerInstance.newWarningLayer(errormsg.Name + "不足", WarningLayerID.Determine,
                         new EventDelegate.Callback(() => 
                         {
                             CPermanentUI.getPerInstance.upLayerUp(errormsg.Link);
                         }), null, null);

                return;
            }
            else
            {
                // The confirmation dialog shows the price and sends the refresh request only if
                // the player confirms.
                CPermanentUI.getPerInstance.newWarningLayer(string.Format(TextClientInfo.GetIns.GetText("600018"), price),
                    WarningLayerID.DetermineReset, new EventDelegate.Callback(RefreshDragonMission), null, null);
            }
         
        }
        else
        {
            // A free refresh hides the price controls and sends the request at once.
            SetRefreshObjStatus(false);
            RefreshDragonMission();
        }

    }

    /// <summary>
    /// 此方法直接刷新龙的任务
    /// </summary>
    private static void RefreshDragonMission()
    {
        GameLogic.RefreshDragonMission_RequestData();
    }
    /// <summary>
    /// 此方法为 任务 列表刷新完成之后的处理逻辑
    /// </summary>
    public void BackRefreshDragonMissionData()
    {
        // Destroy removes objects at the end of the frame, so the child count and indices stay
        // valid while this loop runs.
        int child = m_taskView.transform.childCount;
        for (int i = 0; i < child; i++)
        {
            Destroy(m_taskView.transform.GetChild(i).gameObject);
        }
        if (AttributeData.GetIns.DragonMissionInfoList.Count > 0)
        {
            AddTaskItem();
        }
        // A new countdown and display coroutine start only when the refresh time is still above
        // zero.
        if (AttributeData.GetIns.g_refresh_time > 0)
        {
            SetRefreshObjStatus(true);
            TimeStart();
            StartCoroutine(CountTaskTimes());
        }
        else
        {
            SetRefreshObjStatus(false);
        }

        SetRefreshMoney();
        // Passes -1 for DragonTaskRefresh to SetSpokesState after each rebuild.
        AttributeData.GetIns.SetSpokesState(SpokesModule.DragonTaskRefresh, -1);
    }
    #endregion

    #region 此方法为任务倒计时脚本
    /// <summary>
    /// 此方法为任务倒计时脚本
    /// </summary>
    public void TimeStart()
    {
        // Starts the "missionRefresh" timer from g_refresh_time with a 1-second step;
        // CountTaskTimes reads the same key.
        GameTimer.GetIns.TimerStart("missionRefresh", AttributeData.GetIns.g_refresh_time, 1.0f, null);
    }
    /// <summary>
    /// 此方法为任务倒计时显示
    /// </summary>
    IEnumerator CountTaskTimes()
    {

        // Redraws roughly once a second and writes the remaining seconds back to g_refresh_time,
        // so a reopened panel resumes from the current value.
        while (GameTimer.GetIns.time["missionRefresh"] > 0)
        {
            int totalsecond = (int)GameTimer.GetIns.time["missionRefresh"];
            // The time is split into hours, minutes and seconds; for example 3725 s gives 1 h,
            // (3725 − 3600)/60 = 2 min and 3725 % 3600 % 60 = 5 s, shown as "01:02:05".
            int Shour = totalsecond / 3600;
            int Sminute = (totalsecond - Shour * 3600) / 60;
            int Ssecond = (totalsecond % 3600) % 60;
            AttributeData.GetIns.g_refresh_time = totalsecond;
            m_times.text = string.Format("{0}:{1}:{2}", Shour.ToString("D2"), Sminute.ToString("D2"), Ssecond.ToString("D2"));
            m_times.gameObject.SetActive(true);

            yield return new WaitForSeconds(1f);
        }

        // Resets the refresh time and hides the price controls only when the timer reads exactly
        // zero.
        if (GameTimer.GetIns.time["missionRefresh"] == 0)
        {
            AttributeData.GetIns.g_refresh_time = 0;
            SetRefreshObjStatus(false);
        }
    }
    #endregion
    #region 任务奖励领取
    /// <summary>
    /// 任务奖励领取结果
    /// </summary>
    public void DragonMissionRewardResult(bool IsSuccess)
    {
        if (IsSuccess)
        {
            // Updates the item stored in m_SelectTaskItem, which must be set before a reward
            // result arrives.
            AttributeData.GetIns.m_SelectTaskItem.SetGetReWardStatus();
        }
    }
    #endregion
    #region 任务开始的返回事件
    /// <summary>
    /// 任务开始的返回事件
    /// </summary>
    public void StartDragonMissionResult(bool IsSuccess)
    {

        // IsSuccess is not checked here: whenever a task item is selected, its timer is started
        // and the price is recounted, because the price counts tasks whose m_times is zero.
        if (AttributeData.GetIns.m_SelectTaskItem != null)
        {
            AttributeData.GetIns.m_SelectTaskItem.TimeAddStart();
            SetRefreshMoney();
        }
    }
    #endregion
    #region 任务立即完成返回结果
    /// <summary>
    /// 任务立即完成返回结果
    /// </summary>
    public void CompleteDragonMissionNowResult(bool IsSuccess)
    {
        if (IsSuccess)
        {
            // Like the reward result, this relies on m_SelectTaskItem still referring to the item
            // whose task was completed.
            AttributeData.GetIns.m_SelectTaskItem.SetCompleteStatusSuccess();
        }
    }
    #endregion

    /// <summary>
    /// Clears the static reference so a destroyed panel is not reached through Instanse.
    /// </summary>
    void OnDestroy()
    {
        Instanse = null;
    }
}
