/*
 * Runs the client side of the dragon feature. Request methods build an OperateDragonRequest (or an
 * empty DragonListResponse), serialize it with Serialize.GetProtocolBuffer and send it through
 * MessageManager with a NetCall callback. The matching *_NetCall handler deserializes the reply,
 * updates dragon state through Dragon_Base_NetCall or by rebuilding GameData.me.dragonNetInfo,
 * fires the Delegate hooks and calls Bagpack_Init. Other helpers parse ';' and '|' separated
 * config strings, look up localized text, open UI layers by name and answer whether a dragon can
 * level, star up, fondle or unlock. State is shared through AttributeData.GetIns, GameData.me and
 * static fields on DragonMainAll, so some handlers read the old values before Dragon_Base_NetCall
 * overwrites them.
 */
using System;
using System.Collections.Generic;
using proto_file.game.dragon;

public static partial class GameLogic
{

	/// <summary>
	/// Asks the server for the dragon list. The reply goes to Dragon_List_NetCall, which hands it
	/// to Dragon_Init_NetCall.
	/// </summary>
	public static void Dragon_Init()
    {
        Dragon_Player_Socket(11201, Dragon_List_NetCall);
    }

	/// <summary>
	/// Sends an Unlock operation for the given dragon. Its reply handler also opens the activation
	/// panel with type 1.
	/// </summary>
	public static void Dragon_Unlock(int dragonId)
	{
		Dragon_Operate_Socket(11202, dragonId, EDragonType.Unlock, Dragon_Activate_NetCall);
	}

	/// <summary>
	/// Sends the same Unlock request as Dragon_Unlock, but its reply handler skips opening the
	/// activation panel.
	/// </summary>
	public static void Dragon_Unlock_Simple(int dragonId)
	{
		Dragon_Operate_Socket(11202, dragonId, EDragonType.Unlock, Dragon_Activate_NetCall_Simple);
	}

	/// <summary>
	/// foodIdList and foodCountList are parallel lists matched by index. The target is
	/// GameData.me.currentDragon converted to int, not a parameter.
	/// </summary>
	public static void Dragon_LevelUp(List<Int32> foodIdList, List<Int32> foodCountList)
	{
		Dragon_LevelUp_Socket(11202, Convert.ToInt32(GameData.me.currentDragon), foodIdList, foodCountList, Dragon_LvUp_NetCall);
	}

	/// <summary>
	/// Sends the count and item id for GameData.me.currentDragon. The reply handler works out how
	/// much the feel effect and fondle count changed.
	/// </summary>
	public static void Dragon_FeelUp(Int32 uplevelCount, Int32 itemid, List<costClass> list)
	{
		Dragon_FeelUp_Socket(11202, Convert.ToInt32(GameData.me.currentDragon), uplevelCount, itemid, Dragon_FeelUp_NetCall);
	}

	public static void Dragon_Fondle()
	{
		Dragon_Operate_Socket(11202, Convert.ToInt32(GameData.me.currentDragon), EDragonType.Fondle, Dragon_Fondle_NetCall);
	}

	/// <summary>
	/// The cost is checked on the client before anything is sent.
	/// </summary>
	public static void Dragon_QualityUp(List<costClass> list)
	{
		ItemClassBase errormsg = null;
		// On a shortfall, CheckCostEnough reports the missing item through errormsg.
		if (!Client.CheckCostEnough(list, out errormsg))
		{
			// The warning shows the missing item's name plus a localized text. Confirming it opens
			// the layer named by the item's Link. The method then returns, so no request goes out.
			CPermanentUI.getPerInstance.newWarningLayer(errormsg.Name + TextClientInfo.GetIns.GetText("100001"), WarningLayerID.Determine, delegate()
			{
				CPermanentUI.getPerInstance.upLayerUp(errormsg.Link);
			}, null, null);
			return;
		}
		Dragon_Operate_Socket(11202, Convert.ToInt32(GameData.me.currentDragon), EDragonType.QualityUp, Dragon_QualityUp_NetCall);
	}

	public static void Dragon_StarUp(int dragonId)
	{
		Dragon_Operate_Socket(11202, dragonId, EDragonType.StarsPlus, Dragon_StarUp_NetCall);
	}

	public static void Dragon_StarUp_Simple(int dragonId)
	{
		Dragon_Operate_Socket(11202, dragonId, EDragonType.StarsPlus, Dragon_StarUp_NetCall_Simple);
	}

	public static void Equiped(string dragonId)
	{
		Dragon_Operate_Socket(11202, Convert.ToInt32(dragonId), EDragonType.Equiped, Dragon_Equiped_NetCall);
	}

