/*
 * Wraps one dragon's state (id, level, star, quality, feel id, fondle counters) and works out its
 * display and combat values each time a property is read, by looking up rows in the shared tables
 * from AttributeData. Each table uses a different string key: level rows are id plus a 3-digit
 * level, star rows are id plus the unpadded star level, and quality rows are id plus a 2-digit
 * quality. A stat is the base value from the init row, plus the star row's growth times (level -
 * 1), plus two bonuses that GameLogic.GetDragonAttribute parses from the quality row and the star
 * row. Ability weights those stats with PropertyDataClass ratios and adds skill power. The full
 * constructor starts a GameTimer under "dragonFondTime" + id, and getDragonFondTime reads that
 * timer back.
 */
using System;
using System.Collections.Generic;

using proto_file.game.dragon;

public class DragonDataClass
{

	public string id;
	public int nowLevel;
	public int nowStarLv;
	public int nowQtLv;
	public bool isActivate;
	public bool isEquiped;
	public bool isSecond;
	public List<SoulSkillInfo> skillList;
	public string nowFeelId;
	public int fondle_times;
	public int exp;
	private int fondle_time;
	public bool adventure_status;

	/// <summary>
	/// These hold the dictionary instances AttributeData exposes when the object is built, so every
	/// property below reads from those shared tables rather than from its own data.
	/// </summary>
	private Dictionary<string,DragonInitTable> dicInit = AttributeData.GetIns.dicDragonsInit;
	private Dictionary<string,DragonLevelTable> dicLevel = AttributeData.GetIns.dicDragonsLevel;
	private Dictionary<string,DragonFeelTable> dicFeel = AttributeData.GetIns.dicDragonsFeel;
	private Dictionary<string,DragonStarTable> dicStar = AttributeData.GetIns.dicDragonsStar;
	private Dictionary<string,DragonQualityTable> dicQt = AttributeData.GetIns.dicDragonsQuality;


	//基本信息
	public DragonDataClass(string dragonID,int dragonLv,int dragonStar,int dragonQt,bool isAct,bool isEqu,bool isSec,List<SoulSkillInfo> skill_list,
		int feelId,int fondTimes,int dragonExp,int fondTime,bool taskStatus)
	{
		this.id = dragonID;
		this.nowStarLv = dragonStar;
		this.nowQtLv = dragonQt;
		this.nowLevel = dragonLv;
		this.isActivate = isAct;
		this.isEquiped = isEqu;
		this.isSecond = isSec;
		this.skillList = skill_list;
		// The feel table is keyed by string, so the numeric feel id from the server is stored as
		// text.
		this.nowFeelId = feelId.ToString();
		this.fondle_times = fondTimes;
		this.exp = dragonExp;
		this.fondle_time = fondTime;
		this.adventure_status = taskStatus;

		// The timer key includes the dragon id, so each dragon has its own fondle countdown,
		// seeded with fondle_time. getDragonFondTime reads it back under the same key.
		GameTimer.GetIns.TimerStart("dragonFondTime" + id, fondle_time,1,null);
	}	

	//基本信息
	public DragonDataClass(string dragonID,int dragonLv,int dragonStar,int dragonQt,bool isAct,bool isEqu,bool isSec,List<SoulSkillInfo> skill_list)
	{
		// This shorter form leaves nowFeelId null and exp, fondle and adventure fields at their
		// defaults, and it starts no timer. The feel properties and getDragonFondTime depend on
		// the full constructor.
		this.id = dragonID;
		this.nowStarLv = dragonStar;
		this.nowQtLv = dragonQt;
		this.nowLevel = dragonLv;
		this.isActivate = isAct;
		this.isEquiped = isEqu;
		this.isSecond = isSec;
		this.skillList = skill_list;
	}

