/*
 * Holds one stage's config fields and its story entries. The constructor takes an id but sets
 * nothing, so every field, including id, keeps its default until other code assigns it. Only the
 * Story dictionary is created up front, by its initializer.
 */
using System.Collections.Generic;

public class GameLvDataClass
{
    //-地图ID
    public string id;

    //-副本名称
    public string name;

    //-解锁条件
    public string condition;

    //-消耗体力
    public int vitality;

    //-挑战次数
    public int times;

    //-小地图样式---
    public string mapnum;

    //-怪物SET
    public string[] monsters;

    //-BossID
    public string bossId;

    //-奖励物品
    public string goods;

    public int lv;

    public bool Unlock;

    public int Score;

    public int Grade;

    //-地图场景
    public string scene;

    //-副本描述
    public string description;

    //-发布寄存器
    private Dictionary<int, StoryDataClass> _story = new Dictionary<int, StoryDataClass>();

    //fight capacity
    public int force;

    public string[] stardescribe;


    //-构造函数
    public GameLvDataClass(string gid)
    {
    }

    /// <summary>
    /// Returns the same dictionary instance each time, so callers add entries to it directly.
    /// </summary>
    public Dictionary<int, StoryDataClass> Story
    {
        get
        {
            return _story;
        }
    }
}