	/// <summary>
	/// Uses the same cost guard as Dragon_QualityUp. The request goes through Dragon_Soul_Socket,
	/// and the reply comes back as a full dragon list in Dragon_SoulUp_NetCall.
	/// </summary>
	public static void DragonSkill_Up(Int32 soulskill_id, List<costClass> list)
	{
		ItemClassBase errormsg = null;
		if (!Client.CheckCostEnough(list, out errormsg))
		{
			CPermanentUI.getPerInstance.newWarningLayer(errormsg.Name + TextClientInfo.GetIns.GetText("100001"), WarningLayerID.Determine, delegate()
			{
				CPermanentUI.getPerInstance.upLayerUp(errormsg.Link);
			}, null, null);
			return;
		}
		Dragon_Soul_Socket(11203, Convert.ToInt32(GameData.me.currentDragon), soulskill_id, Dragon_SoulUp_NetCall);
	}

    /// <summary>
	/// 返回龙的ID
	/// </summary>
	/// <param name="dragonId">当前显示龙的ID</param>
	/// <param name="isForward">是否向前翻页,否则就是后翻页</param>
	/// <returns>新一条龙的ID</returns>
	public static string GetDragonForwardIndex(string dragonId, bool isForward)
	{
		int count = -1;
		int i = 0;
		// Finds the index of dragonId in myDragonList. On duplicates the last match wins. If there
		// is no match, i stays 0, so paging starts from the first dragon.
		for (int j = 0; j < AttributeData.GetIns.myDragonList.Count; j++)
		{
			if (AttributeData.GetIns.myDragonList[j] == dragonId)
			{
				i = j;
			}
		}
		// Count is added before the modulo so stepping back from index 0 wraps instead of going
		// negative. With 5 dragons, going back from 0 gives 0-1+5=4, and 4%5=4 (the last dragon).
		// Going forward from 4 gives 4+1+5=10, and 10%5=0. An empty list makes the modulo throw
		// DivideByZeroException.
		count = i + (!isForward ? -1 : 1) + AttributeData.GetIns.myDragonList.Count;
		count %= AttributeData.GetIns.myDragonList.Count;
		return AttributeData.GetIns.myDragonList[count];
	}

	/// <summary>
	/// This and the other Create* methods open a UI layer by its name through newDynamicLayer.
	/// </summary>
	public static void CreateDragonLevel()
	{
		CPermanentUI.getPerInstance.newDynamicLayer("DragonLevelPanel");
	}

	public static void CreateDragonQuality()
	{
		CPermanentUI.getPerInstance.newDynamicLayer("DragonQualityPanel");
	}

	public static void CreateDragonStar()
	{
		CPermanentUI.getPerInstance.newDynamicLayer("DragonStarPanel");
	}

    public static void CreateDragonShow()
	{
		CPermanentUI.getPerInstance.newDynamicLayer("DragonShowPanel");
	}

	public static void CreateDragonSkill()
	{
		CPermanentUI.getPerInstance.newDynamicLayer("DragonSkillPanel");
	}

    public static void CreateDragonFrom()
    {
        CPermanentUI.getPerInstance.newDynamicLayer("DragonFromPanel");
    }

	public static void CreateDragonActivate(int iType)
	{
		// The static type is set before the layer is created, so the value is already in place
		// when the panel is built.
		DragonActivate.type = iType;

		CPermanentUI.getPerInstance.newDynamicLayer("DragonActivatePanel");
	}

	public static void CreateDragonElement()
	{
		CPermanentUI.getPerInstance.newDynamicLayer("DragonElementPanel");
	}

	public static void CreateDragonFeelInfo()
	{
		CPermanentUI.getPerInstance.newDynamicLayer("DragonFeel");
	}

	/// <summary>
	/// Parses a ';' separated config string into a list. The value "0" means empty, and empty
	/// entries are dropped, so "a;;b" gives ["a","b"].
	/// </summary>
	public static List<string> GetList(string str)
	{
		List<string> a = new List<string>();
		if (str != "0")
		{
			string[] strArray = str.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
			for (int i = 0; i < (int)strArray.Length; i++)
			{
				a.Add(strArray[i]);
			}
		}
		return a;
	}

	/// <summary>
	/// Each ';' entry is "skillID|type". The level is fixed at 1, and the ability value comes from
	/// the skill table row keyed by skillID plus a two-digit level. For example, skill "5001" looks
	/// up "500101". An entry with fewer than two '|' parts throws IndexOutOfRangeException.
	/// </summary>
	public static List<DragonSkillInfo> GetSkillList(string str)
	{
		List<DragonSkillInfo> a = new List<DragonSkillInfo>();
		if (str != "0")
		{
			string[] strArray = str.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
			for (int i = 0; i < (int)strArray.Length; i++)
			{
				string[] strArrays = strArray[i].Split(new char[] { '|' }, StringSplitOptions.RemoveEmptyEntries);
				DragonSkillInfo obj = new DragonSkillInfo()
				{
					skillID = strArrays[0],
					type = Convert.ToInt32(strArrays[1]),
					skillLv = 1
				};
				DragonSkillStrcutInfo skillInfo = new DragonSkillStrcutInfo(obj.skillID + obj.skillLv.ToString("D2"));
				obj.skill_ability = skillInfo.m_iSkillFight;
				a.Add(obj);
			}
		}
		return a;
	}