	//基础属性
	//base initial speed
	public int sp{
		get{
			return dicInit[id].sp;
		}
	}
	//base initial rate
	public int sp_speed{
		get{
			return dicInit[id].sp_speed;
		}
	}
	public int move_speed{
		get{
			return dicInit[id].move_speed;
		}
	}
	//unlock props id
	public List<costClass> propUnlockList{
		get{ return costClass.GetList(dicInit[id].unlock_props_id); }
	}
	//unlock dragon star level
	public int unlock_dragon_star{
		get{ return dicInit[id].unlock_dragon_star; }
	}
	//dragon's element
	public int dragon_element{
		get{ return dicInit[id].dragon_element; }
	}

	public string element_icon{
		get{
			// dragon_element is 1-based while the split icon list is 0-based, so element 1 maps to
			// the first icon.
			return GameLogic.GetList(BaseConfig.GetIns.element_icon)[dicInit[id].dragon_element - 1];
		}
	}

	//max star level
	public int maxStarLv{
		// These maximum values are parsed from BaseConfig again on every read, not cached.
		get{ return Convert.ToInt32(BaseConfig.GetIns.star_max_level); }
	}
	//max quality level
	public int maxQtLv{ 
		get{ return Convert.ToInt32(BaseConfig.GetIns.dragon_max_quality); }
	}
	//max dragon level
	public int maxLevel{
		get{
			return Convert.ToInt32(BaseConfig.GetIns.dragon_max_level);
		}
	}

	//now caress info
	public float feelHeart{ get{ return dicFeel[nowFeelId].heart; } }
	/// <summary>
	/// Every feel property reads the row for nowFeelId, so changing nowFeelId switches all of them
	/// at once.
	/// </summary>
	public int feelLv{ get{ return dicFeel[nowFeelId].level; } }
	public string feelIcon{ get{ return dicFeel[nowFeelId].icon; } }
	public string feelName{ get{ return dicFeel[nowFeelId].name; } }
	public string feelEffect{ get{ return dicFeel[nowFeelId].effect; } }
	public int feelCaress_MaxTimes{ get{ return dicFeel[nowFeelId].caress_times; } }
	public string feelCaress_exp{ get{ return dicFeel[nowFeelId].caress_exp; } }
	public int feelDrop_id{ get { return dicFeel[nowFeelId].drop_id; } }

	//dragon level up ,need exp
	public int lvUpNeedVal{ get{
			return GetLvUpNeedVal(nowLevel);
		} 
	}

	//return spec dragon level up nessuser
	public int GetLvUpNeedVal(int nowLv){
		// Level costs behave as a running total. Below the cap, the next row's cost minus the
		// current row's cost is one level's requirement: with id "1001" at level 4, rows "1001005"
		// = 450 and "1001004" = 300 give 150. At or above maxLevel, the current row's total is
		// returned instead, because no next row is read.
		if (nowLv >= maxLevel) {
			return Convert.ToInt32(dicLevel[id + nowLv.ToString("D3")].cost);
		} 

		return Convert.ToInt32(dicLevel[id + (nowLv + 1).ToString("D3")].cost) - Convert.ToInt32(dicLevel[id + nowLv.ToString("D3")].cost);
	}

	//get max full exp
	public int maxNowQtExp{ get{ 
			// The key is the level cap of the current quality, so the result is the running total
			// needed to reach that cap.
			return Convert.ToInt32(dicLevel[id + maxNowQtLevel.ToString("D3")].cost); 
		} }
	//get max full need exp
	public int maxNowQtFullExp{ 
		get{ 
			// This reads the row one past the quality's level cap and subtracts 1, giving the
			// highest exp value that still sits below the next level. That row must exist.
			return Convert.ToInt32(dicLevel[id + (maxNowQtLevel + 1).ToString("D3")].cost) - 1; 
		} 
	}



	//dragon level up ,need exp
	public int lvUpLastVal{ get{
			return GetLvUpLastVal(nowLevel);
		} 
	}
	//level up last 
	public int GetLvUpLastVal(int nowLv){
		// This returns the running total stored for the given level itself, not the difference to
		// the next level.
		return Convert.ToInt32(dicLevel[id + nowLv.ToString("D3")].cost);
	}


