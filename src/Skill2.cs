/*
 * Skill subclasses that each hook one BattleMsgCenter event in Enroll, unhook it in CancleEnroll,
 * and call SetBUFF when the event fires. SkillWhenHit, SkillWhenCrit, SkillWhenGetDamage and
 * SkillWhenDeathNotDie act only while the skill's cd_group is absent from manager.skills or maps
 * to zero, and only when a random roll passes _skill.probability. SkillWhenNotBeHit instead rolls
 * on a 10-second timer that HP loss restarts, and the CDEnd and sprint skills buff
 * unconditionally. Classes with an Update call CD every frame; DragonSkillTemp and AidCareSkill
 * hook nothing.
 */
using UnityEngine;

/// <summary>
/// Listens to EnemyDamageAccountHandler and passes the event's sender to SetBUFF as the buff
/// target.
/// </summary>
public class SkillWhenHit : Skill
{

    /// <summary>
    /// Update is called once per frame
    /// </summary>
    void Update()
    {
        CD();
    }

    /// <summary>
    /// 1.订阅受伤的事件 2.当受伤的时候给主角设置buff
    /// </summary>
    public override void Enroll()
    {
        // The event is static, so the handler keeps firing and this component stays referenced
        // until CancleEnroll runs; calling Enroll twice makes WhenHit run twice per event.
        BattleMsgCenter.EnemyDamageAccountHandler += WhenHit;
    }

    /// <summary>
    /// 受伤后释放技能
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void WhenHit(GameObject sender, BattleEventArgs e)
    {
        // Enemy-targeted skills also need DamageType 1, 2 or 3 and the EnemyHp check;
        // Self-targeted ones need only the cooldown and the roll.
        if (_skill.target == SkillTarget.Enemy)
        {
            // A cd_group missing from manager.skills counts as ready; any nonzero entry blocks the
            // trigger.
            if (!manager.skills.ContainsKey(_skill.cd_group) || manager.skills[_skill.cd_group] == 0)
            {
                if (((int)e.Arg["DamageType"] == 3) || ((int)e.Arg["DamageType"] == 2) || ((int)e.Arg["DamageType"] == 1))
                {
                    // EnemyHp is cast to int, so comparing with 0.5 passes only at 0 or below;
                    // e.g. 1 fails, 0 passes.
                    if ((int)e.Arg["EnemyHp"] <= 0.5)
                    {
                        // Unity's float Random.Range includes both ends, so probability 1 always
                        // passes and 0 passes only on an exact 0 roll.
                        float p = UnityEngine.Random.Range(0, 1.0f);
                        if (p <= _skill.probability)
                        {
                            SetBUFF(sender);
                        }
                    }
                }
            }
        }
        else if (_skill.target == SkillTarget.Self)//永久，在玩家身上
        {

            if (!manager.skills.ContainsKey(_skill.cd_group) || manager.skills[_skill.cd_group] == 0)
            {
                float p = UnityEngine.Random.Range(0, 1.0f);
                if (p <= _skill.probability)
                {
                    SetBUFF(sender);
                }
            }
        }
    }

    /// <summary>
    /// 取消添加
    /// </summary>
    public override void CancleEnroll()
    {
        BattleMsgCenter.EnemyDamageAccountHandler -= WhenHit;
    }
}

/// <summary>
/// Buffs after stretches without HP loss: Update counts scaled time and rolls once per 10 seconds,
/// while each PlayerHPReduceHandler event restarts the count.
/// </summary>
public class SkillWhenNotBeHit : Skill
{
    public float time = 0;
    
    void Update()
    {
        time += Time.deltaTime;
        if (time >= 10)
        {
            // The timer restarts after every roll, so a failed roll waits another full 10 seconds;
            // with probability 0.3 a buff comes on average about every 33 seconds without damage.
            time = 0;
            float p = UnityEngine.Random.Range(0, 1.0f);
            if (p <= _skill.probability)
            {
                // There is no event sender here, so the buff goes on this component's own object.
                SetBUFF(this.gameObject);
            }
        }
        CD();
    }

    public override void Enroll()
    {
        BattleMsgCenter.PlayerHPReduceHandler += WhenHit;
    }