	/// <summary>
	/// Each ';' entry is "id|val" with an integer value. "0" gives an empty list.
	/// </summary>
	private static List<DragonAttribute> GetAttList(string str)
	{
		List<DragonAttribute> a = new List<DragonAttribute>();
		if (str != "0")
		{
			string[] strArray = str.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
			for (int i = 0; i < (int)strArray.Length; i++)
			{
				string[] strArrays = strArray[i].Split(new char[] { '|' }, StringSplitOptions.RemoveEmptyEntries);
				DragonAttribute obj = new DragonAttribute()
				{
					id = strArrays[0],
					val = Convert.ToInt32(strArrays[1])
				};
				a.Add(obj);
			}
		}
		return a;
	}

	/// <summary>
	/// Returns the summed values as [hp, attack, defense, element attack]. Index order is fixed by
	/// the switch below.
	/// </summary>
	public static Int32[] GetDragonAttribute(string str)
	{
		int[] num = new int[4];
		List<DragonAttribute> attList = new List<DragonAttribute>();
		attList = GameLogic.GetAttList(str);
		for (int i = 0; i < attList.Count; i++)
		{
			// The attribute type is the second-to-last pair of digits of the id, the inverse of
			// GetAttId. For example, 120201/100=1202, and 1202%100=2. Types outside the four cases
			// are ignored.
			EAttributeType num1 = (EAttributeType)(Convert.ToInt32(attList[i].id) / 100 % 100);
			switch (num1)
			{
				case EAttributeType.Hp:
				{
					num[0] = num[0] + attList[i].val;
					break;
				}
				case EAttributeType.Attack:
				{
					num[1] = num[1] + attList[i].val;
					break;
				}
				case EAttributeType.Defense:
				{
					num[2] = num[2] + attList[i].val;
					break;
				}
				case EAttributeType.ElementAtk:
				{
					num[3] = num[3] + attList[i].val;
					break;
				}
			}
		}
		return num;
	}

	public static int GetAttId(EAttributeType type)
	{
		// Builds an attribute id from a type. Type 3 gives 120000+300+1=120301, which
		// GetDragonAttribute decodes back to 3.
		int a = 120000 + (int)type * 100 + 1;
		return a;
	}

	public static void DragonRedPoint()
	{
		// Only ever turns the dragon prompt on. Nothing here clears it when the flag is false.
		if (AttributeData.GetIns.isDragonRedPoint)
		{
			CPermanentUI.getPerInstance.setPromptType(Prompt_ID.dragon);
		}
	}

	public static bool IsCanCostUpLevel(string skillId,int skillNowLv)
	{
		// The row key is the skill id followed by the current level as two digits. Skill "3001" at
		// level 5 reads row "300105", and its learn_cost is the price of the next upgrade.
		string skillInfoId = skillId + skillNowLv.ToString("D2");
		Buff_Role buff_Role = new Buff_Role(skillInfoId);
		if (Client.CheckCostEnough(costClass.GetList(buff_Role.learn_cost)))
		{
			return true;
		}
		return false;
	}

	public static int GetAddAbility(string skillId,int skillNowLv)
	{
		// Reads skill_fight from the same row format as IsCanCostUpLevel: skill id plus two-digit
		// current level.
		string skillInfoId = skillId + skillNowLv.ToString("D2");
		Buff_Role buff_Role = new Buff_Role(skillInfoId);
		return buff_Role.skill_fight;
	}

	public static string GetElementTxt(int type)
	{
		string str = null;
		// Types 0 to 6 map to localized texts. Any other value returns null.
		switch (type)
		{
			case 0:
			{
				str = TextClientInfo.GetIns.GetText("100010");
				break;
			}
			case 1:
			{
				str = TextClientInfo.GetIns.GetText("100011");
				break;
			}
			case 2:
			{
				str = TextClientInfo.GetIns.GetText("100012");
				break;
			}
			case 3:
			{
				str = TextClientInfo.GetIns.GetText("100013");
				break;
			}
			case 4:
			{
				str = TextClientInfo.GetIns.GetText("100014");
				break;
			}
			case 5:
			{
				str = TextClientInfo.GetIns.GetText("100015");
				break;
			}
			case 6:
			{
				str = TextClientInfo.GetIns.GetText("100016");
				break;
			}
		}
		return str;
	}