	//need propId, count
	public List<costClass> propFoodList{ 
		get{ 
			// The star key is not padded, so star 3 of dragon "1001" reads row "10013".
			return costClass.GetList(dicStar[id + nowStarLv].cost_food); 
		} 
	}
	//need propId ,count
	public List<costClass> propStarList{ 
		get{ 
			return costClass.GetList(dicStar[id + nowStarLv].cost); 
		}
	}
	//head icon
	public string headId{ get{ return dicStar[id + nowStarLv].head_id; } }
	//view icon
	public string viewId{ get{ return dicStar[id + nowStarLv].view_id; } }
	//model icon
	public string modelId{ get{ return dicStar[id + nowStarLv].model; } }
	public List<DragonSkillInfo> skillId{ 
		get{
			// A new list is built on every read. Each access to skillId in a loop therefore
			// rebuilds it and re-queries the skill data.
			List<DragonSkillInfo> listDragon = new List<DragonSkillInfo>();
			listDragon.Clear();
			//获取玩家等级对应附加的技能对应id
			if (dicStar.ContainsKey(id + nowStarLv))
				listDragon.AddRange(GameLogic.GetSkillList(dicStar[id + nowStarLv].skill));
			//获取玩家技能
			if (skillList != null)
			for (int i = 0; i < listDragon.Count; i++)
			{
				// For each skill, its power is reset first, and only skills of type 1 are matched
				// against the owned skillList by numeric id. The matched level is copied over, and
				// a nonzero level adds fight power from the skill row keyed by skillID plus a
				// 2-digit level, such as "5001" + "03". When skillList is null this whole loop is
				// skipped, and the entries stay as GetSkillList built them.
				listDragon[i].skill_ability = 0;
				if (listDragon[i].type == 1)
					for (int j = 0; j < skillList.Count; j++)
					{
						if (skillList[j].id == Convert.ToInt32(listDragon[i].skillID))
						{
							listDragon[i].skillLv = skillList[j].level;

							if (listDragon[i].skillLv != 0)
							{
								DragonSkillStrcutInfo dungeon = new DragonSkillStrcutInfo(listDragon[i].skillID + listDragon[i].skillLv.ToString("D2"));
								listDragon[i].skill_ability = dungeon.m_iSkillFight;
							}
							break;
						}
					}
			}
			return listDragon;
		}
	}

	public List<DragonSkillInfo> curSkillId{ 
		get{ 
			List<DragonSkillInfo> curSkill = new List<DragonSkillInfo> ();
			// Only type 1 entries are kept. Each skillId access in the loop rebuilds the full
			// list.
			for (int i = 0; i < skillId.Count; i++) {
				if (skillId [i].type == 1)
					curSkill.Add (skillId [i]);
			}
			return curSkill;
		}
	}

	//up level hp
	public float hp_up{ get{ return dicStar[id + nowStarLv].hp_up; } }
	//up level attack
	public float attack_up{ get{ return dicStar[id + nowStarLv].attack_up; } }
	//up level defense
	public float defense_up{ get{ return dicStar[id + nowStarLv].defense_up; } }
	//up level element
	public float element_up{ get{ return dicStar[id + nowStarLv].element_up; } }
	//gun ids
	public List<string> gun_id{ get{ return GameLogic.GetList(dicStar[id + nowStarLv].gun_id); } }
	//hurt fix
	public List<string> hurt_fix{ get{ return GameLogic.GetList(dicStar[id + nowStarLv].hurt_fix); } }

	//name
	public string name{ get{ return TextInfo.GetIns.GetText(dicQt[id + nowQtLv.ToString("D2")].name_id); } }
	//description
	public string description{ get{ return TextInfo.GetIns.GetText(dicQt[id + nowQtLv.ToString("D2")].info_id); } }
	//need dragon level
	public int nowQtUpNeedLv{ get{ return dicQt[id + nowQtLv.ToString("D2")].dragon_level; } }
	//need qt task
	public string qualityTask{ get{ return dicQt[id + nowQtLv.ToString("D2")].up_quality_task; } }