    /// <summary>
    /// 受伤后释放技能
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void WhenHit(GameObject sender, BattleEventArgs e)
    {
        // The restart happens only while the cd group is ready, so HP loss during a cooldown
        // leaves the count running.
        if (!manager.skills.ContainsKey(_skill.cd_group) || manager.skills[_skill.cd_group] == 0)
        {
            time = 0;
        }
    }

    /// <summary>
    /// 取消添加
    /// </summary>
    public override void CancleEnroll()
    {
        BattleMsgCenter.PlayerHPReduceHandler -= WhenHit;
    }
}

/// <summary>
/// 暴击
/// </summary>
public class SkillWhenCrit : Skill
{

    /// <summary>
    /// Update is called once per frame
    /// </summary>
    void Update()
    {
        CD();
    }

    /// <summary>
    /// 1.订阅受伤的事件 2.当受伤的时候给主角设置buff
    /// </summary>
    public override void Enroll()
    {
        BattleMsgCenter.EnemyDamageAccountHandler += WhenHit;
    }

    /// <summary>
    /// 受伤后释放技能
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void WhenHit(GameObject sender, BattleEventArgs e)
    {
        if (!manager.skills.ContainsKey(_skill.cd_group) || manager.skills[_skill.cd_group] == 0)
        {
            // If the result entry isn't a QtResult, the as cast yields null and reading isCrit
            // throws.
            QtResult result = e.Arg["result"] as QtResult;
            if (result.isCrit)
            {
                float p = UnityEngine.Random.Range(0, 1.0f);
                if (p <= _skill.probability)
                {
                    SetBUFF(sender);
                }
            }
        }
    }

    /// <summary>
    /// 取消添加
    /// </summary>
    public override void CancleEnroll()
    {
        BattleMsgCenter.EnemyDamageAccountHandler -= WhenHit;

    }
}

/// <summary>
/// 受伤
/// </summary>
public class SkillWhenGetDamage : Skill
{

    /// <summary>
    /// Update is called once per frame
    /// </summary>
    void Update()
    {
        CD();
    }

    /// <summary>
    /// 1.订阅受伤的事件 2.当受伤的时候给主角设置buff
    /// </summary>
    public override void Enroll()
    {
        BattleMsgCenter.PlayerHPReduceHandler += WhenBeHit;
    }

    /// <summary>
    /// 被击后释放技能
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void WhenBeHit(GameObject sender, BattleEventArgs e)
    {
        if (!manager.skills.ContainsKey(_skill.cd_group) || manager.skills[_skill.cd_group] == 0)
        {
            Debuger.Log(_skill.conditionVal);
            // A positive conditionVal sets a damage threshold; zero or negative means every event
            // just rolls.
            if (_skill.conditionVal > 0)
            {
                QtResult result = e.Arg["result"] as QtResult;
                int harm = 0;
                //大于1时判断为固定值
                if (_skill.conditionVal >= 1)
                {
                    // Values of 1 or more are a flat threshold: the negated result.value is
                    // divided and truncated; e.g. value -150 with conditionVal 100 gives 1 and may
                    // trigger, -80 gives 0 and doesn't.
                    harm = (int)((-1 * result.value) / _skill.conditionVal);
                }
                    //小于1时判断为百分比伤害
                else if (_skill.conditionVal > 0 && _skill.conditionVal < 1)
                {
                    // Values below 1 are a share of max HP; e.g. 300 damage, maxHP 1000,
                    // conditionVal 0.25 gives 0.3 / 0.25 = 1.2, truncated to 1, while 200 damage
                    // gives 0.8, truncated to 0.
                    harm = (int)((-1 * result.value) / BattleDataClass.playerData.maxHP / _skill.conditionVal);
                }
                if (harm > 0)
                {
                    float p = UnityEngine.Random.Range(0, 1.0f);
                    if (p <= _skill.probability)
                    {
                        SetBUFF(sender);
                    }
                }
            }
            else
            {
                float p = UnityEngine.Random.Range(0, 1.0f);
                if (p <= _skill.probability)
                {
                    SetBUFF(sender);
                }
            }
        }
    }

    /// <summary>
    /// 取消添加
    /// </summary>
    public override void CancleEnroll()
    {
        BattleMsgCenter.PlayerHPReduceHandler -= WhenBeHit;
    }
}

/// <summary>
/// 触发不死
/// </summary>
public class SkillWhenDeathNotDie : Skill
{

    /// <summary>
    /// Update is called once per frame
    /// </summary>
    void Update()
    {
        CD();
    }

