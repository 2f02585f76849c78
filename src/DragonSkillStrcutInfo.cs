/*
 * Holds one row of the skill table. The id constructor takes the row from
 * GameData.dragonSkillDataList, splits it on commas and pairs each cell with the column title at
 * the same position, then reads the named columns. The cd_time and skill_probability floats are
 * parsed with the invariant culture, so the decimal point is read the same on every device.
 * GetAllFlashId gathers flash ids from the skill and from each of its buffs.
 */
using System.Collections.Generic;
using System.Globalization;

public class DragonSkillStrcutInfo {
	public string m_sID;
	public string m_sNameID;
	public string m_sExplain;
	public string m_sExplain_parameter;
	public string m_sIcon;
	public int m_iSkillLv;
	public string m_sLearn_condition;
	public string m_sLearnCost;
	public int m_iLevelCDTime;
	public float m_fSkillProbability;
	public string m_sCondition;
	public string m_sSkillType;
	public string m_sSkillParameter;
	private string m_sNextSkill;
	private string m_sSkillBuff;
	public int m_iSPCost;
	public float m_fCDTime;
	public int m_iSkillFight;
    public string[] flashIds;
	
	public DragonSkillStrcutInfo(){
	}
	
	/// <summary>
	/// The id must exist in dragonSkillDataList, and the row needs at least as many cells as there
	/// are titles, otherwise the lookup or the indexing throws. Every column name read below must
	/// also be present.
	/// </summary>
	public DragonSkillStrcutInfo(string sId){
		Dictionary<string , string> dic = new Dictionary<string, string>();
		string[] arrayInfo = GameData.dragonSkillDataList[sId].Split(',');
		for(int i = 0 ; i < GameData.dragonSkillDataTitle.Count ; i ++){
			dic.Add(GameData.dragonSkillDataTitle[i],arrayInfo[i]);
		}
		m_sID 					= dic["id"];
		m_sNameID 				= dic["skill_name"];
		m_sExplain 				= dic["explain"];
		m_sExplain_parameter 	= dic["explain_parameter"];
		m_sIcon 				= dic["icon"];
		m_iSkillLv 				= int.Parse(dic["skill_lv"]);
		m_sLearn_condition 		= dic["learn_condition"];
		m_sLearnCost 			= dic["learn_cost"];
		m_iLevelCDTime 			= int.Parse(dic["level_cd_time"]);
		m_fSkillProbability 	= float.Parse(dic["skill_probability"], CultureInfo.InvariantCulture);
		m_sCondition 			= dic["condition"];
		m_sSkillType 			= dic["skill_type"];
		m_sSkillParameter 		= dic["skill_parameter"];
		m_sNextSkill 			= dic["next_skill"];
		m_sSkillBuff 			= dic["skill_buff"];
		m_iSPCost 				= int.Parse(dic["sp_cost"]);
		m_fCDTime 				= float.Parse(dic["cd_time"], CultureInfo.InvariantCulture);
		m_iSkillFight 			= int.Parse(dic["skill_fight"]);
        // Example: "12;13" gives ["12","13"].
        flashIds 				= dic["flash_id"].Split(';');
	}
	
	/// <summary>
	/// Buff ids are separated by '|'. For example, "5|7" gives ["5","7"], and a value with no '|'
	/// gives a one-element array.
	/// </summary>
	public string[] GetBuffId()
	{
		string[] m_sBuffArray;
		try{
			m_sBuffArray = m_sSkillBuff.Split('|');
		}catch(System.Exception e){
			Debuger.LogError("GetBuffId error ::: "+e);
			m_sBuffArray = null;
		}
		return m_sBuffArray;
	}

    public List<string> GetAllFlashId()
    {
        List<string> flashList = new List<string>();
        // A first entry of "0" means the row has no flash, and only the first entry is checked.
        // Duplicates across the skill and its buffs are kept.
        if (flashIds != null && flashIds.Length > 0 && flashIds[0] != "0") {
            flashList.AddRange(flashIds);
        }

        string[]buffIds = GetBuffId();
        foreach(string buffId in buffIds){
            BuffDataClass bdc = new BuffDataClass(buffId);
            if (bdc.flashIds != null && bdc.flashIds.Length > 0 && bdc.flashIds[0] != "0")
            {
                flashList.AddRange(bdc.flashIds);
            }
        }

        return flashList;
    }
}