	//need item cost
	public List<costClass> propQtList{ 
		get{ 
			return costClass.GetList(dicQt[id + nowQtLv.ToString("D2")].cost); 
		} 
	}
	public int maxNowQtLevel{get{return dicQt[id + nowQtLv.ToString("D2")].dragon_lv;}}

	//current hp
	public int hp{ get{ 
			// Worked example: base hp 500, hp_up 12.5, level 10 gives 12.5 × 9 = 112.5, which
			// Convert.ToInt32 rounds to the even value 112. The quality-row bonus and the star-row
			// bonus at slot 0 are then added. Slots 1, 2 and 3 are used the same way for atk,
			// defense and element.
			int hp = dicInit[id].hp;
			int star = Convert.ToInt32(dicStar[id + nowStarLv].hp_up * (nowLevel - 1));
			int qt = GameLogic.GetDragonAttribute(dicQt[id + nowQtLv.ToString("D2")].nature_up)[0];
			int qt_2 = GameLogic.GetDragonAttribute(dicStar[id + nowStarLv].nature_up)[0];

			return hp + star + qt + qt_2;
		} 
	}
	//current attack
	public int atk{ get{ 
			int atk = dicInit[id].attack;
			int star = Convert.ToInt32(dicStar[id + nowStarLv].attack_up * (nowLevel - 1));
			int qt = GameLogic.GetDragonAttribute(dicQt[id + nowQtLv.ToString("D2")].nature_up)[1];
			int qt_2 = GameLogic.GetDragonAttribute(dicStar[id + nowStarLv].nature_up)[1];
			return atk + star + qt + qt_2;
		} 
	}
	//current defense
	public int defense{ get{ 
			int defense = dicInit[id].defense;
			int star = Convert.ToInt32(dicStar[id + nowStarLv].defense_up * (nowLevel - 1));
			int qt = GameLogic.GetDragonAttribute(dicQt[id + nowQtLv.ToString("D2")].nature_up)[2];
			int qt_2 = GameLogic.GetDragonAttribute(dicStar[id + nowStarLv].nature_up)[2];
			return defense + star + qt + qt_2;
		} 
	}
	//current
	public int element{ 
		get{ 
			int element = dicInit[id].element;
			int star = Convert.ToInt32(dicStar[id + nowStarLv].element_up *(nowLevel - 1));
			int qt = GameLogic.GetDragonAttribute(dicQt[id + nowQtLv.ToString("D2")].nature_up)[3];
			int qt_2 = GameLogic.GetDragonAttribute(dicStar[id + nowStarLv].nature_up)[3];

			return element + star + qt + qt_2; ;
		}
	}

	//ability
	public string ability{ 
		get{
			return ability_int.ToString();
		}
	}
	//ability int
	public int ability_int{ 
		get{
			// The battle-calc rows are fixed by these ids. The formula below weights hp by row 1,
			// atk by row 22, defense by row 3 and element by row 12, then adds the power of every
			// type-1 skill and truncates toward zero.
			PropertyDataClass prop_atk = new PropertyDataClass(1);
			PropertyDataClass prop_def = new PropertyDataClass(22);
			PropertyDataClass prop_hp = new PropertyDataClass(3);
			PropertyDataClass prop_ele = new PropertyDataClass(12);
			int skill = 0;
			for (int i = 0; i < skillId.Count; i++) {
				if (skillId [i].type == 1)
					skill += skillId[i].skill_ability;
			}
			float ability_v = hp * prop_atk.Ratio + atk * prop_def.Ratio + defense * prop_hp.Ratio + element * prop_ele.Ratio + skill;
			return (int)ability_v;
		}
	}

