/*
 * Builds one battle stage and one activity stage from comma-separated rows.
 * GameData.combatDataList and GameData.activitiesInfoList supply the rows, and each column is
 * keyed by the header at the same index. After that, each field is read by column name. Text ids
 * are localized, ';' and '|' lists are split, and numeric columns go through int.Parse, which
 * throws on anything non-numeric. The stage constructor also builds reward display entries from
 * item and coin data. It fills score text templates with the row's values and creates falling-rock
 * entries from the meteor rule.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
/// <summary>
/// 游戏关卡
/// </summary>
public class GameLevel
{
    public string id;           // 战斗id
    public string name;
    public int stage_type;     // 战斗类型
    public int stage_level;    // 战斗等级

    public string icon;        // 战斗图标
    public string map;         // 战斗背景
    public string explain;     // 战斗简介

    public string chapter_id;       // 章节id
    public int front_level;       // 前置战斗(废)
    public string condition; // 解锁条件
    public List<int> cost = new List<int>();            // 战斗消耗
    public string power;      // 主角攻击力
    public List<string> front_stage = new List<string>();       // 前置战斗(废)

    public string star_condition;    // 星级条件
    public string stage_award;       // 战斗奖励

    public int daily_num;     // 每日战斗次数 0代表无限
    public int relive_times;  // 战斗复活点(废)
    public int cd_time;        // 挑战冷却时间

    public int Score;

    public int Grade;

    public List<string> award_show = new List<string>();

    public List<CReward_Data> star_full_award = new List<CReward_Data>();

    public List<string> stage_score = new List<string>();

    public List<FallingStoneDataClass> dropRockList = new List<FallingStoneDataClass>();


    public List<string> Challenge_award_show = new List<string>();


    public string appear_rule;
    public string[] boss_id_array;


    public string drop_id;


    public string monster_show;
    public string monster_name;
    public string monster_element;
    public string boss_monster;
    public string boss_Icon;
    public Dictionary<int, List<StoryInfo>> Story;

    public MonsterType monsterType;


    public string m_LocalPosition;

    public GameLevel(string sId)
    {

        Dictionary<string, string> tempDic = new Dictionary<string, string>();
        // sId must exist in combatDataList, or the indexer throws before anything is set.
        string[] temp = GameData.combatDataList[sId].Split(',');

        for (int i = 0; i < GameData.combatDataTitle.Count; i++)
        {
            // Headers that are empty are skipped. The rest must be unique, or Dictionary.Add
            // throws.
            if (GameData.combatDataTitle[i] != string.Empty)
            {
                tempDic.Add(GameData.combatDataTitle[i], temp[i]);
            }
        }
        id = sId;
        name = tempDic["stage_name"];
        icon = tempDic["stage_icon"];
        map = tempDic["stage_map"];

        explain = tempDic["explain"];
        explain = TextInfo.GetIns.GetText(explain);
        // Element 0 is skipped and every later part is parsed. For example, "3|50" gives cost
        // [50], and an empty field leaves cost empty.
        string[] costinfo = tempDic["cost"].Split('|');                                //将其取出进行切割到string数组
        for (int i = 1; i < costinfo.Length; i++)//下标为1的位置是消耗的数量   
        {

            cost.Add(int.Parse(costinfo[i]));

        }
        string str = tempDic["front_stage"];

        // Without a ';' the whole string, even an empty one, becomes the single entry.
        if (str.Contains(";"))
        {
            string[] data_stage = str.Split(';');                                  //将其取出进行切割到string数组
            for (int i = 0; i < data_stage.Length; i++)
            {
                front_stage.Add(data_stage[i]);
            }
        }
        else
        {
            front_stage.Add(str);
        }

        condition = tempDic["condition"];
        power = tempDic["power"];
        stage_award = tempDic["stage_award"];


        str = tempDic["daily_num"];
        daily_num = int.Parse(str);

        str = tempDic["relive_times"];
        relive_times = int.Parse(str);

        appear_rule = tempDic["appear_rule"];

        // Split always returns at least one element, so an empty field gives one empty boss id.
        boss_id_array = tempDic["boss_id"].Split(';');

        stage_level = int.Parse(tempDic["stage_level"]);

        str = tempDic["stage_type"];
        stage_type = int.Parse(str);
        chapter_id = tempDic["chapter_id"];
        star_condition = tempDic["star_condition"];
        monster_name = tempDic["monster_name"];
        monster_name = TextInfo.GetIns.GetText(monster_name);
        monster_element = tempDic["monster_element"];
        monster_element = TextClientInfo.GetIns.GetText(monster_element);


        str = tempDic["cd_time"];
        cd_time = int.Parse(str);

        str = tempDic["front_level"];
        front_level = int.Parse(str);

        drop_id = tempDic["drop_id"];

        boss_monster = tempDic["boss_monster"];
        monster_show = tempDic["monster_show"];


        str = tempDic["star_full_award"];
        m_LocalPosition = tempDic["stage_location"];
        boss_Icon = tempDic["boss_icon"];
        Story = new Dictionary<int, List<StoryInfo>>();
        Story.Clear();
        // Each ';' segment reads "itemType|id|num|count". With only one segment, the text is not
        // parsed at all and one default CReward_Data is added.
        string[] str_star = str.Split(';');                                  //将其取出进行切割到string数组
        if (str_star.Length <= 1)
            for (int i = 0; i < str_star.Length; i++)
            {
                CReward_Data tem = new CReward_Data();
                star_full_award.Add(tem);
            }
        else
        {
            for (int i = 0; i < str_star.Length; i++)
            {
                string[] tem = str_star[i].Split('|');
                CReward_Data _tem = new CReward_Data();
                ItemDataClass item = null;
                // Coins take border, icon and name from GameData.me.Coins by CoinType. Equipment
                // leaves those fields unset. Every other type builds an ItemDataClass from the id.
                switch ((ItemType)int.Parse(tem[0]))
                {
                    case ItemType.Coin:
                        _tem.sIconBack = GameData.me.Coins[(CoinType)int.Parse(tem[1])].Border;
                        _tem.sIcon = GameData.me.Coins[(CoinType)int.Parse(tem[1])].Icon;
                        _tem.sPh_Num7 = GameData.me.Coins[(CoinType)int.Parse(tem[1])].Name;
                        break;
                    case ItemType.Equipment:
                        break;
                    default:
                        item = new ItemDataClass(int.Parse(tem[1]));
                        _tem.sIcon = item.Icon;
                        _tem.sPh_Num7 = item.Name;
                        _tem.sIconBack = item.Border;

                        break;
                }
                _tem.iNumType = int.Parse(tem[0]);
                // The third part is kept as a raw string, while the fourth is parsed as an int.
                _tem.sNum = tem[2];
                _tem.iNumCount = int.Parse(tem[3]);

                star_full_award.Add(_tem);
            }
        }


        str = tempDic["award_show"];
        string[] award = str.Split(';');                                  //将其取出进行切割到string数组
        {
            for (int i = 0; i < award.Length; i++)
            {
                award_show.Add(award[i]);
            }
        }


        str = tempDic["challenge_award"];
        string[] award1 = str.Split(';');                                  //将其取出进行切割到string数组
        {
            for (int i = 0; i < award1.Length; i++)
            {
                Challenge_award_show.Add(award1[i]);
            }
        }


        str = tempDic["stage_score"];
        // Each segment is "type|value". A type of 0 or below adds null, so stage_score keeps one
        // slot for each segment.
        string[] score = str.Split(';');  //将其取出进行切割到string数组
        foreach (var item in score)
        {
            string[] scoreArr = item.Split('|');
            int type = int.Parse(scoreArr[0]);
            string text = null;
            string output = null;
            // This local float hides the string field power inside this loop.
            float power = 0;
            if (type > 0)
            {
                // The text key is 310000 plus the type, so type 5 looks up "310005".
                int num1 = 310000 + type;
                string id1 = num1.ToString();
                text = TextClientInfo.GetIns.GetText(id1);
                string[] vs = text.Split('&');
                string[] vs1 = text.Split('%');
                string[] vs2 = text.Split('|');
                string[] vs3 = text.Split('d');

                // A template with no '&' is used as it is, and the value is ignored.
                if (vs.Length == 1)
                {
                    output = text;
                }
                else if (vs.Length > 1)
                {       
                    // The presence of a 'd' anywhere in the template selects dragon-name
                    // substitution. The value is looked up with GetCurrentDragon, and its name
                    // goes after the first '|' piece and before the third when there are exactly
                    // three pieces.
                    if(vs3.Length>1)
                    {
                        if (vs2.Length == 3)
                        {
                            output = vs2[0] + AttributeData.GetIns.GetCurrentDragon(scoreArr[1]).name + vs2[2];
                        }
                        else
                        {
                            output = vs2[0] + AttributeData.GetIns.GetCurrentDragon(scoreArr[1]).name;
                        }
                    }
                    else
                    {
                        // A '%' in the template scales the value by 100. For example, "0.25"
                        // becomes 25.
                        if (vs1.Length > 1)
                        {
                            power = float.Parse(scoreArr[1]) * 100;
                        }
                        // The middle '|' piece is always dropped, and the value takes its place.
                        // An empty or single-space outer piece means the value sits at that end.
                        if (vs2.Length >= 3)
                        {
                            if (vs2[0] == " " || vs2[0] == string.Empty)
                            {
                                output = scoreArr[1] + vs2[2];
                            }
                            else if (vs2[2] == " " || vs2[2] == string.Empty)
                            {
                                output = vs2[0] + scoreArr[1];
                            }
                            else if (power > 0)
                            {
                               
                                output = vs2[0] + power.ToString() + vs2[2];
                            }
                            else
                            {
                                output = vs2[0] + scoreArr[1] + vs2[2];
                            }
                        }
                        else
                        {
                            // With fewer than three pieces, the value is appended to the first
                            // piece.
                            output = vs2[0] + scoreArr[1];
                        }
                    }

                    
                }
            }
            stage_score.Add(output);
        }

        string data_mete = tempDic["mete_rule"];
        // "0" means the stage has no falling rocks. Otherwise each ';' segment is handed to a
        // FallingStoneDataClass.
        if (data_mete != "0")
        {
            string[] d = data_mete.Split(';');
            foreach (var item in d)
            {
                dropRockList.Add(new FallingStoneDataClass(item));
            }
        }
        
        // The enum cast does not check range, so an undefined number becomes an unnamed
        // MonsterType value.
        monsterType = (MonsterType)int.Parse(tempDic["stage_mon_type"]);
    }
}


/// <summary>
/// 游戏活动
/// </summary>
public class GameActivities
{
    public string id;           // 战斗id
    public int stage_type;     // 战斗类型
    public string stage_name;
    public string epicstage;

    public string background_image;//背景图片
    public string stage_activity_name;//活动名称显示在界面上的名字
    public string open_time; //开启时间
    public string button_icon; //活动图标
    public string button_info;//活动简介
    public int stage_level;    // 战斗等级
    public string stage_map;         // 战斗背景
    public string explain;     // 战斗简介

    public List<int> cost = new List<int>();            // 战斗消耗
    public int front_level;       // 前置战斗(废)
    public List<string> front_stage = new List<string>();       // 前置战斗(废)
    public int power;      // 主角攻击力
    public string[] monster_drop_list;
    public string boss_hp_ward;
    public List<string> award = new List<string>();//每日活动的奖励

    public List<string> monster_award = new List<string>(); //小怪掉落奖励
    public List<string> boss_award = new List<string>(); //boss奖励
    public List<string> boss_award_item = new List<string>(); //boss掉落奖励道具
    public List<string> monster_icon_explain = new List<string>(); //小怪图标说明

    public string appear_rule;
    public string[] boss_id_list;// boss组
    public int monster_num; //小怪数量
    public int limite_tiem; //限定时间
    public string info_List; //存储活动开启的时间段

    public string icon_show = string.Empty;



    public GameActivities(string sId)
    {
        Dictionary<string, string> tempDic = new Dictionary<string, string>();
        // This uses the same row-to-dictionary scheme as GameLevel, but reads
        // GameData.activitiesInfoList and its headers.
        string[] temp = GameData.activitiesInfoList[sId].Split(',');

        for (int i = 0; i < GameData.activitiesInfoTitle.Count; i++)
        {
            if (GameData.activitiesInfoTitle[i] != string.Empty)
            {
                tempDic.Add(GameData.activitiesInfoTitle[i], temp[i]);
            }
        }
        id = sId;
        stage_name = tempDic["stage_name"];
        // The name and explanation are localized through TextClientInfo, unlike GameLevel, which
        // uses TextInfo for its explanation.
        stage_name = TextClientInfo.GetIns.GetText(stage_name);
        string str = tempDic["stage_type"];
        stage_type = int.Parse(str);

        background_image = tempDic["background_image"];
        stage_activity_name = tempDic["stage_activity_name"];
        stage_level = int.Parse(tempDic["stage_level"]);

        stage_map = tempDic["stage_map"];
        open_time = tempDic["open_time"];
        explain = tempDic["explain"];
        explain = TextClientInfo.GetIns.GetText(explain);
        epicstage = tempDic["epicstage"];
        button_icon = tempDic["button_icon"];
        button_info = tempDic["button_info"];

        str = tempDic["front_level"];
        front_level = int.Parse(str);

        string[] costinfo = tempDic["cost"].Split('|');                                //将其取出进行切割到string数组
        // As in GameLevel, part 0 of the cost is skipped.
        for (int i = 1; i < costinfo.Length; i++)//下标为1的位置是消耗的数量   
        {

            cost.Add(int.Parse(costinfo[i]));

        }
        // The info column is stored unparsed.
        info_List = tempDic["info"];
        str = tempDic["award"];
        // This local array hides the award field, so the list is reached through this.award. The
        // array is reused for the later ';' lists.
        string[] award = str.Split(';');                                  //将其取出进行切割到string数组
        for (int i = 0; i < award.Length; i++)
        {
            this.award.Add(award[i]);
        }

        str = tempDic["monster_award"];
        award = str.Split(';');                                  //将其取出进行切割到string数组
        for (int i = 0; i < award.Length; i++)
        {
            this.monster_award.Add(award[i]);
        }

        str = tempDic["power"];
        power = int.Parse(str);
        // Kept as a raw ';'-split array. An empty field gives one empty string.
        monster_drop_list = tempDic["monster_drop"].Split(';');

        str = tempDic["boss_award"];
        award = str.Split(';');                                  //将其取出进行切割到string数组
        for (int i = 0; i < award.Length; i++)
        {
            this.boss_award.Add(award[i]);
        }

        boss_hp_ward = tempDic["boss_hp_ward"];

        str = tempDic["boss_award_item"];
        award = str.Split(';');                                  //将其取出进行切割到string数组
        for (int i = 0; i < award.Length; i++)
        {
            this.boss_award_item.Add(award[i]);
        }

        str = tempDic["monster_icon_explain"];
        award = str.Split(';');                                  //将其取出进行切割到string数组
        for (int i = 0; i < award.Length; i++)
        {
            this.monster_icon_explain.Add(award[i]);
        }

        // Boss ids come from the boss_id column, split on ';'.
        boss_id_list = tempDic["boss_id"].Split(';');
        appear_rule = tempDic["appear_rule"];
        str = tempDic["monster_num"];
        monster_num = int.Parse(str);
        str = tempDic["limite_tiem"];
        limite_tiem = int.Parse(str);

        icon_show = tempDic["icon_show"];
    }

}
