/*
 * Turns one row of the dragon mission table into a mission record, and also serves as a plain
 * serializable holder that other code fills in. The row is a comma-separated string matched by
 * position to GameData.DragonRiskTitleList, so the column order of both must agree.
 */
using System;
using System.Collections.Generic;

[Serializable]
public class DragonMissionInfoData
{
    public string m_TaskId;//任务id
    public string m_TaskName;//任务名称
    public string m_TaskTxt;//任务描述
    public string m_TaskStarLevel;//任务等级
    public string m_TaskNeedLevel;//任务需求战力
    public string[] m_RecommendProperty;//任务推荐属性
    public List<costClass> m_rewards;//任务奖励信息
    public int m_TaskStateus;//任务状态 0未完成，1完成待领奖,2已领奖,3失败待领奖
    public float m_times;//当前剩余时间
    public float m_ClientTableTimes;

    /// <summary>
    /// Ids of the dragons sent on this mission; the account panel frees each one by setting its
    /// adventure_status to false.
    /// </summary>
    public List<int> m_dragonId;
    public int m_RefreshCount;

    public bool m_IsGetReward; //是否领过奖 0: 不领奖， 1： 需要领奖
    public int m_needDragonNum;// 需要龙的数量
    public bool m_showFail;


    public DragonMissionInfoData()
    {
    }

    public DragonMissionInfoData(string taskId)
    {
        if (GameData.DragonRiskInfoList.ContainsKey(taskId))
        {
            Dictionary<string, string> singleInfo = new Dictionary<string, string>();
            // A row with fewer fields than there are titles throws IndexOutOfRangeException below,
            // and a repeated title makes Add throw.
            string[] allinfo = GameData.DragonRiskInfoList[taskId].Split(',');
            for (int i = 0; i < GameData.DragonRiskTitleList.Count; i++)
            {
                singleInfo.Add(GameData.DragonRiskTitleList[i], allinfo[i]);
            }
            m_TaskId = taskId;
            m_TaskName = singleInfo["task_name"];
            m_TaskTxt = singleInfo["task_info"];
            m_TaskStarLevel = singleInfo["task_score"];
            m_TaskNeedLevel = singleInfo["task_level"];
            m_RecommendProperty = singleInfo["target_type"].Split(';');
            m_rewards = costClass.GetList(singleInfo["task_award"]);
            m_ClientTableTimes = float.Parse(singleInfo["time"]);
            // Example: target_type "1;3;2" gives three recommended properties, so three dragons
            // are needed.
            m_needDragonNum = m_RecommendProperty.Length;

        }
        else
        {
            // An unknown id leaves every field at its default: null strings and list, zero
            // numbers.
            Debuger.LogError("There is no data you found with id :" + taskId);
        }

    }
}