	//根据将要升到的等级，计算战力提升
	private int GetHp(int nowLv)
	{
		int hp = dicInit[id].hp;
		int star = Convert.ToInt32(dicStar[id + nowStarLv].hp_up * (nowLv - 1));
		int qt = GameLogic.GetDragonAttribute(dicQt[id + nowQtLv.ToString("D2")].nature_up)[0];
		int qt_2 = GameLogic.GetDragonAttribute(dicStar[id + nowStarLv].nature_up)[0];

		return hp + star + qt + qt_2;
	}
	private int GetAtk(int nowLv)
	{
		int atk = dicInit[id].attack;
		int star = Convert.ToInt32(dicStar[id + nowStarLv].attack_up * (nowLv - 1));
		int qt = GameLogic.GetDragonAttribute(dicQt[id + nowQtLv.ToString("D2")].nature_up)[1];
		int qt_2 = GameLogic.GetDragonAttribute(dicStar[id + nowStarLv].nature_up)[1];
		return atk + star + qt + qt_2;
	}
	private int GetDefense(int nowLv)
	{
		int defense = dicInit[id].defense;
		int star = Convert.ToInt32(dicStar[id + nowStarLv].defense_up * (nowLv - 1));
		int qt = GameLogic.GetDragonAttribute(dicQt[id + nowQtLv.ToString("D2")].nature_up)[2];
		int qt_2 = GameLogic.GetDragonAttribute(dicStar[id + nowStarLv].nature_up)[2];
		return defense + star + qt + qt_2;
	}
	private int GetElement(int nowLv)
	{
		int element = dicInit[id].element;
		int star = Convert.ToInt32(dicStar[id + nowStarLv].element_up * (nowLv - 1));
		int qt = GameLogic.GetDragonAttribute(dicQt[id + nowQtLv.ToString("D2")].nature_up)[3];
		int qt_2 = GameLogic.GetDragonAttribute(dicStar[id + nowStarLv].nature_up)[3];

		return element + star + qt + qt_2; ;
	}

	//获取 增加战力
	public int GetAbility_int(int nowLv){
		// This mirrors ability_int, but each stat comes from the level-parameterised helpers.
		// Skill power still reflects the current skill levels.
		PropertyDataClass prop_atk = new PropertyDataClass(1);
		PropertyDataClass prop_def = new PropertyDataClass(22);
		PropertyDataClass prop_hp = new PropertyDataClass(3);
		PropertyDataClass prop_ele = new PropertyDataClass(12);
		int skill = 0;
		for (int i = 0; i < skillId.Count; i++) {
			if (skillId [i].type == 1)
				skill += skillId[i].skill_ability;
		}
		float ability_v = (float)GetHp(nowLv) * prop_atk.Ratio + (float)GetAtk(nowLv) * prop_def.Ratio + (float)GetDefense(nowLv) * prop_hp.Ratio +
			(float)GetElement(nowLv) * prop_ele.Ratio + (float)skill;
		return (int)ability_v;
	}

	//max hp
	public int maxHp{ get{ 
			// The maximum stats combine the configured maximum star, quality and level, so rows
			// for those exact keys must exist in the star and quality tables.
			int hp = dicInit[id].hp;
			int star = Convert.ToInt32(dicStar[id + maxStarLv].hp_up * (maxLevel - 1));
			int qt = GameLogic.GetDragonAttribute(dicQt[id + maxQtLv.ToString("D2")].nature_up)[0];
			int qt_2 = GameLogic.GetDragonAttribute(dicStar[id + maxStarLv].nature_up)[0];
			return hp + star + qt + qt_2;
		} }
	//max atk
	public int maxAtk{ get{ 
			int atk = dicInit[id].attack;
			int star = Convert.ToInt32(dicStar[id + maxStarLv].attack_up * (maxLevel - 1));
			int qt = GameLogic.GetDragonAttribute(dicQt[id + maxQtLv.ToString("D2")].nature_up)[1];
			int qt_2 = GameLogic.GetDragonAttribute(dicStar[id + maxStarLv].nature_up)[1];
			return atk + star + qt + qt_2;
		} 
	}
	//max defense
	public int maxDefense{ get{ 
			int defense = dicInit[id].defense;
			int star = Convert.ToInt32(dicStar[id + maxStarLv].defense_up * (maxLevel - 1));
			int qt = GameLogic.GetDragonAttribute(dicQt[id + maxQtLv.ToString("D2")].nature_up)[2];
			int qt_2 = GameLogic.GetDragonAttribute(dicStar[id + maxStarLv].nature_up)[2];
			return defense + star + qt + qt_2;
		} 
	}
	//max element
	public int maxElement{ 
		get{ 
			int element = dicInit[id].element;
			int star = Convert.ToInt32(dicStar[id + maxStarLv].element_up *(maxLevel - 1));
			int qt = GameLogic.GetDragonAttribute(dicQt[id + maxQtLv.ToString("D2")].nature_up)[3];
			int qt_2 = GameLogic.GetDragonAttribute(dicStar[id + maxStarLv].nature_up)[3];

			return element + star + qt + qt_2; ;
		}
	}

