/*
 * Builds one buff's settings from its comma-separated row in GameData.buffDataList, matching
 * values to the column names in GameData.buffDataTitle. It also applies or removes the buff's
 * attribute change through AttributeData. CreateBuffList turns a ';'-separated id string into
 * buffs, one per id. IncreaseAtr and DecreaseAtr work as a pair, since the second adds the negated
 * amount of the first.
 */
using UnityEngine;
using System.Collections.Generic;

public class BuffDataClass
{
    public string id;
    public string name;
    public string describe;
    public BUFFStyle type;
    public string m_sEffectPara;
    public string[] val;
    public int attrId;
    public E_BuffTriggerCondition buffCondition;
    public float time;
    public int group;
    public StackType stackType;
    public CalcType calc_type;
    public int MaxStackCount;
    public int StackNum;
    public bool is_debuff;
    public string[] flashIds;

    public BuffDataClass(string bid)
    {
        id = bid;
        // An id with no row leaves every field except id at its default, so Val returns 0 and
        // flashIds stays null.
        if (!GameData.buffDataList.ContainsKey(bid))
        {
            return;
        }

        Dictionary<string, string> buffdataDict = new Dictionary<string, string>();
        string[] buffdataValues = GameData.buffDataList[bid].Split(',');
        int i = 0;
        // Values are paired with titles by position; a row with fewer values than titles throws
        // here.
        for (i = 0; i < GameData.buffDataTitle.Count; i++)
        {
            buffdataDict.Add(GameData.buffDataTitle[i], buffdataValues[i]);
        }
        type = (BUFFStyle)int.Parse(buffdataDict["buff_type"]);
		// buff_solution holds 'stackType|max', e.g. '2|5' gives stack type 2 with at most 5
		// stacks.
		string[] stackCount = buffdataDict["buff_solution"].Split('|');
		stackType = (StackType)int.Parse(stackCount[0]);
		MaxStackCount = int.Parse(stackCount[1]);
		is_debuff = buffdataDict["is_debuff"] == "1" ? true : false;
		m_sEffectPara = buffdataDict["buff_value"];
		val = m_sEffectPara.Split('|');
		// For floor stacking the first buff_value part is the stack count; with two or more parts
		// that same part is also read as attrId below.
		if(stackType == StackType.floorStack){
			StackNum = int.Parse(val[0]);
		}
        if (val.Length > 1)
        {
            attrId = int.Parse(val[0]);
        }
        buffCondition = (E_BuffTriggerCondition)int.Parse(buffdataDict["buff_condition"].Split('|')[0]);
        time = float.Parse(buffdataDict["buff_time"]);
        group = int.Parse(buffdataDict["buff_group"]);
        calc_type = (CalcType)int.Parse(buffdataDict["calc_type"]);
        describe = TextInfo.GetIns.GetText(buffdataDict["explain"]);
        flashIds = buffdataDict["flash_id"].Split(';');
    }

    /// <summary>
    /// The only value when buff_value has one part, otherwise the second part, e.g. '3|0.5' gives
    /// 0.5; 0 when there is no value.
    /// </summary>
    public float Val
    {
        get
        {
            if( val == null || val.Length == 0 )
            {
                return 0;
            }
            else if ( val.Length == 1 )
            {
                return float.Parse(val[0]);
            }
            else
            {
                return float.Parse(val[1]);
            }
        }
    }

    public void IncreaseAtr()
    {
        if (type == BUFFStyle.AtrIncrease)
        {
            // val[0] is the attribute id and val[1] the amount, so buff_value needs at least two
            // parts here.
            AttributeData.GetIns.UpdateAttributeData(int.Parse(val[0]), float.Parse(val[1]));
        }
    }

    public void DecreaseAtr()
    {
        if (type == BUFFStyle.AtrIncrease)
        {
            AttributeData.GetIns.UpdateAttributeData(int.Parse(val[0]), float.Parse(val[1]) * -1);
        }
    }

    /// <summary>
    /// Every id in the list becomes a buff, including ids that have no row.
    /// </summary>
    public static List<BuffDataClass> CreateBuffList(string str)
    {
        List<BuffDataClass> list = new List<BuffDataClass>();
        string[] strs = str.Split(';');

        for (int i = 0; i < strs.Length; ++i)
        {
            list.Add(new BuffDataClass(strs[i]));
        }
        return list;
    }
}
