/*
 * Task records built from the main and daily task tables. TaskDataClassBase holds the shared
 * fields. Its Schedule getter rescales raw progress from targetParam to Target, and its equality
 * compares Id only. TaskMainDataClass and TaskDailyDataClass each read one row by id. A numeric
 * name or info cell is treated as a text id and looked up through TextInfo, and the award column
 * becomes a costClass list.
 */
using System;
using System.Collections.Generic;

public abstract class TaskDataClassBase : IEquatable<TaskDataClassBase>
{
    private long _schedule;
    protected int targetParam;//目标进度
    private int _target;
    protected List<costClass> awardlist;
    public string awardstring;

    protected TaskDataClassBase()
    {
    }

    public int Id { get; set; }
    public string Name { get; set; }
    public string Info { get; set; }

    public TaskType Type { get; set; }

    public int LevelNeed { get; set; }

    public long Schedule
    {
        // Uses long math with truncating division. Example: progress 3, Target 100, targetParam 4
        // gives 75. targetParam must not be 0. The subclasses replace 0 with 1, but a daily task
        // with a missing row keeps 0.
        get { return (long)_schedule * (long)_target / (long)targetParam; }
        set { _schedule = value; }
    }

    public string RealTarget { get; set; }

    public int Target
    {
        get { return _target; }
        set { _target = value; }
    }

    public int TargetTime { get; set; }
    public List<costClass> AwardList { get { return awardlist; } }
    public string Link { get; set; }
    public bool BeDone { get; set; }
    public bool BeTaken { get; set; }

    public bool Equals(TaskDataClassBase other)
    {
        // Only Id is compared; two tasks with the same Id are equal even if other fields differ.
        return Id.Equals(other.Id);
    }
}

public class TaskMainDataClass : TaskDataClassBase
{
    public List<costClass> taskCost = new List<costClass>();
    public TaskMainDataClass(string id)
    {
        // An unknown id leaves Id at 0 and awardlist null, while taskCost stays an empty list.
        if (GameData.taskMainDataList.ContainsKey(id))
        {
            Id = int.Parse(id);
            Dictionary<string, string> vall = new Dictionary<string, string>();
            string[] sTem = GameData.taskMainDataList[id].Split(new Char[] { (char)44 });
            for (int i = 0; i < GameData.taskMainDataTitle.Count; i++)
            {
                vall.Add(GameData.taskMainDataTitle[i], sTem[i]);
            }
            Type = (TaskType)int.Parse(vall["task_type"]);
            int testValue;
            // A numeric cell is treated as a text id and looked up; any other cell is used as
            // literal text.
            if (int.TryParse(vall["task_name"], out testValue))
            {
                Name = TextInfo.GetIns.GetText(vall["task_name"]);
            }
            else
            {
                Name = vall["task_name"];
            }

            if (int.TryParse(vall["task_info"], out testValue))
            {
                Info = TextInfo.GetIns.GetText(vall["task_info"]);
            }
            else
            {
                Info = vall["task_info"];
            }
            
            LevelNeed = int.Parse(vall["task_level"]);

            ForegroundId = int.Parse(vall["front_task"]);

            // The display target comes from client_show and the real target from target_parameter,
            // matching the scaling in Schedule.
            Target = int.Parse(vall["client_show"]);

            targetParam = int.Parse(vall["target_parameter"]);
            if (targetParam == 0) targetParam = 1;

            RealTarget = vall["target"];

            awardlist = new List<costClass>();
            awardlist.Clear();
            // The raw award text is kept alongside the parsed list.
            awardstring = vall["task_award"];
            awardlist.AddRange(costClass.GetList(vall["task_award"]));
            Link = vall["guide"];

            string costString = vall["cost"];
            taskCost.Clear();
            taskCost.AddRange(costClass.GetList(costString));   
        }
    }

    public int ForegroundId { get; set; }
}

public class TaskDailyDataClass : TaskDataClassBase
{
    public TaskDailyDataClass(string id)
    {
        // Id is set before the table check, so it is filled even when the row is missing.
        Id = int.Parse(id);
        Dictionary<string, string> vall = new Dictionary<string, string>();
        if (GameData.taskDailyDataList.ContainsKey(id))
        {
            string[] sTem = GameData.taskDailyDataList[id].Split(new Char[] { (char)44 });
            for (int i = 0; i < GameData.taskDailyDataTitle.Count; i++)
            {
                vall.Add(GameData.taskDailyDataTitle[i], sTem[i]);
            }
            Type = (TaskType)int.Parse(vall["task_type"]);
            int testValue = -1;
            if (int.TryParse(vall["task_name"], out testValue))
            {
                Name = TextInfo.GetIns.GetText(vall["task_name"]);
            }
            else
            {
                Name = vall["task_name"];
            }

            if (int.TryParse(vall["task_info"], out testValue))
            {
                Info = TextInfo.GetIns.GetText(vall["task_info"]);
            }
            else
            {
                Info = vall["task_info"];
            }

            LevelNeed = int.Parse(vall["task_level"]);

            LevelMax = int.Parse(vall["task_level_max"]);

            // Both targets come from target_parameter, so Schedule returns the raw progress
            // unchanged: 3 * 5 / 5 = 3. A value of 0 or less sets targetParam to 1 but leaves
            // Target as it is, so Schedule then yields 0 when Target is 0.
            Target = int.Parse(vall["target_parameter"]);

            targetParam = Target <= 0 ? 1 : Target;

            RealTarget = vall["target"];

            awardstring = vall["task_award"];
            awardlist = new List<costClass>();
            awardlist.Clear();
            awardlist.AddRange(costClass.GetList(vall["task_award"]));
            Link = vall["guide"];
        }
        else
        {
            // Only the error is logged; every other field keeps its default and targetParam stays
            // 0.
            Debuger.LogError("不存在的日常Id:" + id);
        }
    }

    public int LevelMax { get; set; }
}