	public int getDragonFondTime{
		get{
			// The timer value is truncated to an int. The key must match the one used when the
			// timer was started in the constructor.
			return (int)GameTimer.GetIns.time["dragonFondTime" + id];
		}
	}



}

//战力组成
public class DragonAttribute{
	//战力id
	public string id;
	//战力对应值
	public int val;
}



public class DragonSkillInfo{
	//技能id
	public string skillID;//用于对应技能具体描述信息
	//技能类型
	public int type;//0.普通攻击.1.主动技能.2.被动技能   
	//技能等级
	public int skillLv;//技能等级
	//技能战力
	public int skill_ability;
}



//龙
public class DragonNetInfo
{
	//龙静态id
	public int id;
	//是否拥有
	public bool isActivate;
	//龙等级
	public int nowStarLv;
	//可用的狗粮
	public int usedFood;
	//未使用的狗粮
	public int lastFood;
	//龙的品阶
	public int nowQualityLv;
	//龙的阶级
	public int nowLevel;
	//是否携带
	public bool isEquiped;
	//技能信息
	public List<proto_file.game.dragon.SoulSkillInfo> skillInfo;
	//是否为右侧龙
	public bool isSecond;
	//当前对应宠爱状态
	public int nowFeel;
	//当前抚摸过的次数
	public int fondle_times;

	public int exp;

	public int fondle_time;

	public bool adventure_status;
}

public class DragonInitTable
{
	public string id;
	public int sp;
	public int sp_speed;
	public int move_speed;
	public string unlock_props_id;
	public int unlock_dragon_star;
	public int dragon_element;
	public int attack;
	public int defense;
	public int hp;
	public int element;
}

/// <summary>
/// Rows are keyed by dragon id plus a 3-digit level. cost is text holding a running exp total and
/// is converted to an int on every read.
/// </summary>
public class DragonLevelTable
{
	public string id;
	public string cost;
}

public class DragonFeelTable
{
	public string id;
	public float heart;
	public int level;
	public string icon;
	public string name;
	public string effect;
	public int caress_times;
	public string caress_exp;
	public int drop_id;
}

/// <summary>
/// Rows are keyed by dragon id plus the unpadded star level. nature_up is parsed into four bonus
/// slots (hp, atk, defense, element), and the *_up fields are growth per level above 1.
/// </summary>
public class DragonStarTable
{
	public string id;
	public string cost_food;
	public string cost;
	public string head_id;
	public string view_id;
	public string model;
	public string skill;
	public string nature_up;
	public float hp_up;
	public float attack_up;
	public float defense_up;
	public float element_up;
	public string gun_id;
	public string hurt_fix;
}

/// <summary>
/// Rows are keyed by dragon id plus a 2-digit quality. dragon_level is exposed as nowQtUpNeedLv and
/// dragon_lv as maxNowQtLevel, the level cap for this quality.
/// </summary>
public class DragonQualityTable
{
	public string id;
	public string name_id;
	public string info_id;
	public int dragon_level;
	public string up_quality_task;
	public string cost;
	public int dragon_lv;
	public string nature_up;
}

//mail view use battle limit
public class AttValData
{
	public int max_Hp;
	public int max_ATK;
	public int max_Defense;
	public int max_Element;
}

//龙的宠爱状态结构
public class DragonFeelLvData{
	//lv
	public int feelLv;
	//id
	public string feelId;
}
