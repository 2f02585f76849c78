/*
 * Builds achievement records and title-tier records from rows in GameData tables. The
 * AchievementBaseClass constructor finds a row by id, pairs each cell with the column title at the
 * same index, and reads the named columns into fields. If the id is not in the table, every field
 * keeps its default, and Children is null. Progress written through Schidule is scaled from the
 * real target to the displayed target. AchieveDesignationDataClass.GetList makes a record from
 * each point-table row except the one keyed "id", and returns the records sorted by Section in
 * ascending order.
 */
using System;
using System.Collections.Generic;

public class AchievementBaseClass
{
    protected int _id;
    protected string taskName;
    protected string taskInfo;
    protected long targetForShow;
    protected int targetReal;
    protected string link;

    protected List<ItemClassBase> taskAward;
    protected int achievePoint;

    protected int fatherId;

    protected string _icon;

    /// <summary>
    /// Holds progress already converted to display units by the Schidule setter, not the raw value
    /// that was assigned.
    /// </summary>
    protected int _schidule;
    protected bool _beDone;
    protected bool _beTaken;

    /// <summary>
    /// Created only when the id is found in the table; the constructor never adds to it.
    /// </summary>
    private List<AchievementBaseClass> _children;

    //--------------------------

    //- 构造函数
    public AchievementBaseClass(string id)
    {
        // An unknown id skips the whole body, so _id stays 0, the strings stay null and _children
        // stays null.
        if (GameData.achievementDataList.ContainsKey(id))
        {
            _id = int.Parse(id);
            Dictionary<string, string> vall = new Dictionary<string, string>();
            string[] sTem = GameData.achievementDataList[id].Split(new Char[] { (char)44 });
            // The loop runs over the title list, so a row with fewer cells than titles throws on
            // sTem[i], and any extra cells are ignored. Two identical titles would throw on Add.
            for (int i = 0; i < GameData.achievementDataTitle.Count; i++)
            {
                vall.Add(GameData.achievementDataTitle[i], sTem[i]);
            }
            
            taskName = vall["task_name"];
            taskInfo = vall["task_info"];

            targetReal = int.Parse(vall["target_parameter"]);

            // A zero target becomes 1 so the Schidule setter never divides by zero.
            if (targetReal == 0)
            {
                targetReal = 1;
            }

            targetForShow = long.Parse(vall["client_show"]);

            taskAward = AttributeData.GetIns.GetItemClassByCostStr(costClass.GetList(vall["task_award"]));
            achievePoint = int.Parse(vall["achieve_point"]);

            link = vall["guide"];

            // "0" means no parent; fatherId then keeps its default of 0.
            if (vall["chife_id"] != "0")
            {
                fatherId = int.Parse(vall["chife_id"]);
            }

            _icon = vall["icon"];

            _children = new List<AchievementBaseClass>();
        }
    }

    public int Id
    {
        get { return _id; }
    }

    //- 成就名称
    public string TaskName
    {
        get { return taskName; }
    }

    //- 成就描述
    public string TaskInfo
    {
        get { return taskInfo; }
    }

    //- 目标值（显示）
    public long TargetForShow
    {
        get { return targetForShow; }
    }

    //- 目标值（真实）
    public int TargetReal
    {
        get { return targetReal; }
    }

    // 讓玩家的到挑戰的關卡
    public string Link
    {
        get { return link; }
    }

    //- 成就奖励列表
    public List<ItemClassBase> TaskAward
    {
        get { return taskAward; }
    }

    //- 奖励成就点
    public int AchievePoint
    {
        get { return achievePoint; }
    }

    //- 父级ID
    public int FatherId
    {
        get { return fatherId; }
    }

    //- 成就Icon路径
    public string Icon
    {
        get { return _icon; }
    }

    //- 成就进度
    public int Schidule
    {
        get { return _schidule; }
        // Turns real progress into display units as value * targetForShow / targetReal. The math
        // is done in long because targetForShow is long, and the result is truncated to int.
        // Example: real target 4, display target 100, value 3 gives 300 / 4 = 75. The getter
        // returns 75, not 3.
        set { _schidule = (int)(value * targetForShow / targetReal); }
    }

    //- 是否完成
    public bool BeDone
    {
        get { return _beDone; }
        set { _beDone = value; }
    }

    //- 奖励是否已经领取
    public bool BeTaken
    {
        get { return _beTaken; }
        set { _beTaken = value; }
    }

    public List<AchievementBaseClass> Children
    {
        get { return _children; }
    }
}

public class AchieveDesignationDataClass
{
    private string crown_name;
    private string icon;
    private int section;

    public AchieveDesignationDataClass()
    {
        
    }

    //- 名称
    public string Crown_name
    {
        get
        {
            return crown_name;
        }
    }

    //- 图标
    public string Icon
    {
        get
        {
            return icon;
        }
    }

    //- 达成点数
    public int Section
    {
        get
        {
            return section;
        }
    }

    public static List<AchieveDesignationDataClass> GetList()
    {
        List<AchieveDesignationDataClass> result = new List<AchieveDesignationDataClass>();
        Dictionary<string, string> vall = new Dictionary<string, string>();
        foreach (var item in GameData.achievementPointDataList)
        {
            // The row keyed "id" is skipped. Every other row is read by cell position: cell 1 is
            // the name, 2 the icon and 3 the point threshold; cell 0 is not read.
            if (item.Key != "id")
            {
                string[] sTem = item.Value.Split(new char[] { (char)44 });
                AchieveDesignationDataClass data = new AchieveDesignationDataClass();
                data.crown_name = sTem[1];
                data.icon = sTem[2];
                data.section = int.Parse(sTem[3]);
                result.Add(data);
            }
        }
        // Sorts by section in ascending order, so the tier with the lowest point threshold comes
        // first.
        result.Sort((a, b) => { return a.section - b.section; });
        return result;
    }
}