	public static string GetFeelTxt(int type)
	{
		string str = null;
		// Type 1 yields an empty string, types 2 to 7 yield localized texts, and any other value
		// returns null.
		switch (type)
		{
			case 1:
			{
				str = string.Empty;
				break;
			}
			case 2:
			{
				str = TextClientInfo.GetIns.GetText("920101");
				break;
			}
			case 3:
			{
				str = TextClientInfo.GetIns.GetText("920102");
				break;
			}
			case 4:
			{
				str = TextClientInfo.GetIns.GetText("920103");
				break;
			}
			case 5:
			{
				str = TextClientInfo.GetIns.GetText("920104");
				break;
			}
			case 6:
			{
				str = TextClientInfo.GetIns.GetText("920105");
				break;
			}
			case 7:
			{
				str = TextClientInfo.GetIns.GetText("920106");
				break;
			}
		}
		return str;
	}

	public static void SetDragonBarUI(string dragonId,float fAdd, int level, int starLv, int qtLv, List<proto_file.game.dragon.SoulSkillInfo> skillList
        ,UISlider hpBar,UISlider atkBar,UISlider defenseBar,UISlider elementBar)
	{
		// Builds a temporary DragonDataClass from the given id and levels only to read its stats.
		// The live dragon data is not touched.
		DragonDataClass a = new DragonDataClass(dragonId,level, starLv, qtLv, false, false, false, skillList);
		// Each bar's length is the dragon's max stat divided by the largest value of that stat, so
		// bars compare across dragons. A maxHp of 500 against a largest value of 1000 gives length
		// 0.5.
		float hp = (float)a.maxHp / (float)AttributeData.GetIns.maxTypeVal.max_Hp;
		float atk = (float)a.maxAtk / (float)AttributeData.GetIns.maxTypeVal.max_ATK;
		float defense= (float)a.maxDefense / (float)AttributeData.GetIns.maxTypeVal.max_Defense;
		float element = (float)a.maxElement / (float)AttributeData.GetIns.maxTypeVal.max_Element;
        // Only hpBar is null-checked. The other three bars are used without their own check, so
        // they must be non-null whenever hpBar is.
        if (hpBar!=null)
        {
            // The fill is the current stat scaled by (1+fAdd) over the dragon's max. With hp 200,
            // fAdd 0.1 and maxHp 500, that is 220/500 = 0.44.
            SetBarMaxLength(hpBar, hp,  a.hp* (1f+fAdd), a.maxHp);
            SetBarMaxLength(atkBar, atk, a.atk * (1f+fAdd), a.maxAtk);
            SetBarMaxLength(defenseBar,defense, a.defense * (1f+fAdd), a.maxDefense);
            SetBarMaxLength(elementBar, element,  a.element * (1f+fAdd), a.maxElement);
        }
	}

	private static void SetBarMaxLength(UISlider bar, float x_max,float nowVal, int maxVal)
	{
		// Only the x scale changes, stretching the slider to the length computed by
		// SetDragonBarUI.
		bar.gameObject.transform.localScale=new UnityEngine.Vector3(x_max,1f,1f);
		// The division is float, so a maxVal of 0 gives Infinity or NaN rather than an exception.
		bar.value = (float)nowVal / (float)maxVal;
	}

    public static List<List<Int32>> GetElementRestraint(int elementType)
	{
		// Element types 1 to 6 read their restraint string from BaseConfig. Any other type gets
		// "0", which yields an empty list.
		string str = GetRestraintString(elementType);
		List<List<Int32>> a = new List<List<int>>();
		if (str != "0")
		{
			// Each ';' group becomes one list of ints from its '|' parts, so "1|2;3" gives
			// [[1,2],[3]].
			string[] strArray = str.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
			for (int i = 0; i < (int)strArray.Length; i++)
			{
				string[] strArrays = strArray[i].Split(new char[] { '|' }, StringSplitOptions.RemoveEmptyEntries);
				List<Int32> nums = new List<int>();
				for (int j = 0; j < (int)strArrays.Length; j++)
				{
					nums.Add(Convert.ToInt32(strArrays[j]));
				}
				a.Add(nums);
			}
		}
		return a;
	}

	private static string GetRestraintString(int elementType)
	{
		switch (elementType)
		{
			case 1:
			{
				return BaseConfig.GetIns.element_1_restraint;
			}
			case 2:
			{
				return BaseConfig.GetIns.element_2_restraint;
			}
			case 3:
			{
				return BaseConfig.GetIns.element_3_restraint;
			}
			case 4:
			{
				return BaseConfig.GetIns.element_4_restraint;
			}
			case 5:
			{
				return BaseConfig.GetIns.element_5_restraint;
			}
			case 6:
			{
				return BaseConfig.GetIns.element_6_restraint;
			}
		}
		return "0";
	}

