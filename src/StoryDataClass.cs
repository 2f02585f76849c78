/*
 * Loads story dialogue rows from GameData.storyDataList and groups them by level id and stage into
 * lists of StoryInfo lines. GetAllStoryList is the only way in, since the constructor is private;
 * it builds one StoryDataClass per row and keeps just its StoryInfo. The StoryInfo getters resolve
 * names, portraits and placeholders on each read, using the player and equipped dragon held by
 * GameData.me. The shown text therefore follows the player's current state.
 */
using UnityEngine;
using System.Collections.Generic;

public class StoryDataClass
{
    public string id;
    public string lv_id;
    public int stage;
    public StoryInfo info;

    private StoryDataClass(string sid)
    {
        id = sid;
        Dictionary<string, string> storyDataDict = new Dictionary<string, string>();
        // Values are paired with GameData.storyDataTitle by position; a missing row or column
        // throws.
        string[] storyDataValues = GameData.storyDataList[sid].Split(',');
        for (int i = 0; i < GameData.storyDataTitle.Count; i++)
        {
            storyDataDict.Add(GameData.storyDataTitle[i], storyDataValues[i]);
        }
        lv_id = storyDataDict["lv_id"];
        stage = int.Parse(storyDataDict["stage"]);
        int jobId = 0;
        // role_name doubles as an actor id. A numeric name such as '2' gives JobId 2, while a
        // non-numeric name leaves JobId at 0 and is shown as written.
        int.TryParse(storyDataDict["role_name"], out jobId);
        // In content, '[n]' marks line breaks and is turned into a newline here. The size column
        // goes through the FontSize setter, which maps it to a point size.
        info = new StoryInfo
        {
            Name = storyDataDict["role_name"],
            Icon = storyDataDict["portrait"],
            Position = (StoryPosition)int.Parse(storyDataDict["view"]),
            Info = storyDataDict["content"].Replace("[n]", "\n"),
            JobId = jobId,
            FontSize = int.Parse(storyDataDict["size"]),
            Expresss = storyDataDict["expresss"],
            Effect = int.Parse(storyDataDict["fream_shake"]),
            Order = int.Parse(storyDataDict["order"]),
            delayTime = float.Parse(storyDataDict["mon_delaytime"])
        };

    }

    public static Dictionary<string, Dictionary<int, List<StoryInfo>>> GetAllStoryList()
    {
        Dictionary<string, Dictionary<int, List<StoryInfo>>> storyList = new Dictionary<string, Dictionary<int, List<StoryInfo>>>();

        // Lines are added in the enumeration order of storyDataList; within a stage they are not
        // sorted by Order.
        foreach (var key in GameData.storyDataList.Keys)
        {
            // The 'id' key is the header row and is skipped.
            if (key != "id")
            {
                StoryDataClass sd = new StoryDataClass(key);
                // The level entry and the stage list are created on first use, e.g. two rows for
                // level 'A' stage 1 end up in one list at storyList['A'][1].
                if (storyList.ContainsKey(sd.lv_id))
                {
                    if (storyList[sd.lv_id].ContainsKey(sd.stage))
                    {
                        storyList[sd.lv_id][sd.stage].Add(sd.info);
                    }
                    else
                    {
                        List<StoryInfo> list = new List<StoryInfo>();
                        list.Add(sd.info);
                        storyList[sd.lv_id].Add(sd.stage, list);
                    }
                }
                else
                {
                    Dictionary<int, List<StoryInfo>> stageList = new Dictionary<int, List<StoryInfo>>();
                    List<StoryInfo> list = new List<StoryInfo>();
                    list.Add(sd.info);
                    stageList.Add(sd.stage, list);
                    storyList.Add(sd.lv_id, stageList);
                }
            }
        }
        return storyList;
    }
}

/// <summary>
/// One dialogue line. Name, Icon and Info are resolved on every read, so their results change when
/// the role in use or the equipped dragon changes.
/// </summary>
public class StoryInfo
{
    #region 各种属性
    private string _name;
    /// <summary>
    /// 称呼
    /// </summary>
    public string Name
    {
        get
        {
            // JobId 2 shows the equipped dragon's name, or the stored name when no dragon is
            // equipped.
            if (JobId == 2)
            {
                DragonDataClass dragon = GameData.me.GetEquipedDragon();
                if (dragon != null)
                {
                    return dragon.name;
                }
                return _name;
            }
            // Any other non-zero JobId shows the player name from AttributeData when a role is in
            // use; JobId 0 shows the stored name unchanged.
            if (JobId != 0)
            {
                RoleData role = GameData.me.useRoleData;
                if (role != null)
                {
                    return AttributeData.GetIns.playerName;
                }
                return _name;
            }
            return _name;
        }
        set
        {
            _name = value;
        }
    }
    /// <summary>
    /// 站位
    /// </summary>
    public StoryPosition Position { get; set; }
    private string _icon;
    /// <summary>
    /// 头像图片
    /// </summary>
    public string Icon
    {
        get
        {
            if (JobId == 2)
            {
                DragonDataClass dragon = GameData.me.GetEquipedDragon();
                if (dragon != null)
                {
                    // Actor portraits get a 'stagepic_' prefix, e.g. headId 7 gives 'stagepic_7',
                    // and the role case adds '_01'. JobId 0 returns the stored icon with no
                    // prefix.
                    return "stagepic_" + dragon.headId;
                }
                return "stagepic_" + _icon;
            }
            if (JobId != 0)
            {
                RoleData role = GameData.me.useRoleData;
                if (role != null)
                {
                    return "stagepic_" + role.head_id + "_01";
                }
                return "stagepic_" + _icon;
            }
            return _icon;
        }
        set
        {
            _icon = value;
        }
    }
    private string _info;
    /// <summary>
    /// 对话
    /// </summary>
    public string Info
    {
        get
        {
            // Replaces the [player] and [dragon] placeholders on every read, so _info, the player
            // name and the battle actor data must all be set before the text is shown.
            return _info.Replace("[player]", GameData.me.playerName).Replace("[dragon]", BattleDataClass.playerData.actorData.dragon_name);
        }
        set
        {
            _info = value;
        }
    }
    /// <summary>
    /// 显示顺序
    /// </summary>
    public int Order { get; set; }
    /// <summary>
    /// 是否大字体
    /// </summary>
    private int fontSize;
    public int FontSize
    {
        get
        {
            return fontSize;
        }
        set
        {
            // -1 is stored as is. Any other value of 1 or less becomes 22 and anything above
            // becomes 43, e.g. 0 gives 22 and 2 gives 43.
            if (value != -1)
            {
                fontSize = value <= 1? 22 : 43;
            }
            else
            {
                fontSize = value;
            }
        }
    }
    /// <summary>
    /// 表情
    /// </summary>
    public string Expresss { get; set; }
    /// <summary>
    /// 镜头震动
    /// </summary>
    public int Effect { get; set; }
    /// <summary>
    /// 演员的ID
    /// </summary>
    public int JobId { get; set; }
    /// <summary>
    /// 语音id
    /// </summary>
    public int voice { get; set; }
    /// <summary>
    /// 语音播放延时
    /// </summary>
    public float delayTime { get; set; }
    #endregion
}
