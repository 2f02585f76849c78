/*
 * Computes combat damage from values read from GameData.baseConfig and per-bullet, per-enemy and
 * player stats. InitAllData must run first: it loads the crit, floor and drift settings and picks
 * two 2x2 string tables by battle type. SetFightingCapacity then turns those tables into the htm
 * and mth multipliers. CalPlayerDamage uses htm for hits on enemies and CalEnemyDamage uses mth
 * for hits on the player. Both roll a crit and pass shared static state (htm, mth, element_fix,
 * hurt_addrate) into FinalNormalDamage or FinalCritDamage, and they return the damage as a
 * negative QtResult.value.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public static class QtCount
{
	/// <summary>
	/// Starts at 1 and is overwritten by GetRestraintRate at the start of every CalPlayerDamage and
	/// CalEnemyDamage call, so it only holds the rate for the latest hit.
	/// </summary>
	public static float element_fix;
	
	/// <summary>
	/// Reset to 0 by InitAllData and applied as the factor (1 + hurt_addrate), so 0 leaves damage
	/// unchanged.
	/// </summary>
	public static float hurt_addrate;

	public static float baseCrit;

	public static float hurt_min;

	public static float drift_min;

	public static float drift_max;

	public static float critlv;

	public static float crit_rate_min;

	public static float crit_rate_max;

	public static float base_crit_val;

	public static float crit_val_min;

	public static float crit_val_max;

	private static float suppress_val;

	private static float _a;

	private static float _b;

	private static float _c;

	private static float _d;

	private static float _e;

	private static float _f;

	private static float _a1;

	private static float _a2;

	private static float _b1;

	private static float _b2;

	private static float _c1;

	private static float _c2;

	private static float _d1;

	private static float _d2;

	private static float _e1;

	private static float _e2;

	private static float _f1;

	private static float _f2;

	private static string[,] suppressParameter1;

	private static string[,] suppressParameter2;

	/// <summary>
	/// htm scales damage in CalPlayerDamage and mth scales it in CalEnemyDamage. Both are 1 after
	/// InitAllData until SetFightingCapacity replaces them with values of at least 0.01.
	/// </summary>
	public static float htm;

	public static float mth;

	/// <summary>
	/// Cached from BattleDataClass.playerData on every CalEnemyDamage call.
	/// </summary>
	private static BattlePlayerData p;

	/// <summary>
	/// Resets the multipliers and reloads every setting on each call, so it must run before
	/// SetFightingCapacity or any damage call. float.Parse throws if a config value is not a
	/// number.
	/// </summary>
	public static void InitAllData()
	{
		htm = 1f;
		mth = 1f;
		element_fix = 1f;
		hurt_addrate = 0f;
		suppress_val = 10000f;
		baseCrit = float.Parse(GameData.baseConfig["crit_rate"]);
		crit_rate_min = float.Parse(GameData.baseConfig["crit_min"]);
		crit_rate_max = float.Parse(GameData.baseConfig["crit_max"]);
		base_crit_val = float.Parse(GameData.baseConfig["crit_hurt_rate"]);
		crit_val_min = float.Parse(GameData.baseConfig["crit_hurt_min"]);
		crit_val_max = float.Parse(GameData.baseConfig["crit_hurt_max"]);
		hurt_min = float.Parse(GameData.baseConfig["hurt_min"]);
		drift_min = float.Parse(GameData.baseConfig["drift_min"]);
		drift_max = float.Parse(GameData.baseConfig["drift_max"]);
		suppressParameter1 = null;
		suppressParameter2 = null;
		string text = string.Empty;
		string text2 = string.Empty;
		// text feeds the table used for htm and text2 the table used for mth. Unlisted battle or
		// stage types fall back to the "yazhi_base" entry for both.
		switch (AttributeData.GetIns.currentBattleType)
		{
			case EBattleLevelStageType.BattleLevel:
				switch (AttributeData.GetIns.getGameLevel().stage_type)
				{
					case 1:
						text = GameData.baseConfig["yazhi_pvs_chuangguan_1"];
						text2 = GameData.baseConfig["yazhi_svp_chuangguan_1"];
						break;
					case 2:
						text = GameData.baseConfig["yazhi_pvs_chuangguan_2"];
						text2 = GameData.baseConfig["yazhi_svp_chuangguan_2"];
						break;
					case 3:
						text = GameData.baseConfig["yazhi_pvs_chuangguan_3"];
						text2 = GameData.baseConfig["yazhi_svp_chuangguan_3"];
						break;
					default:
						text = GameData.baseConfig["yazhi_base"];
						text2 = text;
						break;
				}
				break;
			case EBattleLevelStageType.Endless:
				text = GameData.baseConfig["yazhi_pvs_boundless"];
				text2 = GameData.baseConfig["yazhi_svp_boundless"];
				break;
			case EBattleLevelStageType.DragonTrial:
				text = GameData.baseConfig["yazhi_pvs_dragon_up"];
				text2 = GameData.baseConfig["yazhi_svp_dragon_up"];
				break;
			case EBattleLevelStageType.Acitivities:
				text = GameData.baseConfig["yazhi_pvs_gold_food"];
				text2 = GameData.baseConfig["yazhi_svp_gold_food"];
				break;
			case EBattleLevelStageType.Expedition:
				text = GameData.baseConfig["yazhi_pvs_yuanzheng"];
				text2 = GameData.baseConfig["yazhi_svp_yuanzheng"];
				break;
			default:
				text = GameData.baseConfig["yazhi_base"];
				text2 = text;
				break;
		}
		suppressParameter1 = ParseStringToStringArray(text);
		suppressParameter2 = ParseStringToStringArray(text2);
	}
	
	/// <summary>
	/// Splits "a|b;c|d" into [0,0]=a, [0,1]=b, [1,0]=c, [1,1]=d. The fixed 2x2 array means more
	/// than two ';' parts or two '|' fields throws IndexOutOfRangeException. Fields that are not
	/// supplied stay null.
	/// </summary>
	private static string[,] ParseStringToStringArray(string str)
	{
		string[,] array = new string[2, 2];
		string[] array2 = str.Split(';');
		string[] array3 = null;
		int i = 0;
		int num = array2.Length;
		while (i < num)
		{
			array3 = array2[i].Split('|');
			int j = 0;
			int num2 = array3.Length;
			while (j < num2)
			{
				array[i, j] = array3[j];
				j++;
			}
			i++;
		}
		return array;
	}
	/// <summary>
	/// Splits on ':' and trims each token, so "p : s : 0.5" with pfc=100 and efc=200 gives [100,
	/// 200, 0.5].
	/// </summary>
	private static float[] ParseStringToFloatArray(string str, float pfc, float efc)
	{
		List<float> list = new List<float>();
		string[] array = str.Split(':');
		int i = 0;
		int num = array.Length;
		while (i < num)
		{
			string text = array[i].Trim();
			// A "p" token becomes pfc and an "s" token becomes efc. Any other token must parse as
			// a float or float.Parse throws.
			list.Add((!string.Equals(text, "p")) ? ((!string.Equals(text, "s")) ? float.Parse(text) : efc) : pfc);
			i++;
		}
		return list.ToArray();
	}
	/// <summary>
	/// Needs InitAllData first, because both tables are null until then.
	/// </summary>
	public static void SetFightingCapacity(float pfc, float efc)
	{
		string text = string.Empty;
		string text2 = string.Empty;
		
		// Row 0 applies when pfc <= efc (ties included) and row 1 when pfc > efc. Column 0 is the
		// formula or a plain number, and column 1 is its ':' argument list.
		text2 = ((pfc <= efc) ? suppressParameter1 [0, 0] : suppressParameter1 [1, 0]);
		text = ((pfc <= efc) ? suppressParameter1 [0, 1] : suppressParameter1 [1, 1]);
		
		// A numeric column 0 is used directly and column 1 is ignored. Otherwise column 0 goes to
		// RpnExpression.ImportArg with the parsed arguments, so column 1 must then be present.
		if (!float.TryParse(text2, out htm)) {
			htm = RpnExpression.ImportArg (text2, ParseStringToFloatArray (text, pfc, efc));
		}
		
		// Rounds to two decimals and floors at 0.01. For example, 1.2345 becomes 1.23, and 0 or a
		// negative result becomes 0.01.
		htm = Mathf.Max ((float)Math.Round (htm, 2), 0.01f);
		
		// Same row choice and parsing as above, but from the second table, producing mth.
		text2 = ((pfc <= efc) ? suppressParameter2 [0, 0] : suppressParameter2 [1, 0]);
		text = ((pfc <= efc) ? suppressParameter2 [0, 1] : suppressParameter2 [1, 1]);

		if (!float.TryParse(text2, out mth)) {
			mth = RpnExpression.ImportArg (text2, ParseStringToFloatArray (text, pfc, efc));
		}
		
		mth = Mathf.Max ((float)Math.Round (mth, 2), 0.01f);
		
		Debug.Log("-----pvs------"+htm +"--------svp---------"+mth);
	}
	
	/// <summary>
	/// The key is the two enum values' decimal digits joined, so o=1 and p=3 look up "13". A
	/// missing pair means a neutral rate of 1.
	/// </summary>
	public static float GetRestraintRate(ElementType o,ElementType p)
	{
		string fry = ((int)o).ToString () + ((int)p).ToString ();
		
		if (!GameData.elementRestrainDataList.ContainsKey(fry))
		{
			return 1f;
		}
		
		return float.Parse(GameData.elementRestrainDataList[fry]);
	}

	/// <summary>
	/// A null bullet, enemy or enemyData returns a fresh QtResult with value 0 and isCrit false.
	/// </summary>
	public static QtResult CalPlayerDamage(BulletDamageClass s, EnemyBase eb)
	{
		if (s == null || eb == null || eb.enemyData == null)
		{
			return new QtResult();
		}
		EnemyDataClass enemyData = eb.enemyData;
		element_fix = QtCount.GetRestraintRate(s.damageType, enemyData.enemyElementType);
		QtResult qtResult = new QtResult();
		// The crit chance is the configured base rate clamped into [crit_rate_min, crit_rate_max].
		// The crit multiplier is likewise base_crit_val clamped into [crit_val_min, crit_val_max].
		float num = QtCount.CalculationCritRate(baseCrit, crit_rate_min, crit_rate_max);
		if (QtCount.IsCrit(num))
		{
			qtResult.isCrit = true;
			float crit_rate = Mathf.Clamp(base_crit_val, crit_val_min, crit_val_max);
			// Negated so damage reads as a negative change to the target's health value.
			qtResult.value = -QtCount.FinalCritDamage(s.atk, enemyData.def, s.attAtk, enemyData.elementDef, eb.hurt_val, s.damageRate, QtCount.htm, QtCount.element_fix, QtCount.hurt_addrate, QtCount.hurt_min, QtCount.drift_min, QtCount.drift_max, crit_rate);
		}
		else
		{
			qtResult.isCrit = false;
			qtResult.value = -QtCount.FinalNormalDamage(s.atk, enemyData.def, s.attAtk, enemyData.elementDef, eb.hurt_val, s.damageRate, QtCount.htm, QtCount.element_fix, QtCount.hurt_addrate, QtCount.hurt_min, QtCount.drift_min, QtCount.drift_max);
		}
		qtResult.dmgType = s.damageType;
		qtResult.bulletDmgCs = s;
		return qtResult;
	}

	/// <summary>
	/// Mirrors CalPlayerDamage but defends with the player's defense, attDef and hurt_Reduc, uses
	/// mth, and records the optional target object. Only a null bullet short-circuits.
	/// </summary>
	public static QtResult CalEnemyDamage(BulletDamageClass m, GameObject tg = null)
	{
		if (m == null)
		{
			return new QtResult();
		}
		p = BattleDataClass.playerData;
		element_fix = QtCount.GetRestraintRate(m.damageType, p.actorData.element_type);
		QtResult qtResult = new QtResult();
		float num = QtCount.CalculationCritRate(baseCrit, crit_rate_min, crit_rate_max);
		if (QtCount.IsCrit(num))
		{
			qtResult.isCrit = true;
			float crit_rate = Mathf.Clamp(base_crit_val, crit_val_min, crit_val_max);
			qtResult.value = -QtCount.FinalCritDamage(m.atk, p.defense, m.attAtk, p.attDef, p.hurt_Reduc, m.damageRate, QtCount.mth, QtCount.element_fix, QtCount.hurt_addrate, QtCount.hurt_min, QtCount.drift_min, QtCount.drift_max, crit_rate);
		}
		else
		{
			qtResult.isCrit = false;
			qtResult.value = -QtCount.FinalNormalDamage(m.atk, p.defense, m.attAtk, p.attDef, p.hurt_Reduc, m.damageRate, QtCount.mth, QtCount.element_fix, QtCount.hurt_addrate, QtCount.hurt_min, QtCount.drift_min, QtCount.drift_max);
		}
		qtResult.dmgType = m.damageType;
		qtResult.bulletDmgCs = m;
		qtResult.dmgTg = tg;
		return qtResult;
	}

	/// <summary>
	/// Only subtracts defense from attack: no crit, element, floor or random drift, and the value
	/// is not negated. For example, atk 50 and defense 30 give +20.
	/// </summary>
	public static QtResult GetPlayerResult(EnemyDataClass enemy, BattlePlayerData player)
	{
		QtResult qtResult=new QtResult();
		qtResult.value=(enemy.atk-player.defense)*1f;
		return qtResult;
	}
	
	/// <summary>
	/// Example: atk 100, def 80, eAtk 20, eDef 30 and minQ_rate 0.1 give physics 20, element 0 and
	/// floor 12, so the base is 20. With hurtRec 0, gun_fix 1.5 and the other factors at 1, the
	/// result is 30 times a drift roll, such as 27 to 33 for drift 0.9 to 1.1.
	/// </summary>
	private static float FinalNormalDamage(float atk, float def, float eAtk, float eDef, float hurtRec, float gun_fix, float fightcapacity_fix, float efix, float dmgAddRate, float minQ_rate, float min_val, float max_val)
	{
		float physicsDamage = QtCount.GetPhysicsDamage(atk, def);
		float elementDamage = QtCount.GetElementDamage(eAtk, eDef);
		// The floor keeps strong defense from zeroing a hit: the base is never below (atk + eAtk)
		// * minQ_rate.
		float num = Mathf.Max(physicsDamage + elementDamage, (atk + eAtk) * minQ_rate);
		float num2 = (num + hurtRec) * gun_fix * fightcapacity_fix * efix * (1f + dmgAddRate);
		// Random.Range on floats includes both ends, so the result lies in [min_val, max_val]
		// times num2.
		return num2 * UnityEngine.Random.Range(min_val, max_val);
	}

	/// <summary>
	/// Uses the same base as the normal hit, physical plus element damage and hurtRec, then
	/// applies the crit multiplier.
	/// </summary>
	private static float FinalCritDamage(float atk, float def, float eAtk, float eDef, float hurtRec, float gun_fix, float fightcapacity_fix, float efix, float dmgAddRate, float minQ_rate, float min_val, float max_val, float crit_rate)
	{
		float physicsDamage = QtCount.GetPhysicsDamage(atk, def);
		float elementDamage = QtCount.GetElementDamage(eAtk, eDef);
		float num = Mathf.Max(physicsDamage + elementDamage, (atk + eAtk) * minQ_rate);
		float num2 = (num + hurtRec) * gun_fix * fightcapacity_fix * efix * (1f + dmgAddRate) * crit_rate;
		return num2 * UnityEngine.Random.Range(min_val, max_val);
	}

	/// <summary>
	/// Example: baseHit 0.9, hitLv 50, dodgeLv 30, baseHit_rate 100 and defLv 0 give 0.9 + 20/100 =
	/// 1.1, which is clamped to max.
	/// </summary>
	public static float CalculationHitRate(float baseHit, float hitLv, float dodgeLv, float baseHit_rate, float defLv, float hit_fix, float min, float max)
	{
		float num = baseHit + (hitLv - dodgeLv) / (baseHit_rate + defLv * hit_fix);
		return Mathf.Clamp(num, min, max);
	}

	public static float CalculationCritRate(float baseCrit_rate, float min, float max)
	{
		float num = baseCrit_rate;
		return Mathf.Clamp(num, min, max);
	}

	private static bool IsCrit(float rate)
	{
		// The float roll includes 0 and 1, so a rate of 1 or more always crits.
		return UnityEngine.Random.Range(0f, 1f) <= rate;
	}

	private static bool IsAvoid(float rate)
	{
		return false;
	}

	private static bool IsDodge(float rate)
	{
		return false;
	}

	/// <summary>
	/// Negative differences become 0, so the physics and element parts never subtract from each
	/// other.
	/// </summary>
	public static float GetPhysicsDamage(float atk, float def)
	{
		return Mathf.Max(0f, atk - def);
	}

	public static float GetElementDamage(float eAtk, float eDef)
	{
		return Mathf.Max(0f, eAtk - eDef);
	}
}