    public static void OpenDragon(EDragonOpenType type)
	{
		// Only DragonGuide changes the current dragon, resetting it to the first owned one. The
		// other types keep whatever currentDragon the caller set. Every type ends by opening
		// DragonMain.
		switch (type)
		{
			case EDragonOpenType.DragonCommon:
			{
				break;
			}
		    case EDragonOpenType.DragonGuide:
			{
				AttributeData.GetIns.currentDragon = AttributeData.GetIns.myDragonList[0];
				break;
			}
		}
		CPermanentUI.getPerInstance.newDynamicLayer("DragonMain");
	}

	public static void OpenDesignatedDragon(string dragonId)
	{
		// The dragon is chosen before OpenDragon, which leaves currentDragon alone for this type.
		AttributeData.GetIns.currentDragon = dragonId;
		OpenDragon(EDragonOpenType.DragonDesignated);
	}

	public static void DragonQtBack(string dragonId)
	{
		AttributeData.GetIns.currentDragon = dragonId;
		// The flag is set before the layer opens, so it is already true when DragonMain is built.
		DragonMainAll.isQtBack = true;
		OpenDragon(EDragonOpenType.DragonBack);
	}

	public static int IsDragonCanUpStar()
	{
		// Checks the first owned dragon, not currentDragon.
		DragonDataClass a = AttributeData.GetIns.GetCurrentDragon(AttributeData.GetIns.myDragonList[0]);
		int num;
		// Returns 1 when the star level is not 1. Otherwise it returns -1 if either the star cost
		// or the food cost is short, and 0 when both are enough.
		if (a.nowStarLv != 1)
		{
			num = 1;
		}
		else
		{
			if (!Client.CheckCostEnough(a.propStarList))
			{
				num = -1;
			}
			else
			{
				num = !Client.CheckCostEnough(a.propFoodList) ? -1 : 0;
			}
		}
		return num;
	}

	public static int IsDragonCanFondle()
	{
		DragonDataClass a = AttributeData.GetIns.GetCurrentDragon(AttributeData.GetIns.myDragonList[0]);
		// Follows feel level to feelId to the feel table row. A missing key in either dictionary
		// throws.
		string str = AttributeData.GetIns.dicFeelLevel[a.feelLv].feelId;
		DragonFeelTable dragonFeelTable = AttributeData.GetIns.dicDragonsFeel[str];
		// Returns 0 once fondle_times has reached caress_times, and 1 while it is below.
		return (a.fondle_times >= dragonFeelTable.caress_times ? 0 : 1);
	}

	public static int IsDragonCanUpQt()
	{
		int num;
		// Unlike the star and fondle checks, this uses currentDragon.
		DragonDataClass a = AttributeData.GetIns.GetCurrentDragon(AttributeData.GetIns.currentDragon);
		if (a.nowQtLv > 0)
		{
			num = 1;
		}
		else
		{
			if (!Client.CheckCostEnough(a.propQtList))
			{
				num = -1;
			}
			else
			{
				// The first entry of qualityTask is taken as the task id. A qualityTask of "0"
				// gives an empty list, and strs[0] then throws.
				List<string> strs = GameLogic.GetList(a.qualityTask);
				if (!AttributeData.GetIns.taskDragonAdvDic.ContainsKey(Convert.ToInt32(strs[0])))
				{
					num = 1;
				}
				else
				{
					TaskMainDataClass item = AttributeData.GetIns.taskDragonAdvDic[Convert.ToInt32(strs[0])];
					if (item.BeDone)
					{
						num = 1;
					}
					else
					{
						// The task's RealTarget is read as a level id, and that level's cost
						// decides the last check.
						int num1 = Convert.ToInt32(item.RealTarget);
						GameLevel bv = new GameLevel(num1.ToString());
						// The cost must have exactly two parts, which are joined into one cost
						// string and parsed by costClass.GetList. Any other count returns 1.
						if (bv.cost.Count != 2)
						{
							num = 1;
						}
						else
						{
							string str = string.Concat("1|", bv.cost[0], "|", bv.cost[1]);
							num = (Client.CheckCostEnough(costClass.GetList(str)) ? 0 : -1);
						}
					}
				}
			}
		}
		return num;
	}

	public static int CalculateExp(string dragonId, int tempExp)
	{
		int num = 0;
		// Walks the level table with keys of dragonId plus a three-digit level starting at 001. It
		// stops at the first level whose cost tempExp has not reached.
		for (int i = 0; i < AttributeData.GetIns.dicDragonsLevel.Count; i++)
		{
			int num1 = Convert.ToInt32(AttributeData.GetIns.dicDragonsLevel[dragonId + (i + 1).ToString("D3")].cost);
			// With costs 100, 300 and 600 and tempExp 350, the loop breaks at i=2 and returns 2.
			// If no break happens, the method returns 0.
			if (tempExp < num1)
			{
				if (num < i)
				{
					num = i;
				}
				break;
			}
		}
		return num;
	}

