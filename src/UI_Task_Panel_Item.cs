/*
 * Drives one adventure task entry in a list through its waiting, running, success, fail and
 * reward-claimed views, and works out the predicted success percentage for the dragons the player
 * picks. Picking goes through a shared selection panel, and state lives on the AttributeData
 * singleton: m_SelectTaskItem points at the item being edited and SelectDragonDic holds the picked
 * dragons. Each item therefore clears another item's leftovers before taking over that shared
 * state. The usual order is ShowSelectDragonPanel, then SetDragonIcon once dragons are chosen,
 * then ClickStartTask to send the request, then TimeAddStart once the mission begins. TimeAddStart
 * and SetRunningTask start a GameTimer entry keyed by "RefreshTaskItem" plus the task id, and the
 * CountTaskTimes coroutine mirrors that entry into the bar, the remaining time and the
 * early-finish cost until it reaches zero, then writes the final state. Update animates the
 * success percentage toward each new value that SetSuccelVal sets.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
/// <summary>
/// 挂载到冒险item上的脚本
/// </summary>
public class UI_Task_Panel_Item : MonoBehaviour { 
    public List<UISprite> m_RewardSprite = new List<UISprite>();
    public UISprite m_panelBg;
    public UILabel m_taskName;
    public UILabel m_needLevel;
    public List<UISprite> m_DragonStuffSprite = new List<UISprite>();
    /// <summary>
    /// Star sprites indexed directly by ShowStarUI, so it must hold an entry for every star index
    /// passed in.
    /// </summary>
    public List<UISprite> m_sartShow;
    public UILabel m_successTextStates;
    public UIButton m_BtnGetReward;
    public UIButton m_BtnTaskOver;
    public UnityEngine.GameObject m_taskInfo;
    public UnityEngine.GameObject m_StartTaskBar;
    public UILabel m_taskTotalTime;
    public UILabel m_TaskOverMoney;
    public UILabel m_BarTimeTxt;
    public List<UILabel> m_RewardNum = new List<UILabel>();
    public UISlider m_TaskBar;  //任务进度条
    public UILabel m_TaskBarTxt;
    public UnityEngine.GameObject m_moneyObj;
    public List<UISprite> m_dragonSprite = new List<UISprite>();
    /// <summary>
    /// Dragon slot objects; several methods loop over indexes 0 to 2, so this list and
    /// m_dragonSprite and m_DragonAddSprite must each hold at least three entries.
    /// </summary>
    public List<UnityEngine.GameObject> m_DragonObj = new List<UnityEngine.GameObject>();
    public UILabel m_BtnText;
    public UISprite m_BtnSprite;
    public UISprite m_FailSprite;
    /// <summary>
    /// Recommended-element icons; a slot's spriteName holds the plain element number until a dragon
    /// matches it, then becomes "n_n" with its Animator playing.
    /// </summary>
    public List<UISprite> m_DragonPro = new List<UISprite>();
    public UnityEngine.GameObject m_SuccessSpriteObj;
    public string[] m_RecommendProperty;
    public List<UISprite> m_DragonAddSprite = new List<UISprite>();
    /// <summary>
    /// Data of the task this item shows; its m_TaskId is a string and is parsed with int.Parse
    /// wherever it is compared or used as a key into DragonMissionInfoList.
    /// </summary>
    public DragonMissionInfoData m_selectTaskData = new DragonMissionInfoData();
    public UISprite m_panelItemBg;
    public UISprite m_Btn_Effect_Bg;
    public UISprite m_Success_Effect_Bg;
    public UnityEngine.GameObject m_TextEffect;
    /// <summary>
    /// Dragons picked for this item, filled by SetDragonIcon from the global selection;
    /// ClickStartTask requires its count to equal m_needDragonNum.
    /// </summary>
    public Dictionary<string, DragonDataClass> SelectDragonItemDic = new Dictionary<string, DragonDataClass>();//记录目前冒险正在出战的龙
    /// <summary>
    /// Copy of the picked dragons taken at start, used by TimeAddStart, SetCompleteStatusSuccess
    /// and SetCompleteStatusFail to flip adventure_status.
    /// </summary>
    private Dictionary<string, DragonDataClass> SelectSelfDragonItemDic = new Dictionary<string, DragonDataClass>();//记录预测出战的龙
    /// <summary>
    /// Direction of the success-number animation in Update: true counts up from m_preSuccessVal,
    /// false counts down.
    /// </summary>
    private bool m_AddOrMinus = true;
    /// <summary>
    /// Maps a matched element to the slot index where it matched; only its Count feeds the success
    /// formula, so each distinct matched element adds one element bonus.
    /// </summary>
    private Dictionary<int, int> RecommendProperty = new Dictionary<int, int>();//保存并列推荐属性
    public int m_TaskId;//记录任务itemid
    public int m_refreshTaskItemMoney;//刷新钱数
    private int m_needTotalMoney;
    public int m_needDragonNum; //需要龙的数量
    /// <summary>
    /// Either 0 or m_element_matchSuccess, set when at least one dragon matches a recommended
    /// element; multiplied by RecommendProperty.Count.
    /// </summary>
    private float m_tempMatchSuccess = 0f;//记录龙的属性匹配成功率
    public float m_basicSuccess;//模版保存的基础成功率
    public float m_element_matchSuccess;//属性匹配加成
    public float m_fixSuccess;//等级系数
    public float m_minSuccess;//最低成功率
    /// <summary>
    /// Holds the predicted success fraction while SetDragonIcon computes it, then SetSuccelVal
    /// reuses it as the percentage points still to animate.
    /// </summary>
    private float successVal = 0f;
    /// <summary>
    /// Total percentage-point change of the current animation.
    /// </summary>
    private float TempSuccessVal = 0f;
    /// <summary>
    /// Set by SetSuccelVal to make Update run the animation; Update clears it when the animation
    /// finishes.
    /// </summary>
    private bool isStart = false;
    /// <summary>
    /// Percentage points already shown in the current animation.
    /// </summary>
    private int SuccessCount = 0;
    /// <summary>
    /// Percentage last shown when an animation finished; the next call to SetSuccelVal animates
    /// from here, and CleanNextSelectDragon resets it to 0.
    /// </summary>
    private int m_preSuccessVal = 0;
    public void SetTaskStartStates()
    {
    }

    /// <summary>
    /// 设置龙的属性值用于龙成功率的计算
    /// </summary>
    /// <param name="propertyNum"></param>
    public void SetDragonProperty(int propertyNum)
    {
        // Loops over the task's recommended elements but indexes m_DragonPro, so that list needs
        // at least as many entries as the task has recommended elements.
        for (int j = 0; j < m_selectTaskData.m_RecommendProperty.Length; j++)
        {
            // A slot matches only while its sprite name is still the plain element number and the
            // slot is active. Because a match renames the sprite below, a second dragon with the
            // same element does not light that slot again.
            if (m_DragonPro[j].spriteName == propertyNum.ToString() && m_DragonPro[j].isActiveAndEnabled)
            {
                // Adds the element only once, so two dragons with the same element still count as
                // one bonus.
                if (!RecommendProperty.ContainsKey(propertyNum))
                {
                    RecommendProperty.Add(propertyNum, j);
                }
                m_tempMatchSuccess = m_element_matchSuccess;
                // Switches to the highlighted sprite, for example element 3 becomes "3_3", and
                // Rebind restarts the highlight animation from its first frame.
                m_DragonPro[j].spriteName = propertyNum + "_" + propertyNum;
                m_DragonPro[j].GetComponent<Animator>().enabled = true;
                m_DragonPro[j].GetComponent<Animator>().Rebind();
            }
        }
    }

    /// <summary>
    /// 设置正在等待出战状态
    /// </summary>
    /// <param name="item"></param>
    public void SetWaitTaskItem(DragonMissionInfoData item)
    {
        m_taskInfo.SetActive(true);
        m_StartTaskBar.SetActive(false);
        m_taskTotalTime.gameObject.SetActive(true);
        m_successTextStates.text = string.Empty;
        m_BtnGetReward.gameObject.SetActive(true);
        m_BtnTaskOver.gameObject.SetActive(false);
        // Waiting view: the single action button starts the task, with its text colour and outline
        // given as RGB bytes scaled to 0..1.
        m_BtnText.text = TextClientInfo.GetIns.GetText("600005");
        m_BtnText.color = new Color(103.0f / 255.0f, 51.0f / 255.0f, 11.0f / 255.0f);
        m_BtnText.effectColor = new Color(249.0f / 255.0f, 169.0f / 255.0f, 36.0f / 255.0f);
        m_BtnSprite.spriteName = "roiwwo (26)";
        m_BtnGetReward.normalSprite = "roiwwo (26)";
        UIEventListener.Get(m_BtnGetReward.gameObject).onClick = ClickStartTask;
    }

    /// <summary>
    /// 设置正在出战状态
    /// </summary>
    /// <param name="item"></param>
    public void SetRunningTask(DragonMissionInfoData item)
    {
        m_taskInfo.SetActive(false);
        m_StartTaskBar.SetActive(true);
        m_taskTotalTime.gameObject.SetActive(false);
        m_BtnTaskOver.gameObject.SetActive(true);
        // Early-finish cost is the full task duration divided by m_refreshTaskItemMoney, both as
        // ints, so 3600 seconds with a divisor of 60 costs 60 coins; the remaining time is not
        // used.
        m_TaskOverMoney.text = ((int)item.m_ClientTableTimes / m_refreshTaskItemMoney).ToString();
        m_BtnGetReward.gameObject.SetActive(false);
        m_BtnSprite.spriteName = "roiwwo (26)";
        m_BtnGetReward.normalSprite = "roiwwo (26)";
        m_moneyObj.SetActive(true);
        // Rebuilds the running view from saved data after a reload, hiding the add-dragon markers
        // and flagging each assigned dragon the player still owns as out on an adventure.
        for(int i = 0; i < m_selectTaskData.m_dragonId.Count;i++)
        {
            m_DragonAddSprite[i].gameObject.SetActive(false);
            if(AttributeData.GetIns.myDragons.ContainsKey(m_selectTaskData.m_dragonId[i].ToString()))
            {
                AttributeData.GetIns.myDragons[m_selectTaskData.m_dragonId[i].ToString()].adventure_status = true;
            }
        }
        UIEventListener.Get(m_BtnTaskOver.gameObject).onClick = ClickCompleteTask;
        m_TaskBarTxt.gameObject.SetActive(false);
        // Shows the remaining seconds saved in m_times through GetTimeConver; the bar and
        // percentage text below are shown only when some time has already passed.
        m_BarTimeTxt.text = TextClientInfo.GetIns.GetText("600011") + GetTimeConver((int)m_selectTaskData.m_times);
        if (m_selectTaskData.m_times != 0 && m_selectTaskData.m_times < m_selectTaskData.m_ClientTableTimes)
        {
            float temp = m_selectTaskData.m_times / m_selectTaskData.m_ClientTableTimes;
            m_TaskBar.value = 1 - (m_selectTaskData.m_times / m_selectTaskData.m_ClientTableTimes);
            m_TaskBarTxt.gameObject.SetActive(true);
        }
        if (m_selectTaskData.m_times != 0 && m_selectTaskData.m_times < m_selectTaskData.m_ClientTableTimes)
        {
            m_TaskBar.value = 1 - (m_selectTaskData.m_times / m_selectTaskData.m_ClientTableTimes);
            m_TaskBarTxt.gameObject.SetActive(true);
            m_TaskBarTxt.text = string.Format(TextClientInfo.GetIns.GetText("600008"), (int)(m_TaskBar.value * 100));
        }
        float temp_successVal = 0f;
        // Collects the assigned dragons that still exist in myDragons, keyed by id. Dragons that
        // are gone drop out of the sum, but the divisor below stays the task's full dragon count.
        Dictionary<string, DragonDataClass> tempdic = new Dictionary<string, DragonDataClass>();
        for(int i = 0; i < m_selectTaskData.m_dragonId.Count;i++)
        {
            if (AttributeData.GetIns.myDragons.ContainsKey(m_selectTaskData.m_dragonId[i].ToString()))
            {
                DragonDataClass tempClass = AttributeData.GetIns.myDragons[m_selectTaskData.m_dragonId[i].ToString()];
                tempdic.Add(tempClass.id, tempClass);
            }
        }
        // Clears the element bonus before SetDragonProperty can set it again from the dragons
        // found here.
        m_tempMatchSuccess = 0f;
        foreach (DragonDataClass dragon in tempdic.Values)
        {
            SetDragonProperty(dragon.dragon_element);
            // Per-dragon score: base success minus m_fixSuccess for each level the dragon is below
            // the required level, with m_minSuccess as the floor. For example, with base 0.8, fix
            // 0.05, minimum 0.3 and required level 10, a level-6 dragon scores 0.6 and a level-10
            // dragon scores 0.8.
            float tempSuccessVal = m_basicSuccess;
            float needDragonLV = float.Parse(m_selectTaskData.m_TaskNeedLevel);
            if (needDragonLV > dragon.nowLevel)
            {
                tempSuccessVal = tempSuccessVal - (needDragonLV - dragon.nowLevel) * m_fixSuccess;
            }
            if (tempSuccessVal < m_minSuccess)
            {
                tempSuccessVal = m_minSuccess;
            }
            temp_successVal += tempSuccessVal;
        }
        // Continuing the example, the scores add up to 1.4. One matched element with a bonus of
        // 0.1 gives 1.5, and dividing by 2 needed dragons gives 0.75, shown as 75.
        temp_successVal += (RecommendProperty.Count * m_tempMatchSuccess);
        temp_successVal /= m_selectTaskData.m_needDragonNum;
        m_successTextStates.text = string.Format(TextClientInfo.GetIns.GetText("600007"), ((int)(temp_successVal * 100)).ToString());
        // Clears the matches so the next success calculation on this item starts empty.
        RecommendProperty.Clear();//抠掉原有的推荐属性
        // Starts the timer entry before the coroutine, because CountTaskTimes reads GameTimer's
        // time by this same key on its first step.
        GameTimer.GetIns.TimerStart("RefreshTaskItem" + m_selectTaskData.m_TaskId, (int)m_selectTaskData.m_times, 5, null);
        StartCoroutine(CountTaskTimes());
    }

    /// <summary>
    /// 设置成功状态
    /// </summary>
    /// <param name="item"></param>
    public void SetSuccessTask(DragonMissionInfoData item)
    {
        m_taskInfo.SetActive(true);
        m_StartTaskBar.SetActive(false);
        m_taskTotalTime.gameObject.SetActive(false);
        m_successTextStates.text = TextClientInfo.GetIns.GetText("600001");
        m_BtnTaskOver.gameObject.SetActive(false);
        m_BtnGetReward.gameObject.SetActive(true);
        m_BtnSprite.spriteName = "roiwwo (4)";
        for (int i = 0; i < m_selectTaskData.m_dragonId.Count; i++)
        {
            m_DragonAddSprite[i].gameObject.SetActive(false);
        }
        UIEventListener.Get(m_BtnGetReward.gameObject).onClick = ClickGetReward;
    }
    /// <summary>
    /// 设置成功状态已领取
    /// </summary>
    /// <param name="item"></param>
    public void SetSuccessTaskGetReward(DragonMissionInfoData item)
    {
        m_taskInfo.SetActive(true);
        m_StartTaskBar.SetActive(false);
        m_taskTotalTime.gameObject.SetActive(false);
        m_successTextStates.text = TextClientInfo.GetIns.GetText("600001");
        m_BtnTaskOver.gameObject.SetActive(false);
        m_BtnGetReward.gameObject.SetActive(false);
        m_BtnSprite.spriteName = "roiwwo (4)";
        // Claimed view: reuses m_FailSprite as the result stamp with the "success" sprite; the
        // reward button is hidden even though its click handler is wired.
        m_FailSprite.gameObject.SetActive(true);
        m_FailSprite.spriteName = "success";
        for (int i = 0; i < m_selectTaskData.m_dragonId.Count; i++)
        {
            m_DragonAddSprite[i].gameObject.SetActive(false);
        }
        UIEventListener.Get(m_BtnGetReward.gameObject).onClick = ClickGetReward;
    }
    /// <summary>
    /// 设置失败状态
    /// </summary>
    /// <param name="item"></param>
    public void SetFailTask(DragonMissionInfoData item)
    {
        m_taskInfo.gameObject.SetActive(true);
        m_StartTaskBar.gameObject.SetActive(false);
        m_taskTotalTime.gameObject.SetActive(false);
        m_successTextStates.text =TextClientInfo.GetIns.GetText("600002");
        m_BtnTaskOver.gameObject.SetActive(false);
        m_BtnGetReward.gameObject.SetActive(false);
        m_FailSprite.gameObject.SetActive(true);
        for (int i = 0; i < m_selectTaskData.m_dragonId.Count; i++)
        {
            m_DragonAddSprite[i].gameObject.SetActive(false);
        }
        m_FailSprite.spriteName = "fail1";
    }
    /// <summary>
    /// 显示任务需要的龙的星星数量
    /// </summary>
    /// <param name="num"></param>
    public void ShowStarUI(int num)
    {
        // Marks star num as filled; num is a zero-based index into m_sartShow.
        m_sartShow[num].spriteName = "roiwwo (24)";
    }
    /// <summary>
    /// 显示龙的头像
    /// </summary>
    /// <param name="num"></param>
    public void ShowDargonObj(int num)
    {
        m_DragonObj[num].SetActive(true);
    }
    /// <summary>
    /// 点击开始任务
    /// </summary>
    public void ClickStartTask(UnityEngine.GameObject obj)
    {
        // Another task item owns the shared selection, so this click resets this item and the
        // shared state, shows warning 600014 and starts nothing.
        if(AttributeData.GetIns.m_SelectTaskItem != null)
        {
            if (AttributeData.GetIns.m_SelectTaskItem.m_TaskId != int.Parse(m_selectTaskData.m_TaskId))
            {
                CleanNextSelectDragon();
                SelectDragonItemDic.Clear();
                AttributeData.GetIns.m_SelectTaskItem = null;
                AttributeData.GetIns.SelectDragonDic.Clear();
                CPermanentUI.getPerInstance.newWarningTimeLayer(TextClientInfo.GetIns.GetText("600014"));
                return;
            }

        }
        // Starts only when exactly the needed number of dragons is picked. Their ids go into the
        // task data that is sent, and they are copied into SelectSelfDragonItemDic so they can be
        // flagged and released later.
        if (m_needDragonNum == SelectDragonItemDic.Count)
        {
            foreach (DragonDataClass tempClass in SelectDragonItemDic.Values)
            {
                m_selectTaskData.m_dragonId.Add(int.Parse(tempClass.id));
                if (!SelectSelfDragonItemDic.ContainsKey(tempClass.id))
                {
                    SelectSelfDragonItemDic.Add(tempClass.id, tempClass);
                }
                else
                {
                    SelectSelfDragonItemDic[tempClass.id] = tempClass;
                }
            }
            // Registers this item as the selected one before sending the request to start the
            // mission.
            AttributeData.GetIns.m_SelectTaskItem = this;
            AttributeData.GetIns.SelectDragonDic.Clear();
            GameLogic.StartDragonMission_ResquestData(m_selectTaskData);
        }
        else
        {
            // Wrong dragon count: drops every pick, releases the shared selection and shows
            // warning 600014.
            SelectDragonItemDic.Clear();
            SelectSelfDragonItemDic.Clear();
            AttributeData.GetIns.m_SelectTaskItem = null;
            AttributeData.GetIns.SelectDragonDic.Clear();
            CPermanentUI.getPerInstance.newWarningTimeLayer(TextClientInfo.GetIns.GetText("600014"));
        }
    }
    /// <summary>
    /// 点击提前完成任务
    /// </summary>
    public void ClickCompleteTask(UnityEngine.GameObject obj)
    {
        // Clears another item's half-finished selection before the early-finish dialog opens.
        CleanNextSelectDragon();
        SelectDragonItemDic.Clear();

        List<costClass> itemCost = new List<costClass>();
        // Builds a cost of coin id 2, taking the amount from the cost label, so the label must
        // hold an integer string, which CountTaskTimes and TimeAddStart keep up to date.
        costClass currCost = new costClass();
        currCost.id = 2;
        currCost.type = ItemType.Coin;
        currCost.count = int.Parse(m_TaskOverMoney.text);
        itemCost.Add(currCost);

        ItemClassBase errormsg = null;
        // When the player has enough coins, this item is stored as m_CompleteSelectTaskItem and a
        // confirm dialog opens that calls SendClickCompleteTask on confirm or
        // ClickCompleteTaskCanel on cancel.
        if (GameLogic.Client.CheckCostEnough(itemCost, out errormsg))
        {
            AttributeData.GetIns.m_CompleteSelectTaskItem = this;
            CPermanentUI.getPerInstance.newWarningLayer(string.Format(TextClientInfo.GetIns.GetText("600015"), m_TaskOverMoney.text), WarningLayerID.DetermineReset, SendClickCompleteTask, ClickCompleteTaskCanel);
            return;
        }
        else
        {
            // Not enough coins: the dialog names the missing item, and its button opens the page
            // at errormsg.Link.
            CPermanentUI.getPerInstance.newWarningLayer(errormsg.Name + "不足", WarningLayerID.Determine, () => { CPermanentUI.getPerInstance.upLayerUp(errormsg.Link); }); 
        }
    }
    /// <summary>
    /// 点击取消则初始化加速选择的任务
    /// </summary>
    public static void ClickCompleteTaskCanel()
    {
        // Static so it can be passed to the dialog as a callback; it clears m_SelectTaskItem only.
        AttributeData.GetIns.m_SelectTaskItem = null;
    }
    /// <summary>
    /// 发送提前完成任务协议
    /// </summary>
    public static void SendClickCompleteTask()
    {
        // Static dialog callback; the request takes no arguments.
        GameLogic.CompleteDragonMission_ResquestData();
    }

    /// <summary>
    /// 点击提前获得任务奖励
    /// </summary>
    public void ClickGetReward(UnityEngine.GameObject obj)
    {
        CleanNextSelectDragon();
        SelectDragonItemDic.Clear();
        // Asks for this single task's reward, by m_TaskId. m_GetOneReward is set to 1 and this
        // item is recorded as the selected one, and SetGetReWardStatus later resets both.
        List<int> taskId = new List<int>();
        taskId.Add(m_TaskId);
        AttributeData.GetIns.m_GetOneReward = 1;
        AttributeData.GetIns.m_SelectTaskItem = this;
        GameLogic.DragonMissionReward_ResquestData(taskId);
    }
    /// <summary>
    /// 任务开始后设置出战中的状态并开始计时
    /// </summary>
    public void TimeAddStart()
    {
        // Called once the mission has started; flags each dragon copied at start as out on an
        // adventure.
        foreach (DragonDataClass tempClass in SelectSelfDragonItemDic.Values)
        {
            if(AttributeData.GetIns.myDragons.ContainsKey(tempClass.id))
            {
                AttributeData.GetIns.myDragons[tempClass.id].adventure_status = true;
            }
        }

        // Turns off the colliders of the three dragon slots so they stop taking clicks while the
        // task runs.
        for (int i = 0; i < 3; i++)
        {
            m_DragonObj[i].GetComponent<BoxCollider>().enabled = false;
        }
        m_TaskBar.value = 0;
        m_moneyObj.SetActive(true);
        m_BtnTaskOver.gameObject.SetActive(true);
        m_taskInfo.SetActive(false);
        m_StartTaskBar.SetActive(true);
        m_TaskBarTxt.gameObject.SetActive(false);
        // Stores the full duration as the remaining time, both locally and in the global mission
        // list, so a reload through SetRunningTask shows the same countdown.
        m_selectTaskData.m_times = m_selectTaskData.m_ClientTableTimes;
        AttributeData.GetIns.DragonMissionInfoList[int.Parse(m_selectTaskData.m_TaskId)].m_times = m_selectTaskData.m_ClientTableTimes;
        m_BarTimeTxt.text = TextClientInfo.GetIns.GetText("600011") + GetTimeConver((int)(m_selectTaskData.m_ClientTableTimes));
        m_needTotalMoney = (int)m_selectTaskData.m_ClientTableTimes / m_refreshTaskItemMoney;
        m_TaskOverMoney.text = m_needTotalMoney.ToString();
        if (m_selectTaskData.m_times != 0 && m_selectTaskData.m_times < m_selectTaskData.m_ClientTableTimes)
        {
            m_TaskBar.value = 1 - (m_selectTaskData.m_times / m_selectTaskData.m_ClientTableTimes);
            m_TaskBarTxt.gameObject.SetActive(true);
        }
        m_BtnGetReward.gameObject.SetActive(false);
        UIEventListener.Get(m_BtnTaskOver.gameObject).onClick = ClickCompleteTask;

        // Releases the shared selection, since the picks now belong to the running task.
        SelectDragonItemDic.Clear();
        AttributeData.GetIns.m_SelectTaskItem = null;
        AttributeData.GetIns.SelectDragonDic.Clear();
        // Starts the countdown for the full duration before CountTaskTimes begins reading it.
        GameTimer.GetIns.TimerStart("RefreshTaskItem" + m_selectTaskData.m_TaskId, (int)m_selectTaskData.m_ClientTableTimes, 1, RefreshTaskBar);
        StartCoroutine(CountTaskTimes());
    }
    public void RefreshTaskBar()
    {
    }

    /// <summary>
    /// 时间转换  小于60min用min表示 大于60min用h和min表示
    /// </summary>
    /// <param name="time">单位为s</param>
    public string GetTimeConver(int time)
    {
        // Formats whole seconds as hours plus minutes using localized unit texts 110139 and
        // 110140. For example, 3725 gives 1 hour 2 minutes, 3600 gives only 1 hour, and 0 gives an
        // empty string.
        string str = string.Empty;
        int hour = time / 3600;
        int min = (time - hour * 3600) / 60;
        if (hour == 0)
        {
            str = string.Empty;

        }
        else
        {
            str = hour + TextClientInfo.GetIns.GetText("110139");
        }
        // Leftover seconds are rounded up only when there are no whole minutes. For example, 30
        // seconds shows 1 minute, 3625 shows 1 hour 1 minute, and 125 shows 2 minutes with 5
        // seconds dropped.
        if (min > 0)
        {
            str += min + TextClientInfo.GetIns.GetText("110140");
        }
        else if ((time - hour * 3600) % 60f > 0)
        {
            str += (min + 1) + TextClientInfo.GetIns.GetText("110140");
        }
        return str;
    }

    /// <summary>
    /// Coroutine that runs once a second for as long as the timer entry for this task is above
    /// zero, then finalizes the task when the entry reaches exactly zero.
    /// </summary>
    IEnumerator CountTaskTimes()
    {
        while (GameTimer.GetIns.time["RefreshTaskItem" + m_selectTaskData.m_TaskId] > 0)
        {
            // Copies the remaining seconds into the global mission list each tick so other code
            // and later rebuilds see the current value.
            int totalsecond = (int)GameTimer.GetIns.time["RefreshTaskItem" + m_selectTaskData.m_TaskId];
            m_needTotalMoney = (int)m_selectTaskData.m_ClientTableTimes / m_refreshTaskItemMoney;
            m_TaskOverMoney.text = m_needTotalMoney.ToString();
            if (totalsecond != 0)
            {
               int m_ID = int.Parse(m_selectTaskData.m_TaskId);
               if (AttributeData.GetIns.DragonMissionInfoList.ContainsKey(m_ID))
               {
                   AttributeData.GetIns.DragonMissionInfoList[m_ID].m_times = totalsecond;
               }
                m_BarTimeTxt.text = TextClientInfo.GetIns.GetText("600011") + GetTimeConver(totalsecond);
                // The bar shows the part of the duration that has passed, being 1 minus the
                // remaining over the total, and its text is that share as a whole percent.
                m_TaskBar.value = 1 - ((totalsecond) / m_selectTaskData.m_ClientTableTimes);
                m_TaskBarTxt.text = string.Format(TextClientInfo.GetIns.GetText("600008"), (int)(m_TaskBar.value * 100));
                m_TaskBarTxt.gameObject.SetActive(true);
            }
            yield return new WaitForSeconds(1);
        }
        // Only an entry of exactly zero finalizes the task, and every assigned dragon the player
        // still owns is released first.
        if (GameTimer.GetIns.time["RefreshTaskItem" + m_selectTaskData.m_TaskId] == 0)
        {
            for (int i = 0; i < m_selectTaskData.m_dragonId.Count; i++)
            {
                if (AttributeData.GetIns.myDragons.ContainsKey(m_selectTaskData.m_dragonId[i].ToString()))
                {
                    AttributeData.GetIns.myDragons[m_selectTaskData.m_dragonId[i].ToString()].adventure_status = false;
                }
            }
            // State 3 leads to the fail view here. Any other state leads to the success view, and
            // the state is set to 1.
            if (m_selectTaskData.m_TaskStateus == 3)
            {
                m_taskInfo.gameObject.SetActive(true);
                m_StartTaskBar.gameObject.SetActive(false);
                m_taskTotalTime.gameObject.SetActive(false);
                m_successTextStates.text = TextClientInfo.GetIns.GetText("600002");
                m_BtnTaskOver.gameObject.SetActive(false);
                m_BtnGetReward.gameObject.SetActive(false);
                for (int i = 0; i < m_selectTaskData.m_dragonId.Count; i++)
                {
                    m_DragonAddSprite[i].gameObject.SetActive(false);
                }
                m_FailSprite.spriteName = "fail1";
                m_FailSprite.gameObject.SetActive(true);
            }
            else
            {
                SetCompleteStatusSuccess();
                m_selectTaskData.m_TaskStateus = 1;
            }
            // Clears the remaining time locally and globally, and tells the panel, if it exists,
            // to update its refresh cost.
            m_selectTaskData.m_times = 0;
            AttributeData.GetIns.DragonMissionInfoList[int.Parse(m_selectTaskData.m_TaskId)].m_times = 0;
            if (UI_Task_Panel.Instanse != null)
            {
                UI_Task_Panel.Instanse.SetRefreshMoney();
            }
            m_moneyObj.SetActive(false);
        }
    }
    /// <summary>
    /// 设置推荐属性
    /// </summary>
    /// <param name="num"></param>
    /// <param name="type"></param>
    public void SetDragonPro(int num, string type)
    {
        // Checks bounds against this component's m_RecommendProperty array, not the task data's
        // array. The icon shows the plain element number with its animation stopped.
        if (m_RecommendProperty.Length > num)
        {
            m_DragonPro[num].gameObject.SetActive(true);
            m_DragonPro[num].GetComponent<Animator>().enabled = false;
            m_DragonPro[num].spriteName = type.ToString();
        }
        // Every call also releases the shared selection.
        AttributeData.GetIns.m_SelectTaskItem = null;
        AttributeData.GetIns.SelectDragonDic.Clear();
    }
    /// <summary>
    /// 设置任务奖励已领取的状态
    /// </summary>
    public void SetGetReWardStatus()
    {
        m_Btn_Effect_Bg.gameObject.SetActive(false);
        // Claimed: clears the single-reward flag, hides both buttons, stamps "success", sets
        // global state 2, releases the dragons and locks the three slots.
        AttributeData.GetIns.m_GetOneReward = 0;
        m_BtnGetReward.isEnabled = false;
        m_BtnGetReward.gameObject.SetActive(false);
        m_BtnTaskOver.gameObject.SetActive(false);
        m_FailSprite.spriteName = "success";
        m_FailSprite.gameObject.SetActive(true);
        AttributeData.GetIns.m_SelectTaskItem = null;
        AttributeData.GetIns.SelectDragonDic.Clear();
        AttributeData.GetIns.DragonMissionInfoList[int.Parse(m_selectTaskData.m_TaskId)].m_TaskStateus = 2;
        AttributeData.GetIns.DragonMissionInfoList[int.Parse(m_selectTaskData.m_TaskId)].m_times = 0;
        for (int i = 0; i < m_selectTaskData.m_dragonId.Count; i++)
        {
            if (AttributeData.GetIns.myDragons.ContainsKey(m_selectTaskData.m_dragonId[i].ToString()))
            {
                AttributeData.GetIns.myDragons[m_selectTaskData.m_dragonId[i].ToString()].adventure_status = false;
            }
        }
        for (int i = 0; i < 3; i++)
        {
            m_DragonObj[i].GetComponent<BoxCollider>().enabled = false;
        }
    }

    /// <summary>
    /// 设置完成状态为成功
    /// </summary>
    public void SetCompleteStatusSuccess()
    {
        // The success view flags as free both the dragons copied at start and the ids stored in
        // the task data, so each path, whether started now or rebuilt after a reload, is covered.
        m_SuccessSpriteObj.SetActive(true);
        foreach (DragonDataClass tempClass in SelectSelfDragonItemDic.Values)
        {
            if (AttributeData.GetIns.myDragons.ContainsKey(tempClass.id))
            {
                AttributeData.GetIns.myDragons[tempClass.id].adventure_status = false;
            }
        }
        for (int i = 0; i < m_selectTaskData.m_dragonId.Count; i++)
        {
            if (AttributeData.GetIns.myDragons.ContainsKey(m_selectTaskData.m_dragonId[i].ToString()))
            {
                AttributeData.GetIns.myDragons[m_selectTaskData.m_dragonId[i].ToString()].adventure_status = false;
            }
        }
      
        
        for (int i = 0; i < 3; i++)
        {
            m_DragonObj[i].GetComponent<BoxCollider>().enabled = false;
        }
        m_successTextStates.text = TextClientInfo.GetIns.GetText("600001");
        m_taskInfo.gameObject.SetActive(true);
        m_StartTaskBar.gameObject.SetActive(false);
        // Disables the early-finish button's collider rather than hiding the button.
        m_BtnTaskOver.GetComponent<BoxCollider>().enabled = false;
        m_BtnGetReward.gameObject.SetActive(false);
        m_moneyObj.SetActive(false);
        m_BtnText.color = new Color(103.0f / 255.0f, 51.0f / 255.0f, 11.0f / 255.0f);
        m_BtnText.effectColor = new Color(249.0f / 255.0f, 169.0f / 255.0f, 36.0f / 255.0f);
        m_BtnText.text = TextClientInfo.GetIns.GetText("600004");
        UIEventListener.Get(m_BtnGetReward.gameObject).onClick=ClickGetReward;
        // Restarts this task's timer with zero seconds and writes state 1 and zero remaining time
        // to the global list.
        GameTimer.GetIns.TimerStart("RefreshTaskItem" + m_selectTaskData.m_TaskId, 0, 1, RefreshTaskBar);
        AttributeData.GetIns.DragonMissionInfoList[int.Parse(m_selectTaskData.m_TaskId)].m_times = 0;
        AttributeData.GetIns.DragonMissionInfoList[int.Parse(m_selectTaskData.m_TaskId)].m_TaskStateus = 1;
        if (UI_Task_Panel.Instanse != null)
        {
            UI_Task_Panel.Instanse.SetRefreshMoney();
        }
        AttributeData.GetIns.m_SelectTaskItem = null;
        AttributeData.GetIns.SelectDragonDic.Clear();
    }
    /// <summary>
    /// 开始成功闪动状态
    /// </summary>
    public void SetSuccessAnimator()
    {
        m_Success_Effect_Bg.gameObject.SetActive(true);
    }
    public void SetSuccessEffectHide()
    {
        m_Success_Effect_Bg.gameObject.SetActive(false);
    }
    /// <summary>
    /// 设置任务移除完成状态时BUTTIN状态的设置直接给状态1
    /// </summary>
    public void SetRewardBg()
    {
        // Turns the action button into the green claim-reward style with text 600003.
        m_BtnTaskOver.gameObject.SetActive(false);
        m_BtnGetReward.gameObject.SetActive(true);
        m_BtnSprite.spriteName = "roiwwo (4)";
        m_BtnGetReward.normalSprite = "roiwwo (4)";
        m_BtnText.text = TextClientInfo.GetIns.GetText("600003");
        m_BtnText.color = new Color(26.0f / 255.0f, 65.0f / 255.0f, 32.0f / 255.0f);
        m_BtnText.effectColor = new Color(192.0f / 255.0f, 231.0f / 255.0f, 68.0f / 255.0f);
    }
    /// <summary>
    /// 设置任务完成状态
    /// </summary>
    public void SetCompleteBtnEffect()
    {
        m_Btn_Effect_Bg.gameObject.SetActive(true);
        // Re-enables clicks on the reward button and shows its glow.
        m_BtnGetReward.GetComponent<BoxCollider>().enabled = true;
    }
    /// <summary>
    /// 设置任务完成状态
    /// </summary>
    public void SetCompleteStatusFail()
    {
        // Fail view; only the dragons copied at start are released here.
        foreach (DragonDataClass tempClass in SelectSelfDragonItemDic.Values)
        {
            if (AttributeData.GetIns.myDragons.ContainsKey(tempClass.id))
            {
                AttributeData.GetIns.myDragons[tempClass.id].adventure_status = false;
            }
        }
        m_taskInfo.gameObject.SetActive(true);
        m_StartTaskBar.gameObject.SetActive(false);
        m_taskTotalTime.gameObject.SetActive(false);
        m_successTextStates.text =TextClientInfo.GetIns.GetText("600002");
        m_BtnTaskOver.gameObject.SetActive(false);
        m_BtnGetReward.gameObject.SetActive(false);
        m_FailSprite.gameObject.SetActive(true);
        m_FailSprite.spriteName = "fail1";
        m_moneyObj.SetActive(false);
    }
    /// <summary>
    /// 得到要显示的文本内容
    /// </summary>
    /// <param name="str"></param>
    /// <param name="times"></param>
    /// <returns></returns>
    public string ConverStringTime(string str, int times)
    {
        // Returns localized text 300021 with times filled into its placeholder.
        return string.Format(TextClientInfo.GetIns.GetText("300021"), times);
    }
    /// <summary>
    /// 选择要出战的龙的界面
    /// </summary>
    public void ShowSelectDragonPanel()
    {
        // Tells the selection panel how many dragons to allow, and removes another item's
        // leftovers before this item takes the shared selection.
        AttributeData.GetIns.m_selectDragonNum = m_needDragonNum;
        CleanNextSelectDragon();

        if (AttributeData.GetIns.SelectDragonDic.Count <= 0)
        {
            AttributeData.GetIns.m_SelectTaskItem = null;
        }
        AttributeData.GetIns.m_SelectTaskItem = this;
        // Reloads the shared selection from this item's current picks so the panel opens with them
        // already chosen.
        AttributeData.GetIns.SelectDragonDic.Clear();
        foreach (DragonDataClass tempClass in SelectDragonItemDic.Values)
        {
            AttributeData.GetIns.SelectDragonDic.Add(tempClass.id, tempClass);
        }
        CPermanentUI.getPerInstance.newDynamicLayer("Panel_SelectDragon");
    }
    /// <summary>
    /// 替换头像
    /// </summary>
    public void SetDragonIcon()
    {
        // Resets all three slots to empty with add markers visible, and resets the matches and the
        // recommended icons, before recomputing from the shared selection.
        for (int i = 0; i < 3; i++)
        {
            m_dragonSprite[i].spriteName = "";
            m_DragonAddSprite[i].gameObject.SetActive(true);
        }
        successVal = 0f;
        int needDragonNum = AttributeData.GetIns.SelectDragonDic.Count;
        SelectSelfDragonItemDic.Clear();
        SelectDragonItemDic.Clear();

        m_tempMatchSuccess = 0f;
        RecommendProperty.Clear();
        
        for (int i = 0; i < m_selectTaskData.m_RecommendProperty.Length; i++)
        {
            m_DragonPro[i].spriteName = m_selectTaskData.m_RecommendProperty[i].ToString();
            m_DragonPro[i].GetComponent<Animator>().enabled = false;
            m_DragonPro[i].GetComponent<Animator>().Rebind();
        }

        foreach (DragonDataClass tempClass in AttributeData.GetIns.SelectDragonDic.Values)
        {
            for (int i = 0; i < m_selectTaskData.m_RecommendProperty.Length; i++)
            {
                if (m_DragonPro[i].isActiveAndEnabled)
                {
                    // Compares the slot's plain sprite name with the first character of the
                    // dragon's element number, and records the match and the element bonus when
                    // the two are equal.
                    string dragon_ele=tempClass.dragon_element.ToString().Substring(0,1);
                    if (m_DragonPro[i].spriteName == dragon_ele)
                    {
                        if (!RecommendProperty.ContainsKey(tempClass.dragon_element))
                        {
                            RecommendProperty.Add(tempClass.dragon_element, i);
                        }
                        m_tempMatchSuccess = m_element_matchSuccess;
                    }
                }
            }
            float tempSuccessVal = m_basicSuccess;
            float needDragonLV = float.Parse(m_selectTaskData.m_TaskNeedLevel);
            if (needDragonLV > tempClass.nowLevel)
            {
                tempSuccessVal = tempSuccessVal - (needDragonLV - tempClass.nowLevel) * m_fixSuccess;
            }
            if (tempSuccessVal < m_minSuccess)
            {
                tempSuccessVal = m_minSuccess;
            }
            successVal += tempSuccessVal;
            // Fills slots from the highest index down. For example, with two dragons picked, the
            // first goes to slot 1 and the second to slot 0.
            needDragonNum = needDragonNum - 1;
            m_dragonSprite[needDragonNum].spriteName = tempClass.headId;
            m_DragonAddSprite[needDragonNum].gameObject.SetActive(false);
            SelectDragonItemDic.Add(tempClass.id, tempClass);
            
        }
        // Same formula as in SetRunningTask: the sum of the per-dragon scores plus the element
        // bonuses, divided by the task's needed dragon count.
        successVal += (RecommendProperty.Count * m_tempMatchSuccess);
        successVal /= m_selectTaskData.m_needDragonNum;
        // Delays the highlight animation by 0.4 seconds. SetShowPropery reads SelectDragonDic and
        // then clears it, so the selection must still be there when it runs.
        Invoke("SetShowPropery", 0.4f);
        // A positive result is animated from the last shown percent. Zero or less hides the text.
        if (successVal > 0f)
        {
            m_successTextStates.gameObject.SetActive(true);
            SetSuccelVal((int)(successVal * 100));
        }
        else
        {
            m_successTextStates.gameObject.SetActive(false);
        }

    }
    public void SetShowPropery()
    {
        // Replays SetDragonProperty for each picked dragon. The slots were already matched without
        // their sprites being renamed, so each matched slot now lights up.
        foreach (DragonDataClass tempClass in AttributeData.GetIns.SelectDragonDic.Values)
        {

            SetDragonProperty(tempClass.dragon_element);
        }

        AttributeData.GetIns.SelectDragonDic.Clear();
    }
    /// <summary>
    /// 清除非下一个任务上的龙的头像数据
    /// </summary>
    public void CleanNextSelectDragon()
    {
        // Acts only when another task is selected, then clears that item's icons, success text and
        // recommended sprites along with the shared picks.
        if (AttributeData.GetIns.m_SelectTaskItem != null)
        {
            if (AttributeData.GetIns.m_SelectTaskItem.m_TaskId != int.Parse(m_selectTaskData.m_TaskId))
            {
                // Compares this item's m_TaskId field rather than the parsed task-data id, and
                // wipes the other item's three slots only when the two differ.
                if (m_TaskId != AttributeData.GetIns.m_SelectTaskItem.m_TaskId)
                {
                    m_preSuccessVal = 0;
                    for (int i = 0; i < 3; i++)
                    {
                        AttributeData.GetIns.m_SelectTaskItem.m_dragonSprite[i].spriteName = string.Empty;
                        AttributeData.GetIns.m_SelectTaskItem.m_DragonAddSprite[i].gameObject.SetActive(true);
                        AttributeData.GetIns.m_SelectTaskItem.m_successTextStates.text = string.Empty;
                    }
                }
                for (int j = 0; j < AttributeData.GetIns.m_SelectTaskItem.m_RecommendProperty.Length; j++)
                {
                    AttributeData.GetIns.m_SelectTaskItem.m_DragonPro[j].spriteName = AttributeData.GetIns.m_SelectTaskItem.m_RecommendProperty[j].ToString();
                    AttributeData.GetIns.m_SelectTaskItem.m_DragonPro[j].GetComponent<Animator>().enabled = false;
                }
                SelectSelfDragonItemDic.Clear();
                AttributeData.GetIns.m_SelectTaskItem.SelectDragonItemDic.Clear();
                AttributeData.GetIns.SelectDragonDic.Clear();
                m_preSuccessVal = 0;
                TempSuccessVal = 0;
                SuccessCount = 0;
            }
        }
    }
    /// <summary>
    /// Turns a new percent into an animation delta from m_preSuccessVal. For example, with 40 shown
    /// and a new value of 75, it counts up by 35, and with a new value of 30 it counts down by 10.
    /// An equal value is written at once.
    /// </summary>
    public void SetSuccelVal(int val)
    {
        TempSuccessVal = 0;
        SuccessCount = 0;
        if (val > m_preSuccessVal)
        {
            val -= m_preSuccessVal;
            successVal = val;
            TempSuccessVal = val;
            m_AddOrMinus = true;
            isStart = true;
        }
        else if (val < m_preSuccessVal)
        {
            val = m_preSuccessVal - val;
            successVal = val;
            TempSuccessVal = val;
            m_AddOrMinus = false;
            isStart = true;
        }
        else
        {
            m_successTextStates.text = string.Format(TextClientInfo.GetIns.GetText("600007"), val);
            successVal = 0f;
        }

    }
    void Update()
    {
        // Each frame moves the shown value by one step from SetAddOrMinusVal, and at the end snaps
        // to the exact target and stores it as the new m_preSuccessVal.
        if (isStart)
        {
            if (m_AddOrMinus)
            {
                int tempSuc = 0;
                if (successVal > 0)
                {
                    // The step is worked out from the points still left. For example, from 0 to
                    // 75, the first frame shows 5 and leaves 70, the next adds 4, and below 20
                    // points left it moves 1 per frame until it ends at 75.
                    SuccessCount += SetAddOrMinusVal((int)successVal);
                    if (SuccessCount <= TempSuccessVal)
                    {
                        if (m_preSuccessVal != 0)
                        {
                            tempSuc = m_preSuccessVal + SuccessCount;
                            m_successTextStates.text = string.Format(TextClientInfo.GetIns.GetText("600007"), tempSuc);
                        }
                        else
                        {
                            m_successTextStates.text = string.Format(TextClientInfo.GetIns.GetText("600007"), SuccessCount);
                        }
                    }
                }
                successVal -= SetAddOrMinusVal((int)successVal);

                if (successVal <= 0)
                {
                    // Turning the text effect off and on again restarts its animation on the final
                    // value.
                    m_TextEffect.SetActive(false);
                    tempSuc = (int)TempSuccessVal + m_preSuccessVal;
                    m_successTextStates.text = string.Format(TextClientInfo.GetIns.GetText("600007"), tempSuc);
                    m_preSuccessVal = tempSuc;
                    TempSuccessVal = 0;
                    SuccessCount = 0;
                    successVal = 0;
                    isStart = false;
                    m_TextEffect.SetActive(true);
                }
            }
            else
            {
                int tempVal = 0;
                if (successVal > 0)
                {
                    SuccessCount += SetAddOrMinusVal((int)successVal);
                    if (SuccessCount <= TempSuccessVal)
                    {
                        if (m_preSuccessVal != 0)
                        {
                            // When counting down, intermediate values are shown only when the
                            // baseline is not zero, and the final value is baseline minus delta.
                            tempVal = m_preSuccessVal - SuccessCount;
                            m_successTextStates.text = string.Format(TextClientInfo.GetIns.GetText("600007"), tempVal);
                        }
                    }
                }
                successVal -= SetAddOrMinusVal((int)successVal);

                if (successVal <= 0)
                {
                    m_TextEffect.SetActive(false);
                    tempVal = m_preSuccessVal - (int)TempSuccessVal;
                    m_successTextStates.text = string.Format(TextClientInfo.GetIns.GetText("600007"), tempVal);
                    m_preSuccessVal = tempVal;
                    TempSuccessVal = 0;
                    SuccessCount = 0;
                    successVal = 0;
                    isStart = false;
                    m_TextEffect.SetActive(true);
                }
            }
        }
    }
    /// <summary>
    /// Step size for the animation: above 60 it is one fifteenth, from 20 to 60 it is one tenth,
    /// and below 20 it is 1. For example, 75 gives 5, 30 gives 3 and 5 gives 1, so the animation
    /// takes smaller steps as it nears the target.
    /// </summary>
    private int SetAddOrMinusVal(int val)
    {
        if (val > 60)
        {
            val = val / 15;
        }
        else if (val >= 20)
        {
            val = val / 10;
        }
        else
        {
            val = 1;
        }
        return val;
    }
}
