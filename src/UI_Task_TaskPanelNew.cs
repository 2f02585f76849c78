/*
 * Shows main and daily tasks in a scroll view, and switches the side tab between achievement and
 * side views. Awake builds a fixed pool of ten rows under hideTarget and subscribes to
 * GameLogic.Delegate events; OnDestroy unsubscribes. SetTaskToShow sorts the tasks and hands them
 * rows. When an award is taken, the row is hidden and, 0.1 s later, ResetTaskIndex re-sorts the
 * list, moves the remaining rows and fills gaps from the spares. CheckHaveTaskTake turns on each
 * tab's tip when something is ready to claim.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class UI_Task_TaskPanelNew : MonoBehaviour
{
    [SerializeField]
    Transform target;
    [SerializeField]
    Transform achieveTarget;
    [SerializeField]
    Transform taskTarget;
    [SerializeField]
    GameObject hideTarget;
    [SerializeField]
    GameObject prefabItem;
    [SerializeField]
    GameObject mainTip;
    [SerializeField]
    GameObject sidyTip;
    [SerializeField]
    GameObject dailyTip;
    [SerializeField]
    int rowHeight;
    [SerializeField]
    UIScrollView scrollview;
    [SerializeField]
    UIToggle mainTogg;
    [SerializeField]
    UIToggle sideTogg;
    [SerializeField]
    UIToggle dailyTogg;
    /// <summary>
    /// objList and scriptList run in parallel: the same index is the same pooled row.
    /// </summary>
    List<Transform> objList = new List<Transform>();
    List<UI_Task_TaskItemNew> scriptList = new List<UI_Task_TaskItemNew>();

    /// <summary>
    /// tempList holds spare rows parked under hideTarget, and dicTemp maps each shown task id to
    /// its row. SetTaskToShow rebuilds both.
    /// </summary>
    List<UI_Task_TaskItemNew> tempList = new List<UI_Task_TaskItemNew>();
    Dictionary<int, UI_Task_TaskItemNew> dicTemp = new Dictionary<int, UI_Task_TaskItemNew>();

    TaskType _taskType;
    /// <summary>
    /// Id of the task whose award was just taken; 0 means none is pending.
    /// </summary>
    int _taskAwardId;

    void Awake()
    {
        GameLogic.Delegate.Task_GetAward_Prepared += OnTakeAwardSuccess;
        GameLogic.Delegate.Task_Init_Prepared += OnTaskInitSuccess;
        GameLogic.Delegate.OnGetAchievementAwardSuccess += OnAchieveAwardSuccess;
        // The pool is fixed at ten rows, so at most ten tasks are shown.
        for (int i = 0; i < 10; i++)
        {
            GameObject temp = NGUITools.AddChild(hideTarget, prefabItem);
            scriptList.Add(temp.GetComponent<UI_Task_TaskItemNew>());
            objList.Add(temp.transform);
        }
    }

    //检测是否有可领取的任务奖励
    void CheckHaveTaskTake()
    {
        dailyTip.SetActive(false);
        mainTip.SetActive(false);
        sidyTip.SetActive(false);
        //检查每日任务
        for (int i = 0; i < GameData.me.taskDailyList.Count; i++)
        {
            TaskDailyDataClass t = GameData.me.taskDailyList[i];
            if (t.BeDone && t.Type == TaskType.Daily)
            {
                if (!dailyTip.activeSelf)
                {
                    dailyTip.SetActive(true);
                }
                break;
            }
        }
        //检查主线
        for (int i = 0; i < GameData.me.taskMainList.Count; i++)
        {
            // A main task counts only when its ForegroundId is not a key in taskMainDic, the same
            // filter that GetTaskForShow uses.
            if (GameData.me.taskMainList[i].Type == TaskType.Main && !GameData.me.taskMainDic.ContainsKey(GameData.me.taskMainList[i].ForegroundId))
            {
                TaskMainDataClass t = GameData.me.taskMainList[i];
                if (t.BeDone)
                {
                    if (!mainTip.activeSelf)
                    {
                        mainTip.SetActive(true);
                    }
                    break;
                }
            }
        }
        //检查成就
        for (int i = 0; i < GameData.me.achievementList.Count; i++)
        {
            // An achievement tip needs the achievement to be done and not yet taken.
            if (GameData.me.achievementList[i].BeDone && !GameData.me.achievementList[i].BeTaken)
            {
                sidyTip.SetActive(true);
                break;
            }
        }
    }

    void SetTogg()
    {
        // Turning a toggle on fires its change handler, which loads that tab's list.
        switch (CPermanentUI.getPerInstance.task_show_achieve)
        {
            case TaskType.Main:
                mainTogg.Set(true);
                break;
            case TaskType.Sidy:
                sideTogg.Set(true);
                break;
            case TaskType.Daily:
                dailyTogg.Set(true);
                break;
        }
        // The requested tab is used once, then reset to Main for the next opening.
        CPermanentUI.getPerInstance.task_show_achieve = TaskType.Main;
    }

    void Start()
    {
        CheckHaveTaskTake();
        SetTogg();
    }

    void OnDestroy()
    {
        GameLogic.Delegate.Task_GetAward_Prepared -= OnTakeAwardSuccess;
        GameLogic.Delegate.Task_Init_Prepared -= OnTaskInitSuccess;
        GameLogic.Delegate.OnGetAchievementAwardSuccess -= OnAchieveAwardSuccess;
    }

    //获取类型任务用于显示
    List<TaskDataClassBase> GetTaskForShow(TaskType taskType)
    {
        // Only Main and Daily are filled; any other type returns an empty list.
        List<TaskDataClassBase> list = new List<TaskDataClassBase>();
        if (taskType == TaskType.Main)
        {
            for (int i = 0; i < GameData.me.taskMainList.Count; i++)
            {
                if (GameData.me.taskMainList[i].Type == taskType && !GameData.me.taskMainDic.ContainsKey(GameData.me.taskMainList[i].ForegroundId))
                {
                    list.Add(GameData.me.taskMainList[i]);
                }
            }
        }
        else if (taskType == TaskType.Daily)
        {
            for (int i = 0; i < GameData.me.taskDailyList.Count; i++)
            {
                if (GameData.me.taskDailyList[i].Type == taskType)
                {
                    list.Add(GameData.me.taskDailyList[i]);
                }
            }
        }
        return list;
    }

    void InitMainTask()
    {
        _taskType = TaskType.Main;
        List<TaskDataClassBase> mTasklist = GetTaskForShow(TaskType.Main);
        SetTaskToShow(mTasklist);
    }

    void InitDailyTask()
    {
        _taskType = TaskType.Daily;
        List<TaskDataClassBase> dTasklist = GetTaskForShow(TaskType.Daily);
        SetTaskToShow(dTasklist);
    }

    //显示支线或成就
    void InitSideTask()
    {
        // The two views are swapped by moving the inactive one 1000 units aside, not by
        // deactivating it.
        if (UIToggle.current.value)
        {
            if (!achieveTarget.gameObject.activeSelf)
            {
                achieveTarget.gameObject.SetActive(true);
            }
            achieveTarget.localPosition = new Vector3(0, 0, 0);
            taskTarget.localPosition = new Vector3(1000, 0, 0);
        }
        else
        {
            achieveTarget.localPosition = new Vector3(1000, 0, 0);
            taskTarget.localPosition = new Vector3(0, 0, 0);
        }
    }

    void SetTaskToShow(List<TaskDataClassBase> tasklist)
    {
        scrollview.gameObject.SetActive(true);
        tasklist.Sort(sortTask);
        dicTemp.Clear();
        tempList.Clear();
        for (int i = 0; i < scriptList.Count; i++)
        {
            // Resetting every row to -2 first makes the UpdateUI(i) below snap rows into place
            // instead of animating them.
            scriptList[i].UpdateUI(-2);
        }
        for (int i = 0; i < scriptList.Count; i++)
        {
            // The first rows take the sorted tasks, and the rest are parked as spares. dicTemp.Add
            // throws if two tasks share an Id.
            if (i < tasklist.Count)
            {
                objList[i].parent = target;
                objList[i].name = tasklist[i].Id.ToString();
                scriptList[i].UpdateUI(tasklist[i]);
                scriptList[i].UpdateUI(i);
                dicTemp.Add(tasklist[i].Id, scriptList[i]);
            }
            else
            {
                objList[i].parent = hideTarget.transform;
                tempList.Add(scriptList[i]);
            }
        }
        scrollview.ResetPosition();
    }

    void HideTaskById(int taskId)
    {
        // The id must be in dicTemp, or the indexer throws KeyNotFoundException.
        dicTemp[taskId].transform.parent = hideTarget.transform;
        tempList.Add(dicTemp[taskId]);
        dicTemp.Remove(taskId);
    }

    //重新排序并移动位置
    void ResetTaskIndex()
    {
        List<TaskDataClassBase> tasklist = GetTaskForShow(_taskType);
        tasklist.Sort(sortTask);
        // Rows still shown refresh and ease to their new index. A task without a row takes the
        // first spare, marked -1 so that UpdateUI(i) places it directly. Example: if the row at
        // index 2 was removed, the tasks at 3 and 4 ease up to 2 and 3.
        for (int i = 0; i < tasklist.Count; i++)
        {
            if (i < objList.Count)
            {
                UI_Task_TaskItemNew itemTemp = null;
                if (dicTemp.TryGetValue(tasklist[i].Id,out itemTemp))
                {
                    itemTemp.UpdateUI();
                    itemTemp.UpdateUI(i);
                }
                else
                {
                    if (tempList.Count > 0)
                    {
                        tempList[0].UpdateUI(-1);
                        tempList[0].transform.parent = target;
                        tempList[0].UpdateUI(tasklist[i]);
                        tempList[0].UpdateUI(i);
                        dicTemp.Add(tasklist[i].Id, tempList[0]);
                        tempList.RemoveAt(0);
                    }
                }
            }
            else
            {
                break;
            }
        }
        // Clears the pending award id.
        _taskAwardId = 0;
    }

    void OnTaskInitSuccess()
    {
        CheckHaveTaskTake();
        if (_taskType == TaskType.Main)
        {
            InitMainTask();
        }
        else if (_taskType == TaskType.Daily)
        {
            InitDailyTask();
        }
    }

    //领取成就任务
    void OnTakeAwardSuccess(UIEventArgs e, GameObject sender)
    {
        _taskAwardId = (int)e.Arg["id"];
        CheckHaveTaskTake();
        // If the event carries a non-empty award list, its first group is shown in a reward panel,
        // which is given OnAwardGetOver as its callback. Otherwise OnAwardGetOver runs at once.
        if (e.Arg["award"] != null)
        {
            List<List<CReward_Data>> list = e.Arg["award"] as List<List<CReward_Data>>;
            if (list.Count > 0)
            {
                GameObject g = CPermanentUI.getPerInstance.newDynamicLayer("Panel_SystemReward", false, null, null);
                Panel_SystemReward_Script script = g.GetComponent<Panel_SystemReward_Script>();
                script.UpdateUI(OnAwardGetOver, list[0].ToArray());
                return;
            }
        }
        OnAwardGetOver();
    }

    void OnAchieveAwardSuccess(UIEventArgs e,GameObject sender)
    {
        CheckHaveTaskTake();
    }

    void OnAwardGetOver()
    {
        if (_taskAwardId != 0)
        {
            HideTaskById(_taskAwardId);
            // Runs by name after 0.1 s, once the hidden row has been removed from dicTemp.
            Invoke("ResetTaskIndex", 0.1f);
        }
    }

    int sortTask(TaskDataClassBase a, TaskDataClassBase b)
    {
        // Comparing b to a puts done tasks first; ties go to lower LevelNeed, then lower Id. A
        // done task needing level 10 comes before an undone task needing level 1.
        int val = b.BeDone.CompareTo(a.BeDone);
        if (val == 0)
        {
            val = a.LevelNeed - b.LevelNeed;
            if (val == 0)
            {
                return a.Id - b.Id;
            }
            return val;
        }
        return val;
    }

    public void OnMainToggChange()
    {
        // Toggle callbacks fire both on and off; only the toggle being turned on loads its list.
        if (UIToggle.current.value)
        {
            InitMainTask();
        }
    }

    public void OnDailyToggChange()
    {
        if (UIToggle.current.value)
        {
            InitDailyTask();
        }
    }

    public void OnSidyToggChange()
    {
        // The side tab handles both states, because InitSideTask reads the toggle value itself.
        InitSideTask();
    }
}