    public static bool DragonStarOutId(out string iDragonId)
    {
        // Scans the activated dragons in list order and reports the first one that is below max
        // stars with both star and food costs covered. Otherwise it outputs an empty id and
        // returns false.
        for (int i = 0; i < AttributeData.GetIns.myDragonActivateList.Count; i++)
        {
            DragonDataClass a = AttributeData.GetIns.GetCurrentDragon(AttributeData.GetIns.myDragonActivateList[i]);
            if (a.nowStarLv < a.maxStarLv)
            {
                List<costClass> list = a.propStarList; 
                List<costClass> dragonCost = a.propFoodList; 
                if (Client.CheckCostEnough(list) && Client.CheckCostEnough(dragonCost))
                {
                    iDragonId = AttributeData.GetIns.myDragonActivateList[i];
                    return true;
                }
            }
        }
        iDragonId = string.Empty;
        return false;
    }

    public static bool DragonQtOutId(out string iDragonId)
    {
        for (int i = 0; i < AttributeData.GetIns.myDragonActivateList.Count; i++)
        {
            DragonDataClass a = AttributeData.GetIns.GetCurrentDragon(AttributeData.GetIns.myDragonActivateList[i]);
            // A dragon qualifies only when it is below max level and has reached maxNowQtLevel,
            // and its quality cost is covered.
            if (a.nowLevel < a.maxLevel&&a.nowLevel>=a.maxNowQtLevel)
            {
                List<costClass> list = a.propQtList; 
                if (Client.CheckCostEnough(list))
                {
                    iDragonId = AttributeData.GetIns.myDragonActivateList[i];
                    return true;
                }
            }
        }
        iDragonId = string.Empty;
        return false;
    }

    public static bool DragonFondleOutId(out string iDragonId)
    {
        for (int i = 0; i < AttributeData.GetIns.myDragonActivateList.Count; i++)
        {
            DragonDataClass a = AttributeData.GetIns.GetCurrentDragon(AttributeData.GetIns.myDragonActivateList[i]);
            // Reports the first activated dragon with a positive fondle_times. No cost is checked.
            if (a.fondle_times>0)
            {
               
                    iDragonId = AttributeData.GetIns.myDragonActivateList[i];
                    return true;
            }
        }
        iDragonId = string.Empty;
        return false;
    }

    public static bool Is_DragonUnlock(string DragonId)
    {
        DragonDataClass a = AttributeData.GetIns.GetCurrentDragon(DragonId);
        // True only for a dragon that is not yet activated and whose unlock cost is covered.
        if (!a.isActivate)
        {
            if (Client.CheckCostEnough(a.propUnlockList))
            {
                return true;
            }
        }
        return false;
    }

    public static bool Is_DragonStar(string DragonId,out int costVal)
    {
        DragonDataClass a = AttributeData.GetIns.GetCurrentDragon(DragonId);
        if (a.isActivate&&(a.nowStarLv < a.maxStarLv))
        {
            if (Client.CheckCostEnough(a.propStarList) && Client.CheckCostEnough(a.propFoodList))
            {
                // costVal is the Count of the first item in the star cost. It is set to 0 whenever
                // the method returns false.
                List<ItemClassBase> starCast = AttributeData.GetIns.GetItemClassByCostStr(a.propStarList);
                costVal=starCast[0].Count;
                return true;
            }
        }
        costVal = 0;
        return false;
    }

    static void Dragon_Player_Socket(int proid, NetCall nc)
    {
        // The request body is an empty DragonListResponse.
        DragonListResponse msg = new DragonListResponse();
        byte[] doparam = null;
        doparam = Serialize.GetProtocolBuffer<DragonListResponse>(msg);
        MessageManager.instance.SendMessageToGameSvr(proid, doparam, nc, true);
    }

    static void Dragon_Operate_Socket(int proid, int dragon_id,EDragonType type, NetCall nc)
    {
        OperateDragonRequest msg = new OperateDragonRequest();
        msg.dragon_id = dragon_id;
        // The enum value is sent as its int.
        msg.type = (int)type;
        byte[] doparam = null;
        doparam = Serialize.GetProtocolBuffer<OperateDragonRequest>(msg);
        MessageManager.instance.SendMessageToGameSvr(proid, doparam, nc, true);
    }

    static void Dragon_LevelUp_Socket(int proid, int dragon_id, List<Int32> foodIdList, List<Int32> foodCountList, NetCall nc)
    {
        OperateDragonRequest msg = new OperateDragonRequest();
        msg.dragon_id = dragon_id;
        msg.type = 4;
        // foodCountList is indexed with the same i as foodIdList, so it must be at least as long.
        for (int i = 0; i < foodIdList.Count; i++)
        {
            DragonFood food = new DragonFood();
            food.foodid = foodIdList[i];
            food.count = foodCountList[i];
            msg.food_list.Add(food);
        }
        byte[] doparam = null;
        doparam = Serialize.GetProtocolBuffer<OperateDragonRequest>(msg);
        MessageManager.instance.SendMessageToGameSvr(proid, doparam, nc, true);
    }

