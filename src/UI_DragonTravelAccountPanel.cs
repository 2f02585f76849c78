/*
 * Result screen shown when dragon missions end. Start picks single mode when AttributeData's
 * m_GetOneReward is 1 (one selected task) and batch mode otherwise (every finished or failed task
 * that qualifies). It builds one account row per listed mission and collects ids in MissionIds.
 * confirmButton and CloseCurrPanel follow the same split: single mode returns to the task panel
 * and reports the reward result, while batch mode either sends the reward request for MissionIds
 * or marks those missions rewarded, frees their dragons and reopens Panel_Task.
 */
using UnityEngine;
using System.Collections.Generic;

public class UI_DragonTravelAccountPanel : MonoBehaviour
{
    public UIGrid travelGrids;
    public UI_DragonTravelAccountItem travelaccountItem;
    public GameObject m_LightRun;  // 任务完成特效


    /// <summary>
    /// This is the same dictionary object as AttributeData's DragonMissionInfoList, so state
    /// changes made through either name are shared.
    /// </summary>
    public Dictionary<int, DragonMissionInfoData> DragonTravelInfoDic = AttributeData.GetIns.DragonMissionInfoList;
    /// <summary>
    /// Missions to list on this screen, keyed like DragonTravelInfoDic.
    /// </summary>
    public Dictionary<int, DragonMissionInfoData> DragonTravelFininshDic = new Dictionary<int, DragonMissionInfoData>();

    /// <summary>
    /// Ids sent with the reward request and later moved to state 2; failed missions are never
    /// added.
    /// </summary>
    public List<int> MissionIds = new List<int>();

    public void Start()
    {
        if (AttributeData.GetIns.m_GetOneReward == 1)
        {
            InitSignleData();
        }
        else
        {
            InitData();
        }
    }

    public void InitSignleData()
    {
        // Marks the chosen task as finished and waiting for its reward before it is listed.
        AttributeData.GetIns.DragonMissionInfoList[AttributeData.GetIns.m_SelectTaskItem.m_TaskId].m_TaskStateus = 1;
        // Dictionary.Add throws on a repeated key, so this must run only once per panel instance.
        DragonTravelFininshDic.Add(AttributeData.GetIns.m_SelectTaskItem.m_TaskId, AttributeData.GetIns.DragonMissionInfoList[AttributeData.GetIns.m_SelectTaskItem.m_TaskId]);
        foreach (int newKey in DragonTravelFininshDic.Keys)
        {
            GameObject g = NGUITools.AddChild(travelGrids.gameObject, travelaccountItem.gameObject);
            UI_DragonTravelAccountItem item = g.GetComponent<UI_DragonTravelAccountItem>();
            m_LightRun.GetComponent<UIPlaySound>().enabled = true; // 解决没有听到特效播放的声音
            item.UpdateUI(DragonTravelFininshDic[newKey]);
            g.SetActive(true);
        }
        MissionIds.Add(AttributeData.GetIns.m_SelectTaskItem.m_TaskId);
    }

    public void InitData()
    {
        foreach (int newKey in DragonTravelInfoDic.Keys)
        {

            var tempType = DragonTravelInfoDic[newKey].m_TaskStateus;
            if (tempType == 1 || tempType == 3)
            {
                // Example: task 5 in state 1 with m_times 0 is listed and queued for claiming;
                // task 6 in state 1 with 30 left is skipped.
                if (tempType == 1 && DragonTravelInfoDic[newKey].m_times == 0)
                {
                    //这里是一个特殊的逻辑  如果结束了的话 会同时发协议  领取木有领取的奖励
                    DragonTravelFininshDic.Add(newKey, DragonTravelInfoDic[newKey]);
                    MissionIds.Add(int.Parse(DragonTravelInfoDic[newKey].m_TaskId));
                    AttributeData.GetIns.m_GerRewardMissionIdList.Add(int.Parse(DragonTravelInfoDic[newKey].m_TaskId));
                }

                if (tempType == 3 && DragonTravelInfoDic[newKey].m_showFail)//失败的任务 会直接显示 因为不需要领取奖励
                {
                    DragonTravelFininshDic.Add(newKey, DragonTravelInfoDic[newKey]);
                    AttributeData.GetIns.DragonMissionInfoList[newKey].m_TaskStateus = 3;
                    // Failed missions free their dragons here, because they never enter MissionIds
                    // and so CloseCurrPanel skips them.
                    SetDragonStatus(DragonTravelInfoDic[newKey]);
                }
            }
        }

        // Rows are built only when at least one mission qualified; the else branch clears every
        // layer before opening Panel_Task.
        if (DragonTravelFininshDic.Count > 0)
        {
            foreach (int newKey in DragonTravelFininshDic.Keys)
            {
                GameObject g = NGUITools.AddChild(travelGrids.gameObject, travelaccountItem.gameObject);
                UI_DragonTravelAccountItem item = g.GetComponent<UI_DragonTravelAccountItem>();
                m_LightRun.GetComponent<UIPlaySound>().enabled = true; // 解决没有听到特效播放的声音
                item.UpdateUI(DragonTravelFininshDic[newKey]);
                g.SetActive(true);
            }
        }
        else//直接跳到其他界面
        {
            CPermanentUI.getPerInstance.deletAllData();
            CPermanentUI.getPerInstance.newDynamicLayer("Panel_Task", false, null, null);
        }
    }

