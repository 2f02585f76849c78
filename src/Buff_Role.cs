/*
 * Loads one role skill from roleSkillDataList into public fields. Name and explanation go through
 * TextInfo, and numeric and enum columns are parsed. Besides the skill's own flash ids, it appends
 * the flash ids of every buff it references to AllFlashIdList, so that one list covers all bullets
 * the skill can use. An id missing from the table returns early and leaves all fields at their
 * defaults.
 */
using System.Collections.Generic;

public class Buff_Role
{
    //- Privata
    public bool bStartOn;

    //- 技能ID
    public string id;

    //- 技能名称
    public string skill_name;

    //- 技能解释
    public string explain;

    //- 技能ICON地址
    public string icon;

	public int skill_lv;        //技能等级

    //- 技能学习条件
    public string learn_condition;

    //- 技能学习消耗
    public string learn_cost;

    //- 触发条件值
    public float conditionVal;

    //- 技能CD公用组
    public int cd_group;

    //- 技能类型
    public int skill_type;

    //- 攻击类型(用命中目标查找技能触发)
    public TriggerCondition condition = TriggerCondition.Trigger;

    //- 技能释放目标
    public SkillTarget target = SkillTarget.Self;

    //- 触发概率
    public float probability;

    //- 触发冰冻等buff
    public string[] buff_ids;

    //- 伤害修正
    public float hurt_fix;

    //- 技能消耗怒气值
    public int sp_cost;

    //- cd时间
    public float cd_time;

    //- 技能战斗力数值设定
    public int skill_fight;

    //- 子弹类型
    public string[] flash_ids;
    //这个部分临时改动吧，客户端加的，buff不算在技能表格中，为了能独立计算子弹，方便加载
    public List<string> AllFlashIdList = new List<string>();

    //- 枪ID
    public string gun_id= string.Empty;       //buff技能绑定子弹

    public string sound_id;                 //音效

    //- 构造函数
    public Buff_Role(string sId)
    {
        if (!GameData.roleSkillDataList.ContainsKey(sId))
        {
            // On this path AllFlashIdList stays empty, gun_id stays empty, condition stays Trigger
            // and target stays Self.
            return;
        }
        Dictionary<string, string> vall = new Dictionary<string, string>();
        string[] sTem = GameData.roleSkillDataList[sId].Split(new char[] { (char)44 });
        // Each cell is keyed by the column title at the same index; the row must have at least as
        // many cells as there are titles.
        for (int i = 0; i < GameData.roleSkillDataTitle.Count; i++)
        {
            vall.Add(GameData.roleSkillDataTitle[i], sTem[i]);
        }
        id = vall["id"];
        skill_name = vall["skill_name"];
        skill_name = TextInfo.GetIns.GetText(skill_name);
        explain = vall["explain"];
        explain = TextInfo.GetIns.GetText(explain);
        icon = vall["icon"];
        string str = vall["skill_lv"];
        skill_lv = int.Parse(str);
        learn_condition = vall["learn_condition"];
        learn_cost = vall["learn_cost"];

        string c = vall["condition"];
        // The cell is either "type" or "type|value". conditionVal is set only when a second part
        // exists and is otherwise 0. Example: "3|0.5" gives condition (TriggerCondition)3 and
        // conditionVal 0.5.
        string[] vCond = c.Split('|');
        condition = (TriggerCondition)int.Parse(vCond[0]);
        if (vCond.Length > 1)
        {
            conditionVal = float.Parse(vCond[1]);
        }

        str = vall["target"];
        target = (SkillTarget)int.Parse(str);
        str = vall["cd_group"];
        cd_group = int.Parse(str);
        str = vall["skill_type"];
        skill_type = int.Parse(str);
        str = vall["probability"];
        probability = float.Parse(str);
        // Split always returns at least one element, so a "0" cell gives the one-element array
        // {"0"}, not an empty one.
        buff_ids = vall["buff_id"].Split(new char[] { ';' });
        gun_id = vall["gun_id"];
        str = vall["hurt_fix"];
        hurt_fix = float.Parse(str);
        str = vall["sp_cost"];
        sp_cost = int.Parse(str);
        str = vall["cd_time"];
        cd_time = float.Parse(str);
        str = vall["skill_fight"];
        skill_fight = int.Parse(str);
        flash_ids = vall["flash_id"].Split(new char[] { ';' });
        sound_id = vall["sound_id"];

        //子弹数据重新存储
        AllFlashIdList.Clear();
        // A first entry of "0" means the skill has no flash ids, and the whole array is skipped.
        // Entries after the first are not checked for "0".
        if (flash_ids != null && flash_ids.Length > 0 && flash_ids[0] != "0")
        {
            AllFlashIdList.AddRange(flash_ids);
        }
        // A BuffDataClass is built for every entry, including a "0" placeholder. Its flash ids are
        // appended under the same first-entry "0" rule. Duplicate ids are not removed.
        foreach (var buff_Id in buff_ids)
        {
            BuffDataClass buff = new BuffDataClass(buff_Id);
            if (buff.flashIds != null && buff.flashIds.Length > 0 && buff.flashIds[0] != "0")
            {
                AllFlashIdList.AddRange(buff.flashIds);
            }
        }
    }
}