    /// <summary>
    /// Sends the count and itemid fields that Dragon_FeelUp passes in.
    /// </summary>
    static void Dragon_FeelUp_Socket(int proid, int dragon_id, int count, int itemid, NetCall nc)
    {
        OperateDragonRequest msg = new OperateDragonRequest();
        msg.dragon_id = dragon_id;
        msg.type = 8;
        msg.count = count;
        msg.itemid = itemid;
        byte[] doparam = null;
        doparam = Serialize.GetProtocolBuffer<OperateDragonRequest>(msg);
        MessageManager.instance.SendMessageToGameSvr(proid, doparam, nc, true);
    }

    static void Dragon_Activate_NetCall(byte[] msg)
    {
        OperateDragonResponse info = Serialize.GetByteBuffer<OperateDragonResponse>(msg);
        // A null result from deserializing leaves all state untouched.
        if (info != null)
        {
            // Dragon state is updated before the panel opens and before subscribers run, so they
            // see the new data.
            Dragon_Base_NetCall(info);
            CreateDragonActivate(1);
            if (Delegate.Dragon_Net_Prepared != null)
            {
                // dragonChangeId is set before the hook fires, so subscribers can tell which
                // dragon changed. The check for id 201 runs only when the hook has subscribers.
                AttributeData.GetIns.dragonChangeId = info.dragon_info.id.ToString();
                Delegate.Dragon_Net_Prepared();
                if (info.dragon_info.id == 201)
                {
                    Debuger.Log(info.dragon_info.id + "判断解锁第一条龙黑锋.///////////////////////////201");
                    GameLogic.GetFriendInfo();
                }
               
            }
            // Unless DragonUnlock is already in newbieGuideList, unlocking calls
            // SetNewbieGuideOver(0).
            if (!AttributeData.GetIns.newbieGuideList.Contains(ENewbieModule.DragonUnlock))
            {
                SetNewbieGuideOver(0);
            }
            Bagpack_Init();
        }
    }

    /// <summary>
    /// Same flow as Dragon_Activate_NetCall, minus opening the activation panel.
    /// </summary>
    static void Dragon_Activate_NetCall_Simple(byte[] msg)
    {
        OperateDragonResponse info = Serialize.GetByteBuffer<OperateDragonResponse>(msg);
        if (info != null)
        {
            Dragon_Base_NetCall(info);
            if (Delegate.Dragon_Net_Prepared != null)
            {
                AttributeData.GetIns.dragonChangeId = info.dragon_info.id.ToString();
                Delegate.Dragon_Net_Prepared();
                if (info.dragon_info.id == 201)
                {
                    Debuger.Log(info.dragon_info.id + "判断解锁第一条龙黑锋.///////////////////////////201");
                    GameLogic.GetFriendInfo();
                }
               
            }
            if (!AttributeData.GetIns.newbieGuideList.Contains(ENewbieModule.DragonUnlock))
            {
                SetNewbieGuideOver(0);
            }
            Bagpack_Init();
        }
    }

    static void Dragon_List_NetCall(byte[] msg)
    {

        DragonListResponse info = Serialize.GetByteBuffer<DragonListResponse>(msg);
        if (info != null)
        {
            Dragon_Init_NetCall(info);
        }
    }

    static void Dragon_SoulUp_NetCall(byte[] msg)
    {
        DragonListResponse info = Serialize.GetByteBuffer<DragonListResponse>(msg);
        if (info!=null)
        {
            // The reply holds the full list, so the cache is cleared and rebuilt under each dragon
            // id as a string.
            GameData.me.dragonNetInfo.Clear();
            foreach (DragonInfo h in info.dragon_list)
            {
                DragonNetInfo dragonNetInfo = new DragonNetInfo();
                dragonNetInfo.id = h.id;
                dragonNetInfo.isActivate = h.isget;
                dragonNetInfo.nowStarLv = h.stars;
                dragonNetInfo.usedFood = h.used_food;
                dragonNetInfo.lastFood = h.last_food;
                dragonNetInfo.nowQualityLv = h.quality;
                dragonNetInfo.nowLevel = h.level;
                dragonNetInfo.isEquiped = h.ison;
                dragonNetInfo.skillInfo = h.skills;
                dragonNetInfo.isSecond = h.is_second;
                // Favorability is doubled, truncated and shifted by one. Favorability 0 gives 1,
                // and 1.5 gives 4.
                dragonNetInfo.nowFeel = (int)(h.favorability * 2f) + 1;
                dragonNetInfo.fondle_times = h.fondle_times;
                dragonNetInfo.exp = h.exp;
                dragonNetInfo.adventure_status = h.adventure_status;
                // A zero fondle_time is skipped, leaving the new DragonNetInfo's default value.
                if (h.fondle_time!=(uint)0)
                    dragonNetInfo.fondle_time = h.fondle_time;
                GameData.me.dragonNetInfo.Add(h.id.ToString(), dragonNetInfo);
            }
            if (Delegate.Dragon_Net_Prepared != null)
            {
                // Since every dragon was refreshed, the changed id is set to the current dragon.
                AttributeData.GetIns.dragonChangeId = AttributeData.GetIns.currentDragon;
                Delegate.Dragon_Net_Prepared();
            }
            if (Delegate.Soul_Net_Prepared != null)
            {
                Delegate.Soul_Net_Prepared();
            }
            Bagpack_Init();
            // A localized notice is shown after both hooks and the bag refresh.
            CPermanentUI.getPerInstance.newWarningTimeLayer(TextClientInfo.GetIns.GetText("200007"));
        }
    }

