/*
 * Dragon skill components, each a DragonSkill subclass that reacts to BattleMsgCenter events; most
 * subscribe a handler in Start or InitChildMsg and remove it in OnDestroy. Most handlers run the
 * same gate in order: return while FCDTime is above zero, return unless isAlive(e), then roll
 * against m_fSkillProbability. Only after that do they call StartCDTime and apply the effect, so a
 * failed roll leaves the skill ready for the next event. Effects either call SetBUFF, heal or
 * damage through QtResult values, or change the cooldown of the Skill_SP held by
 * DragonSkillManager.instance and announce it through Star1SkillTimeChanged. The four skills that
 * check LevelAccount's addHPCount stop once it reaches three and add one each time they fire.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 巨龙之怒-7
/// </summary>
public class Skill_JuLongZhiNu : DragonSkill
{
    /// <summary>
    /// Running total of the absolute HP lost across PlayerHPReduceHandler events. It grows on every
    /// surviving hit, even while cooling down or when the roll fails, and returns to zero only when
    /// the skill fires.
    /// </summary>
    private float reduceHPSum = 0;

	// Use this for initialization
	void Start () 
    {
        BattleMsgCenter.PlayerHPReduceHandler += BeginSetBUFF;


	}

    //CD结束
    void Update()
    {
        UpdateCDTime();
    }

    void OnDestroy()
	{
        BattleMsgCenter.PlayerHPReduceHandler -= BeginSetBUFF;
	}

   /// <summary>
   /// Fires once the accumulated damage reaches the fraction of max_hp given in m_sCondition.
   /// Example: max_hp 1000, condition "0.3", hits of -200 then -150 give 350/1000 = 0.35, which
   /// passes. Unlike most handlers here it has no try block, so a missing argument key or an
   /// unparsable condition throws back to whoever raised the event.
   /// </summary>
   void BeginSetBUFF(GameObject sender, BattleEventArgs e)
   {
       float restHp = (float)e.Arg["rest_hp"];
       // A hit that drops rest_hp to zero or below is ignored entirely and is not added to the
       // total.
       if (restHp <= 0)
       {
           return;
       }

       QtResult qtResult = (QtResult)e.Arg["result"];
       reduceHPSum += Mathf.Abs(qtResult.value);
	   float maxHp = (float)e.Arg["max_hp"];

       //委屈+伤害
       if (reduceHPSum/maxHp  < float.Parse(m_DragonSkillStrcutInfo.m_sCondition))
           return;

       if (FCDTime > 0)
           return;

       if(!isAlive(e))
			return;

       float fRate = m_DragonSkillStrcutInfo.m_fSkillProbability;
       // Unity's float Random.Range includes both ends, so the skill fires when the roll is at or
       // below fRate and a probability of 1 always passes. With fRate 0.25, a roll of 0.2 fires
       // and a roll of 0.3 does not.
       float fRandom = Random.Range(0.0f, 1.0f);
       if (fRandom > fRate)
           return;

       // Reset before StartCDTime so that damage taken during the coming cooldown starts a fresh
       // total.
       reduceHPSum = 0;

       StartCDTime();

       SetSkillFlash(sender);

       // The remaining Skill_SP cooldown is saved before it is zeroed so the listener learns how
       // much was removed; 18 seconds left is reported as change_val 18.
       float temp = DragonSkillManager.instance.m_Skill_SP.FCDTime;
       DragonSkillManager.instance.m_Skill_SP.FCDTime = 0;
       // Makes the next PlayerSPChangeHandler report from Skill_SP carry ChangeBySkill true.
       DragonSkillManager.instance.m_Skill_SP.m_bChangeBySkill = true;

       if (BattleMsgCenter.Star1SkillTimeChanged != null)//技能进度条变化
       {
           BattleEventArgs arg = new BattleEventArgs();
           arg.Arg["change_val"] = temp;
           BattleMsgCenter.Star1SkillTimeChanged(this.gameObject, arg);
       }
   }

}

/// <summary>
/// 雷电2-6
/// </summary>
public class Skill_LeiDianHuoHua : DragonSkill
{
    string[] sArray1;

    /// <summary>
    /// Listens to both monster kills and boss kills, so either kind of kill can trigger it.
    /// </summary>
    void Start()
    {
        BattleMsgCenter.KilledBossHandler += BeginSetBUFF;
        BattleMsgCenter.KilledMonsterHandler += BeginSetBUFF;
    }

    //CD结束
    void Update()
    {
        UpdateCDTime();
    }

    void OnDestroy()
    {
        BattleMsgCenter.KilledBossHandler -= BeginSetBUFF;
        BattleMsgCenter.KilledMonsterHandler -= BeginSetBUFF;
    }

   /// <summary>
   /// The buff goes to the player object from BattleSceneStaticRef, not to the sender of the kill
   /// event. The empty catch swallows any exception; if the exception comes after StartCDTime, the
   /// cooldown is still spent.
   /// </summary>
   void BeginSetBUFF(GameObject sender, BattleEventArgs e)
   {

       try
       {

           if (FCDTime > 0)
               return;

           if (!isAlive(e))
               return;

           float fRate = m_DragonSkillStrcutInfo.m_fSkillProbability;
           float fRandom = Random.Range(0.0f, 1.0f);
           if (fRandom > fRate)
               return;

           StartCDTime();

           SetBUFF(BattleSceneStaticRef.instance.Me, e);

       }
       catch
       {
       }
   }
}

/// <summary>
/// Reacts to EnemyDamageAccountHandler by adding a fixed amount to the damage in the event's
/// QtResult, but only when curHp/maxHp is below the threshold in m_sCondition.
/// </summary>
public class Skill_LingNue : DragonSkill
{
	// Use this for initialization
	void Start () {
        BattleMsgCenter.EnemyDamageAccountHandler += BeginSetBUFF;
        // Flashes the skill effect on the player once at Start, independent of any trigger.
        SetSkillFlash(BattleSceneStaticRef.instance.Me);
    }

    //CD结束
    void Update()
    {
        UpdateCDTime();
    }

    void OnDestroy()
    {
        BattleMsgCenter.EnemyDamageAccountHandler -= BeginSetBUFF;
    }

   void BeginSetBUFF(GameObject sender, BattleEventArgs e)
   {
       try
       {

           if (FCDTime > 0)
               return;

           if(!isAlive(e))
			   return;

           // QtResult is a reference type (it is cast with as elsewhere), so the changes below
           // alter the object the event carries; the raiser and any later listeners see them.
           QtResult  result  = (QtResult)e.Arg["result"];
           float curHp= (float)e.Arg["curHp"];
           float maxHp= (float)e.Arg["maxHp"];
           // Fires only below the threshold. With condition "0.5", curHp 30 and maxHp 100 give 0.3
           // and continue, while 60/100 returns.
           if (curHp/maxHp >= float.Parse(m_DragonSkillStrcutInfo.m_sCondition))
               return;

           float fRate = m_DragonSkillStrcutInfo.m_fSkillProbability;
           float fRandom = Random.Range(0.0f, 1.0f);
           if (fRandom > fRate)  return;

           StartCDTime();

           result.source = EnumDamageSource.Skill;
           // Subtracting a positive parameter pushes a negative damage value further down: -100
           // with "20" becomes -120. The source is relabelled as Skill first.
           result.value	-= float.Parse(m_DragonSkillStrcutInfo.m_sSkillParameter);

       }
       catch
       {
       }
   }
}

/// <summary>
/// 冥宇壁虎12-7
/// </summary>
public class Skill_MingYuBiHu : DragonSkill
{
	// Use this for initialization
	void Start () {
        BattleMsgCenter.PlayerHPReduceHandler += BeginSetBUFF;
    }

    //CD结束
    void Update()
    {
        UpdateCDTime();
    }

    void OnDestroy()
    {
        BattleMsgCenter.PlayerHPReduceHandler -= BeginSetBUFF;
     }

   /// <summary>
   /// Heals the player by a share of the incoming hit. LevelAccount's addHPCount is shared with
   /// Skill_TunChi, Skill_XuKongZhiYu and Skill_ZiJingZhiYu, so heals from any of them count toward
   /// the same limit of three.
   /// </summary>
   void BeginSetBUFF(GameObject sender, BattleEventArgs e)
   {
       try
       {
           //最大恢复次数
           if (LevelAccount.GetIns().addHPCount >= 3)
               return;
           float restHp = (float)e.Arg["rest_hp"];
           if (restHp <= 0)
           {
               return;
           }

           if (FCDTime > 0)   return;

           if(!isAlive(e))
				return;

           float fRate = m_DragonSkillStrcutInfo.m_fSkillProbability;
           float fRandom = Random.Range(0.0f, 1.0f);
           if (fRandom > fRate)
               return;

           StartCDTime();

           QtResult qtResult = (QtResult)e.Arg["result"];
           QtResult result = new QtResult();
            // Scales the hit's value, keeping its sign, by the first entry of the first
            // skillParamerter row; parameter "0.5" halves it. The other skills here read
            // m_sSkillParameter instead.
            result.value = qtResult.value * float.Parse(skillParamerter[0][0]);
            result.source = EnumDamageSource.Skill;

            BattleDataClass.playerData.AddPlayerHp(result);
            // Counted only after AddPlayerHp returns, so an exception from it leaves the count
            // unchanged.
            LevelAccount.GetIns().addHPCount++;
           SetSkillFlash(sender);
       }
       catch
       {
       }
   }
}


/// <summary>
/// Changes attributes of newly born enemies whose type matches one of its rows. It has no cooldown,
/// probability or alive check.
/// </summary>
public class Skill_PetArea : DragonSkill
{

    MonsterType monsterType;

    /// <summary>
    /// One entry per skillParamerter row, built once in InitChildMsg.
    /// </summary>
    List<BuffDataStruct> dataStruct = new List<BuffDataStruct>();

    /// <summary>
    /// Subscribes here rather than in Start. Rows are parsed outside any try block, so a short or
    /// non-numeric row throws from this method after the handler is already subscribed.
    /// </summary>
    public override void InitChildMsg()
    {
        BattleMsgCenter.OnEnemyBornHandler += BeginSetBUFF;
        for (int j = 0; j < skillParamerter.Count; ++j)
        {
            dataStruct.Add(new BuffDataStruct(skillParamerter[j]));
        }


    }

    void OnDestroy()
    {
         BattleMsgCenter.OnEnemyBornHandler -= BeginSetBUFF;
    }
    
    void BeginSetBUFF(GameObject sender, BattleEventArgs e)
    {
        try
        {
            EnemyBase calss = (EnemyBase)e.Arg["enemyclass"];
            // Every matching row applies, so two rows for the same monster type change two
            // attributes and add the icon twice.
            foreach (BuffDataStruct data in dataStruct)
            {
                if (data.monsterType == calss.enemyData.enemyType)
                {
                    calss.UpdateEnemyAttribute(data.attType, data.attVal);

					calss.enemyIconList.Add(m_DragonSkillStrcutInfo.m_sIcon);

                }
            }
        }
        catch
        {
        }
    }
}
/// <summary>
/// One parsed row of Skill_PetArea parameters: index 0 becomes the MonsterType, 1 the attribute
/// type and 2 its value. A row such as ["2","1","0.5"] gives type 2, attribute 1 and value 0.5. A
/// row with fewer than three entries throws ArgumentOutOfRangeException.
/// </summary>
public class BuffDataStruct
{
    public MonsterType monsterType;
    public int attType;
    public float attVal;

    public BuffDataStruct(List<string> datainfo)
    {
        monsterType = (MonsterType)int.Parse(datainfo[0]);
        attType = int.Parse(datainfo[1]);
        attVal = float.Parse(datainfo[2]);
    }
}

/// <summary>
/// 前程39-0
/// </summary>
public class Skill_QianChengJiLi : DragonSkill
{
    /// <summary>
    /// Shortens Skill_SP's MaxCDTime once by the parameter, so 30 with "5" becomes 25. It needs
    /// DragonSkillManager.instance.m_Skill_SP to exist when this Start runs; otherwise the error is
    /// logged and the change is skipped. OnDestroy does not put the time back.
    /// </summary>
    void Start()
    {
        try
        {
            DragonSkillManager.instance.m_Skill_SP.MaxCDTime -= float.Parse(m_DragonSkillStrcutInfo.m_sSkillParameter);
        }
        catch (System.Exception ex)
        {
            Debuger.LogError(ex);
        }

    }

    void OnDestroy()
    {

    }

}

/// <summary>
/// 熔岩护体37-6
/// </summary>
public class Skill_RongYanHuTi : DragonSkill
{
    void Start()
    {
        BattleMsgCenter.PlayerDamageHandler += BeginSetBUFF;
    }


    void Update()
    {
        UpdateCDTime();
    }

    void OnDestroy()
    {
        BattleMsgCenter.PlayerDamageHandler -= BeginSetBUFF;
    }

    /// <summary>
    /// Both the flash and the buff go to the sender of the player damage event.
    /// </summary>
    void BeginSetBUFF(GameObject sender, BattleEventArgs e)
    {

        try
        {

            if (FCDTime > 0)
                return;

            if (!isAlive(e))
                return;

            float fRate = m_DragonSkillStrcutInfo.m_fSkillProbability;
            float fRandom = Random.Range(0.0f, 1.0f);
            if (fRandom > fRate)
                return;

            StartCDTime();

            SetSkillFlash(sender);
            SetBUFF(sender, e);
        }
        catch
        {
        }
    }
}

/// <summary>
/// 柔盾23-2
/// </summary>
public class Skill_RouDun : DragonSkill
{

    void Start()
    {
        BattleMsgCenter.PlayerHPReduceHandler += BeginSetBUFF;
    }

    //CD结束
    void Update()
    {
        UpdateCDTime();
    }

    void OnDestroy()
    {
        BattleMsgCenter.PlayerHPReduceHandler -= BeginSetBUFF;
    }

    /// <summary>
    /// Requires the player to survive and the hit's value to be below zero. Zero or positive values
    /// return before the cooldown check.
    /// </summary>
    void BeginSetBUFF(GameObject sender, BattleEventArgs e)
    {
        try
        {

            float restHp = (float)e.Arg["rest_hp"];
            if (restHp <= 0)
            {
                return;
            }

            QtResult qtResult = (QtResult)e.Arg["result"];
            if (qtResult.value >= 0)
            {
                return;
            }

            if (FCDTime > 0)
                return;

            if (!isAlive(e))
                return;

            float fRate = m_DragonSkillStrcutInfo.m_fSkillProbability;
            float fRandom = Random.Range(0.0f, 1.0f);
            if (fRandom > fRate)
                return;

            StartCDTime();

            SetBUFF(sender, e);
        }
        catch
        {
        }
    }

}

/// <summary>
/// 瑞丰流丽11-4
/// </summary>
public class Skill_RuiFengLiuLi : DragonSkill
{
    void Start()
    {
        BattleMsgCenter.EnemyDamageAccountHandler += BeginSetBUFF;
    }

    //CD结束
    void Update()
    {
        UpdateCDTime();
    }

    void OnDestroy()
    {
        BattleMsgCenter.EnemyDamageAccountHandler -= BeginSetBUFF;
    }

    /// <summary>
    /// Triggered by enemy damage accounting, yet both the flash and the buff target the player from
    /// BattleSceneStaticRef.
    /// </summary>
    void BeginSetBUFF(GameObject sender, BattleEventArgs e)
    {
        try
        {

            if (FCDTime > 0)
                return;

            if (!isAlive(e))
                return;

            float fRate = m_DragonSkillStrcutInfo.m_fSkillProbability;
            float fRandom = Random.Range(0.0f, 1.0f);
            if (fRandom > fRate)  return;

            StartCDTime();

            SetSkillFlash(BattleSceneStaticRef.instance.Me);

            SetBUFF(BattleSceneStaticRef.instance.Me, e);
        }
        catch
        {
        }
    }
}

/// <summary>
/// The main dragon skill, whose cooldown other skills shorten or clear through
/// DragonSkillManager.instance.m_Skill_SP. It fires on DragonSkillHandler and reports its cooldown
/// every frame.
/// </summary>
public class Skill_SP : DragonSkill
{
    private DragonSkillHelper helper;
    /// <summary>
    /// Set by other skills when they change FCDTime. It is reported once as ChangeBySkill and then
    /// cleared.
    /// </summary>
    public bool m_bChangeBySkill;

    void Start()
    {
        BattleMsgCenter.DragonSkillHandler += BeginSetBUFF;
    }

    void Update()
    {
        UpdateCDTime();

        // The report is built every frame, but only while a listener exists; without one,
        // m_bChangeBySkill stays set until a listener appears.
        if (BattleMsgCenter.PlayerSPChangeHandler != null)
        {
            BattleEventArgs arg = new BattleEventArgs();
            arg.Arg.Add("ChangeBySkill", m_bChangeBySkill);
            arg.Arg.Add("FCDTime", FCDTime);
            arg.Arg.Add("MaxCDTime", MaxCDTime);
            BattleMsgCenter.PlayerSPChangeHandler(null, arg);
            m_bChangeBySkill = false;
        }
    }

    /// <summary>
    /// Seeds the first cooldown with the actor's star1_CoodTime and sets BStartCountCDTime. The
    /// skill is therefore not ready at battle start unless that time is zero or less.
    /// </summary>
    public override void InitChildMsg()
    {
        FCDTime = BattleDataClass.playerData.actorData.star1_CoodTime;
        BStartCountCDTime = true;
    }

    void OnDestroy()
    {
        BattleMsgCenter.DragonSkillHandler -= BeginSetBUFF;
    }

    /// <summary>
    /// Unlike the other handlers there is no alive or probability check, so a ready skill always
    /// fires.
    /// </summary>
    void BeginSetBUFF(GameObject sender, BattleEventArgs e)
    {
        try
        {
            if (FCDTime > 0)
                return;

            StartCDTime();

            BattleDataClass.playerData.useSkillTimes += 1;

            SetSkillFlash(sender);

            // The helper is attached only when SetSkillFlash left a flash object. Its duration is
            // read from a DestroyTime component; if that component is missing, the exception is
            // swallowed after the cooldown and use count were already updated.
            if (null != m_GObjSkillFlash)
            {
                helper = m_GObjSkillFlash.AddComponent<DragonSkillHelper>();
                helper.skill = m_DragonSkillStrcutInfo;
                helper.duration = m_GObjSkillFlash.GetComponent<DestroyTime>().lifetime;
                helper.SkillDone();

                // Unity's Invoke finds SkillDelete by name, so renaming that method stops this
                // call without a compile error.
                Invoke("SkillDelete", 1.5f);
            }
        }
        catch
        {
        }
    }

    /// <summary>
    /// Removes the flash from the manager's active list and drops the reference; it does not
    /// destroy the object.
    /// </summary>
    void SkillDelete()
    {
        try
        {
            DragonSkillManager.instance.m_CurActivateSkillList.Remove(m_GObjSkillFlash);
            m_GObjSkillFlash = null;
        }
        catch
        {
        }
    }
}

public class Skill_ShenYou : DragonSkill
{
    void Start()
    {
        BattleMsgCenter.PlayerDamageHandler += BeginSetBUFF;
    }

    //CD结束
    void Update()
    {
        UpdateCDTime();
    }

    void OnDestroy()
    {
        BattleMsgCenter.PlayerDamageHandler -= BeginSetBUFF;
    }

    /// <summary>
    /// Applies the buff to the sender without any flash.
    /// </summary>
    void BeginSetBUFF(GameObject sender, BattleEventArgs e)
    {
        try
        {
            if (FCDTime > 0)
                return;

            if (!isAlive(e))
                return;

            float fRate = m_DragonSkillStrcutInfo.m_fSkillProbability;
            float fRandom = Random.Range(0.0f, 1.0f);
            if (fRandom > fRate)
                return;

            StartCDTime();

            SetBUFF(sender, e);
        }
        catch
        {
        }
    }
}

/// <summary>
/// 嗜能13-1
/// </summary>
public class Skill_ShiNeng : DragonSkill
{
    // Use this for initialization
    void Start()
    {
        BattleMsgCenter.PlayerHPReduceHandler += BeginSetBUFF;
    }

    //CD结束
    void Update()
    {
        UpdateCDTime();
    }

    void OnDestroy()
    {
        BattleMsgCenter.PlayerHPReduceHandler -= BeginSetBUFF;
    }

    /// <summary>
    /// Reflects part of the incoming damage onto the enemy that caused it. There is no try block,
    /// so a missing key or an unparsable parameter throws to the event's raiser.
    /// </summary>
    void BeginSetBUFF(GameObject sender, BattleEventArgs e)
    {
        float restHp = (float)e.Arg["rest_hp"];
        if (restHp <= 0)
            return;

        if (FCDTime > 0)
            return;

        if (!isAlive(e))
            return;

        float fRate = m_DragonSkillStrcutInfo.m_fSkillProbability;
        float fRandom = Random.Range(0.0f, 1.0f);
        if (fRandom > fRate)
            return;

        // The cooldown starts before the damage source is resolved, so a hit from an unknown or
        // missing source still uses it up without reflecting anything.
        StartCDTime();

        // The result from the event is only read below; the reflected damage is sent in a
        // separate result, so later listeners see the original hit.
        QtResult result = (QtResult)e.Arg["result"];

        EnemyBase enemyBase = null;
        if (null != result.dmgTg)
        {

            // Monster and Boss targets carry EnemyBase directly. For Monster_Bullet the owning
            // enemy comes from the BulletComponent, and a bullet without that component gives no
            // target.
            switch (result.dmgTg.tag)
            {
                case "Monster":
                case "Boss":

                    enemyBase = result.dmgTg.GetComponent<EnemyBase>();

                    break;

                case "Monster_Bullet":

                    BulletComponent bullet = result.dmgTg.GetComponent<BulletComponent>();

                    if (bullet)
                    {
                        enemyBase = bullet.mEnemyBase;
                    }

                    break;

                default:

                    Debug.Log("--------------Unkonwn damage origin------");

                    break;
            }
        }

        if (null != enemyBase)
        {
            QtResult reflect = new QtResult();
            // Always negative, whatever the hit's sign: a value of -80 with parameter "0.25" deals
            // -20 to the enemy.
            reflect.value = -Mathf.Abs(result.value * float.Parse(m_DragonSkillStrcutInfo.m_sSkillParameter));
            reflect.source = EnumDamageSource.Skill;

            enemyBase.SetEnemyHp(reflect);

			// The flash plays at the enemy's buffEffPos, not on the player.
			SetSkillFlash(enemyBase.buffEffPos.gameObject);

            return;
        }
    }
}

/// <summary>
/// 隧灵27-7
/// </summary>
public class Skill_SuiLing : DragonSkill
{
    void Start()
    {
        BattleMsgCenter.EnemyDamageAccountHandler += BeginSetBUFF;
    }

    //CD结束
    void Update()
    {
        UpdateCDTime();
    }

    void OnDestroy()
    {
        BattleMsgCenter.EnemyDamageAccountHandler -= BeginSetBUFF;
    }

    /// <summary>
    /// An enemy damage account event buffs and flashes the player from BattleSceneStaticRef, not
    /// the sender.
    /// </summary>
    void BeginSetBUFF(GameObject sender, BattleEventArgs e)
    {
        try
        {

            if (FCDTime > 0)
                return;

            if (!isAlive(e))
                return;

            float fRate = m_DragonSkillStrcutInfo.m_fSkillProbability;
            float fRandom = Random.Range(0.0f, 1.0f);
            if (fRandom > fRate)  return;

            StartCDTime();

            SetSkillFlash(BattleSceneStaticRef.instance.Me);

            SetBUFF(BattleSceneStaticRef.instance.Me, e);
        }
        catch
        {
        }
    }
}

/// <summary>
/// 吞噬43-0
/// </summary>
public class Skill_TunChi : DragonSkill
{
    void Start()
    {
        BattleMsgCenter.KilledMonsterHandler += BeginSetBUFF;
        BattleMsgCenter.KilledBossHandler += BeginSetBUFF;
    }

    //CD结束
    void Update()
    {
        UpdateCDTime();
    }

    void OnDestroy()
    {
        BattleMsgCenter.KilledMonsterHandler -= BeginSetBUFF;
        BattleMsgCenter.KilledBossHandler -= BeginSetBUFF;
    }

    /// <summary>
    /// Heals a fixed amount, parsed from m_sSkillParameter, on any monster or boss kill, counting
    /// toward the shared limit of three heals.
    /// </summary>
    void BeginSetBUFF(GameObject sender, BattleEventArgs e)
    {
        try
        {

            //最大恢复次数
            if (LevelAccount.GetIns().addHPCount >= 3)
                return;

            if (FCDTime > 0)
                return;

            if (!isAlive(e))
                return;

            float fRate = m_DragonSkillStrcutInfo.m_fSkillProbability;
            float fRandom = Random.Range(0.0f, 1.0f);
            if (fRandom > fRate)
                return;

            StartCDTime();

            SetSkillFlash(sender);

            QtResult result = new QtResult();
            result.source = EnumDamageSource.Skill;
            // The parameter is used as given, so "50" adds a QtResult of value 50.
            result.value = float.Parse(m_DragonSkillStrcutInfo.m_sSkillParameter);

            BattleDataClass.playerData.AddPlayerHp(result);

            LevelAccount.GetIns().addHPCount++;
        }
        catch
        {
        }
    }
}

/// <summary>
/// 王者圣炎39-3
/// </summary>
public class Skill_WangZheShengYan : DragonSkill
{
    void Start()
    {
        BattleMsgCenter.KilledMonsterHandler += BeginSetBUFF;
        BattleMsgCenter.KilledBossHandler += BeginSetBUFF;
    }

    //CD结束
    void Update()
    {
        UpdateCDTime();
    }

    void OnDestroy()
    {
        BattleMsgCenter.KilledMonsterHandler -= BeginSetBUFF;
        BattleMsgCenter.KilledBossHandler -= BeginSetBUFF;
    }

    void BeginSetBUFF(GameObject sender, BattleEventArgs e)
    {
        try
        {
            if (FCDTime > 0)
                return;

            if (!isAlive(e))
                return;

            float fRate = m_DragonSkillStrcutInfo.m_fSkillProbability;
            float fRandom = Random.Range(0.0f, 1.0f);
            if (fRandom > fRate)
                return;

            StartCDTime();

            SetSkillFlash(sender);

            // Clamping to the remaining time keeps FCDTime from going below zero. With 12 left and
            // "5", 5 is removed and 7 remains; with 3 left, only 3 is removed and 0 remains. A
            // negative remaining time clamps to 0 and changes nothing.
            float temp = Mathf.Clamp(DragonSkillManager.instance.m_Skill_SP.FCDTime, 0, float.Parse(m_DragonSkillStrcutInfo.m_sSkillParameter));

            DragonSkillManager.instance.m_Skill_SP.FCDTime -= temp;
            DragonSkillManager.instance.m_Skill_SP.m_bChangeBySkill = true;

            if (BattleMsgCenter.Star1SkillTimeChanged != null)//技能进度条变化
            {
                BattleEventArgs arg = new BattleEventArgs();
                // change_val reports the amount actually removed, not the parameter.
                arg.Arg["change_val"] = temp;
                BattleMsgCenter.Star1SkillTimeChanged(this.gameObject, arg);
            }
        }
        catch
        {
        }
    }
}

/// <summary>
/// 虚空振宇41-2
/// </summary>
public class Skill_XuKongZhiYu : DragonSkill
{
    void Start()
    {
        BattleMsgCenter.PlayerDamageHandler += BeginSetBUFF;
    }

    //CD结束
    void Update()
    {
        UpdateCDTime();
    }

    void OnDestroy()
    {
        BattleMsgCenter.PlayerDamageHandler -= BeginSetBUFF;
    }

    /// <summary>
    /// Buffs the sender and counts as one of the three shared heals, even though the effect goes
    /// through SetBUFF.
    /// </summary>
    void BeginSetBUFF(GameObject sender, BattleEventArgs e)
    {
        try
        {
            //最大恢复次数
            if (LevelAccount.GetIns().addHPCount >= 3)
                return;

            if (FCDTime > 0)
                return;

            if (!isAlive(e))
                return;

            float fRate = m_DragonSkillStrcutInfo.m_fSkillProbability;
            float fRandom = Random.Range(0.0f, 1.0f);
            if (fRandom > fRate)
                return;

            StartCDTime();

            SetSkillFlash(sender);

            SetBUFF(sender, e);

            LevelAccount.GetIns().addHPCount++;
        }
        catch
        {
        }
    }
}

/// <summary>
/// 一段深盘46-0
/// </summary>
public class Skill_YiDuanShenPan : DragonSkill
{
    void Start()
    {
        BattleMsgCenter.EnemyDamageAccountHandler += BeginSetBUFF;
    }

    //CD结束
    void Update()
    {
        UpdateCDTime();
    }

    void OnDestroy()
    {
        BattleMsgCenter.EnemyDamageAccountHandler -= BeginSetBUFF;
    }

    /// <summary>
    /// An enemy damage account event buffs and flashes the player from BattleSceneStaticRef.
    /// </summary>
    void BeginSetBUFF(GameObject sender, BattleEventArgs e)
    {
        try
        {

            if (FCDTime > 0)
                return;

            if (!isAlive(e))
                return;

            float fRate = m_DragonSkillStrcutInfo.m_fSkillProbability;
            float fRandom = Random.Range(0.0f, 1.0f);
            if (fRandom > fRate)  return;

            StartCDTime();

            SetSkillFlash(BattleSceneStaticRef.instance.Me);

            SetBUFF(BattleSceneStaticRef.instance.Me, e);

        }
        catch
        {
        }
    }

}

/// <summary>
/// 影化护甲-6
/// </summary>
public class Skill_YingHuaHuJia : DragonSkill
{
    void Start()
    {
        BattleMsgCenter.PlayerDamageHandler += BeginSetBUFF;
    }

    //CD结束
    void Update()
    {
        UpdateCDTime();
    }

    void OnDestroy()
    {
        BattleMsgCenter.PlayerDamageHandler -= BeginSetBUFF;
    }

    /// <summary>
    /// Both the flash and the buff target the sender of the player damage event.
    /// </summary>
    void BeginSetBUFF(GameObject sender, BattleEventArgs e)
    {
        try
        {

            if (FCDTime > 0)
                return;

            if (!isAlive(e))
                return;

            float fRate = m_DragonSkillStrcutInfo.m_fSkillProbability;
            float fRandom = Random.Range(0.0f, 1.0f);
            if (fRandom > fRate)
                return;

            StartCDTime();

            SetSkillFlash(sender);

            SetBUFF(sender, e);
        }
        catch
        {
        }


    }
}

/// <summary>
/// 再利用15-2
/// </summary>
public class Skill_ZaiLiYong : DragonSkill
{
    void Start()
    {
        BattleMsgCenter.OnPlayerAddBuffHandler += BeginSetBUFF;
    }

    //CD结束
    void Update()
    {
        UpdateCDTime();
    }

    void OnDestroy()
    {
        BattleMsgCenter.OnPlayerAddBuffHandler -= BeginSetBUFF;
    }

    /// <summary>
    /// Fires when a buff is added to the player. PlayerSkillManager uses the same event to add item
    /// skills, so every such event also rolls this skill.
    /// </summary>
    void BeginSetBUFF(GameObject sender, BattleEventArgs e)
    {
        try
        {

            if (FCDTime > 0)
                return;

            if (!isAlive(e))
                return;

            float fRate = m_DragonSkillStrcutInfo.m_fSkillProbability;
            float fRandom = Random.Range(0.0f, 1.0f);
            if (fRandom > fRate)
                return;

            StartCDTime();

            SetSkillFlash(sender);

            float temp = Mathf.Clamp(DragonSkillManager.instance.m_Skill_SP.FCDTime, 0, float.Parse(m_DragonSkillStrcutInfo.m_sSkillParameter));

            // Same clamped reduction as Skill_WangZheShengYan, but m_bChangeBySkill is not set
            // here. Skill_SP's next report carries ChangeBySkill false unless something else set
            // it.
            DragonSkillManager.instance.m_Skill_SP.FCDTime -= temp;

            if (BattleMsgCenter.Star1SkillTimeChanged != null)//技能进度条变化
            {
                BattleEventArgs arg = new BattleEventArgs();
                arg.Arg["change_val"] = temp;
                BattleMsgCenter.Star1SkillTimeChanged(this.gameObject, arg);
            }
        }
        catch
        {
        }
    }
}

/// <summary>
/// 紫晶之域30-6
/// </summary>
public class Skill_ZiJingZhiYu : DragonSkill
{
    void Start()
    {
        BattleMsgCenter.PlayerDamageHandler += BeginSetBUFF;
    }

    //CD结束
    void Update()
    {
        UpdateCDTime();
    }

    void OnDestroy()
    {
        BattleMsgCenter.PlayerDamageHandler -= BeginSetBUFF;
    }

    /// <summary>
    /// Like Skill_XuKongZhiYu but without a flash; the heal count rises only if SetBUFF returns
    /// without throwing.
    /// </summary>
    void BeginSetBUFF(GameObject sender, BattleEventArgs e)
    {
        try
        {
            //最大恢复次数
            if (LevelAccount.GetIns().addHPCount >= 3)
                return;

            if (FCDTime > 0)
                return;

            if (!isAlive(e))
                return;

            float fRate = m_DragonSkillStrcutInfo.m_fSkillProbability;
            float fRandom = Random.Range(0.0f, 1.0f);
            if (fRandom > fRate)
                return;

            StartCDTime();

            SetBUFF(sender, e);

            LevelAccount.GetIns().addHPCount++;
        }
        catch
        {
        }
    }
}