    /// <summary>
    /// 1.订阅受伤的事件 2.当受伤的时候给主角设置buff
    /// </summary>
    public override void Enroll()
    {
        // Hooks the event raised before HP changes, so the handler can rewrite the pending result.
        BattleMsgCenter.PlayerHpWillChangeHandler += WhenDeath;
    }

    /// <summary>
    /// 被击后跳过掉血处理
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void WhenDeath(GameObject sender, BattleEventArgs e)
    {
        if (!manager.skills.ContainsKey(_skill.cd_group) || manager.skills[_skill.cd_group] == 0)
        {
            float p = UnityEngine.Random.Range(0, 1.0f);
            // The roll comes before the lethal check, so a passed roll on non-lethal damage
            // changes nothing.
            if (p <= _skill.probability)
            {
                
                QtResult result = e.Arg["result"] as QtResult;
                // Lethal when the change is at or below -hp; it becomes 1 - hp so HP ends at
                // exactly 1, e.g. hp 40 with value -55 becomes -39.
                if (result.value <= (float)e.Arg["hp"] * -1)//大于0 伤害
                {
                    result.value = 1 - (float)e.Arg["hp"];
                    SetBUFF(sender);
                }
                e.Arg["result"] = result;
            }
        }
    }

    /// <summary>
    /// 取消添加
    /// </summary>
    public override void CancleEnroll()
    {
        BattleMsgCenter.PlayerHpWillChangeHandler -= WhenDeath;
    }
}

/// <summary>
///常规技能
/// </summary>
public class CommonSkill : Skill
{

    /// <summary>
    /// Update is called once per frame
    /// </summary>
    void Update()
    {
        CD();
    }

    /// <summary>
    /// Every instance buffs on every CDEnd event, whatever its arguments, with no cooldown or
    /// probability check.
    /// </summary>
    public override void Enroll()
    {
        //注册系统状态改变的事件
        BattleMsgCenter.CDEnd += CDEndSetBUFF;
    }

    void CDEndSetBUFF(GameObject sender, BattleEventArgs e)
    {
        SetBUFF(sender);
    }

    public override void CancleEnroll()
    {
        BattleMsgCenter.CDEnd -= CDEndSetBUFF;
    }
}

/// <summary>
///常规技能
/// </summary>
public class GameStartDashSkill : Skill
{
    /// <summary>
    /// Update is called once per frame
    /// </summary>
    void Update()
    {
        CD();
    }

    /// <summary>
    /// Buffs on each PlayerBeginSprintHandler event, with no cooldown or probability check.
    /// </summary>
    public override void Enroll()
    {
        //注册系统状态改变的事件
        BattleMsgCenter.PlayerBeginSprintHandler += BeginSetBUFF;
    }

    void BeginSetBUFF(GameObject sender, BattleEventArgs e)
    {
        SetBUFF(sender);
    }

    public override void CancleEnroll()
    {
        BattleMsgCenter.PlayerBeginSprintHandler -= BeginSetBUFF;
    }
}

/// <summary>
///常规技能
/// </summary>
public class DeathDashSkill : Skill
{
    /// <summary>
    /// Update is called once per frame
    /// </summary>
    void Update()
    {
        CD();
    }

    /// <summary>
    /// Buffs on each PlayerDeadSprintHandler event, with no cooldown or probability check.
    /// </summary>
    public override void Enroll()
    {
        //注册系统状态改变的事件
        BattleMsgCenter.PlayerDeadSprintHandler += BeginSetBUFF;
    }

    void BeginSetBUFF(GameObject sender, BattleEventArgs e)
    {
        SetBUFF(sender);
    }

    public override void CancleEnroll()
    {
        BattleMsgCenter.PlayerDeadSprintHandler -= BeginSetBUFF;
    }
}

//龙装备技能
public class DragonSkillTemp:Skill
{
    /// <summary>
    /// Both overrides are empty, so this skill subscribes to no event.
    /// </summary>
    public override void Enroll()
    {
        
    }

    public override void CancleEnroll()
    {

    }
}

//急救技能
public class AidCareSkill : Skill
{
    /// <summary>
    /// Both overrides are empty, so this skill subscribes to no event.
    /// </summary>
    public override void Enroll()
    {
    }

    public override void CancleEnroll()
    {
    }
}