    static void Dragon_Equiped_NetCall(byte[] msg)
    {
        OperateDragonResponse info = Serialize.GetByteBuffer<OperateDragonResponse>(msg);
        if (info != null)
        {
            Dragon_Base_NetCall(info);
            // Equipping fires Dragon_Init_Prepared rather than Dragon_Net_Prepared.
            if (Delegate.Dragon_Init_Prepared != null)
            {
                Delegate.Dragon_Init_Prepared();
            }
            Bagpack_Init();
        }
    }

    static void Dragon_LvUp_NetCall(byte[] msg)
    {
        OperateDragonResponse info = Serialize.GetByteBuffer<OperateDragonResponse>(msg);
        if (info != null)
        {
            // The new level is compared with the stored level before Dragon_Base_NetCall
            // overwrites it. Moving that call above this check would hide every level-up.
            if (info.dragon_info.level > AttributeData.GetIns.GetCurrentDragon(info.dragon_info.id.ToString()).nowLevel)
            {
                DragonMainAll.upEffectType = EDragonEffect.UpLevel;
                if (Delegate.Dragon_UpEffect_Prepared != null)
                {
                    Delegate.Dragon_UpEffect_Prepared();
                }
            }
            Dragon_Base_NetCall(info);
            if (Delegate.Dragon_Net_Prepared != null)
            {
                AttributeData.GetIns.dragonChangeId = info.dragon_info.id.ToString();
                Delegate.Dragon_Net_Prepared();
            }
            Bagpack_Init();
            // The feed flag is cleared after the update and before Dragon_LvUp_Prepared runs.
            DragonMainAll.isFeedFoodLevel = false;
            if (Delegate.Dragon_LvUp_Prepared != null)
            {
                Delegate.Dragon_LvUp_Prepared();
            }
        }
    }

    static void Dragon_FeelUp_NetCall(byte[] msg)
    {
        OperateDragonResponse info = Serialize.GetByteBuffer<OperateDragonResponse>(msg);
        if (info != null)
        {
            // The feel effect and fondle count of the current dragon are read before
            // Dragon_Base_NetCall, so the gains can be measured afterwards.
            float last = float.Parse(AttributeData.GetIns.GetCurrentDragon(AttributeData.GetIns.currentDragon).feelEffect);
            int lfondle_times = AttributeData.GetIns.GetCurrentDragon(AttributeData.GetIns.currentDragon).fondle_times;
            Dragon_Base_NetCall(info);
            if (Delegate.Dragon_Net_Prepared != null)
            {
                AttributeData.GetIns.dragonChangeId = info.dragon_info.id.ToString();
                Delegate.Dragon_Net_Prepared();
            }
            Bagpack_Init();
            float now = float.Parse(AttributeData.GetIns.GetCurrentDragon(AttributeData.GetIns.currentDragon).feelEffect);
            int nfondle_times = AttributeData.GetIns.GetCurrentDragon(AttributeData.GetIns.currentDragon).fondle_times;
            // The effect gain is scaled to a rounded whole number. A move from 0.05 to 0.08 gives
            // 3.
            int i = UnityEngine.Mathf.RoundToInt((now - last) * 100f);
            DragonMainAll.upAddAttribute = i;
            DragonMainAll.upAddFondle = nfondle_times - lfondle_times;
            // The gains and effect type are stored before Dragon_UpEffect_Prepared fires, so its
            // subscribers read the new values.
            DragonMainAll.upEffectType = EDragonEffect.UpFeel;
            if (Delegate.Dragon_UpEffect_Prepared != null)
            {
                Delegate.Dragon_UpEffect_Prepared();
            }
        }
    }
}