    public void confirmButton()
    {
        // Single mode goes back one layer and, if the new top layer holds a UI_Task_Panel, clears
        // the DragonTaskAward spoke state and reports success to it. Unlike CloseCurrPanel, this
        // branch leaves m_GetOneReward at 1.
        if (AttributeData.GetIns.m_GetOneReward == 1)
        {
            CPermanentUI.getPerInstance.backDeletLayer();
            GameObject pbj = CPermanentUI.getPerInstance.getObj_Layer();
            if (pbj)
            {
                UI_Task_Panel uipanel = pbj.GetComponent<UI_Task_Panel>();
                if (uipanel)
                {
                    AttributeData.GetIns.SetSpokesState(SpokesModule.DragonTaskAward, -1);
                    uipanel.DragonMissionRewardResult(true);
                }
            }
        }
        else
        {
            // Batch mode sends every id gathered in MissionIds in one request; nothing is closed
            // here.
            GameLogic.DragonMissionReward_ResquestData(MissionIds);
        }
    }


    public void CloseCurrPanel()
    {
        if (AttributeData.GetIns.m_GetOneReward == 1)
        {
            CPermanentUI.getPerInstance.backDeletLayer();
            // Resetting the flag makes the next account panel start in batch mode.
            AttributeData.GetIns.m_GetOneReward = 0;
            GameObject pbj = CPermanentUI.getPerInstance.getObj_Layer();
            if (pbj)
            {
                UI_Task_Panel uipanel = pbj.GetComponent<UI_Task_Panel>();
                if (uipanel)
                {
                    AttributeData.GetIns.SetSpokesState(SpokesModule.DragonTaskAward, -1);
                    uipanel.DragonMissionRewardResult(true);
                }
            }
        }
        else
        {
            // DragonMissionStatus is emptied before the listed missions are updated.
            AttributeData.GetIns.DragonMissionStatus.Clear();
            for (int i = 0; i < MissionIds.Count; i++)
            {
                int m_missionId = MissionIds[i];
                if (AttributeData.GetIns.DragonMissionInfoList.ContainsKey(m_missionId))
                {
                    // State 1 becomes 2 (reward taken) and other states keep their value, but
                    // every listed mission gets m_times 0 and its dragons freed.
                    if (AttributeData.GetIns.DragonMissionInfoList[m_missionId].m_TaskStateus == 1)
                    {
                        AttributeData.GetIns.DragonMissionInfoList[m_missionId].m_TaskStateus = 2;
                    }

                    AttributeData.GetIns.DragonMissionInfoList[m_missionId].m_times = 0;
                    SetDragonStatus(AttributeData.GetIns.DragonMissionInfoList[m_missionId]);
                }

            }
            AttributeData.GetIns.SetSpokesState(SpokesModule.DragonTaskAward, -1);
            // Clears all layers and opens Panel_Task, the same as the empty case in InitData.
            CPermanentUI.getPerInstance.deletAllData();
            CPermanentUI.getPerInstance.newDynamicLayer("Panel_Task", false, null, null);
        }
    }

    public void SetDragonStatus(DragonMissionInfoData data)
    {
        // Dragon ids are ints here but myDragons is keyed by string, hence ToString; ids missing
        // from myDragons are skipped. Clearing adventure_status lets UI_Select_dragon offer the
        // dragon again.
        for (int i = 0; i < data.m_dragonId.Count; i++)
        {
            if (AttributeData.GetIns.myDragons.ContainsKey(data.m_dragonId[i].ToString()))
            {
                AttributeData.GetIns.myDragons[data.m_dragonId[i].ToString()].adventure_status = false;
            }
        }
    }
}
