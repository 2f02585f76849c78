/*
 * Holds a game object's buffs and triggered skills. buffcontrol keeps active buffs, skills maps
 * each cd_group to its remaining cooldown, and skillGos maps skill ids to their Skill components.
 * The Add…Skills handlers take a Buff_Role from event arguments and filter it through
 * WhenAddSkill. NewSkill then attaches the component for its trigger, and Skill.SetSkillMsg
 * registers it through AddSkill and enrolls it. ClearBuff resets buffs and cooldowns only, while
 * ClearSkill also unsubscribes and destroys every Skill component.
 */
using UnityEngine;
using System.Collections.Generic;


/// <summary>
/// 技能buff管理器
/// </summary>
public class SkillManager : MonoBehaviour
{
    /// <summary> buff管理 </summary>
    public BattleBUFFDataClass buffcontrol = new BattleBUFFDataClass();

    /// <summary>
    /// 技能控制
    /// int代表所属技能的cd_group
    /// float代表技能的冷却时间
    /// </summary>
    public Dictionary<int, float> skills = new Dictionary<int, float>();

    /// <summary> 技能gameobject,以方便手动进行逻辑 </summary>
    public Dictionary<string, Skill> skillGos = new Dictionary<string, Skill>();

    /// <summary>
    /// When true, WhenAddSkill refuses any skill with at least one debuff among its buff_ids.
    /// </summary>
    [HideInInspector]
    public bool AvoidDebuff = false;//抵御DeBuff（抛寄箱解毒功能）

    bool bBuffSwitch=true;
    public bool BBuffSwitch
    {
        get { return bBuffSwitch; }
        set { bBuffSwitch = value; }
    }
    /// <summary>
    /// 清空技能，重开才销毁
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    public void ClearSkill(GameObject sender, BattleEventArgs e)
    {
        buffcontrol.ClearBUFF();
        // clearSkillDel holds the CancleEnroll of every component NewSkill created, so one call
        // unsubscribes them all before the delegate is dropped.
        if (clearSkillDel != null)
        {
            clearSkillDel();
            clearSkillDel = null;
        }
        skills.Clear();
        // Destroy takes effect at the end of the frame. Each Skill.OnDestroy then calls
        // CancleEnroll again and removes its id from the already empty skillGos, so both steps do
        // nothing.
        foreach (var item in skillGos.Values)
        {
            Destroy(item);
        }
        skillGos.Clear();
    }
    /// <summary>
    /// 清空技能数据
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    public void ClearBuff(GameObject sender, BattleEventArgs e)
    {
        buffcontrol.ClearBUFF();
    
        // Subscriptions and skillGos stay, but every group key disappears. CD and SetBUFF treat a
        // missing group as ready, while SkillCD records no cooldown for it until AddSkill adds the
        // group back.
        skills.Clear();
    }

    
    
    /// <summary>
    /// 清空列表委托
    /// </summary>
    protected ClearDel clearSkillDel;

    /// <summary>
    /// 暂停状态
    /// </summary>
    public bool isPauseStatus;

    /// <summary>
    /// 暂停处理
    /// </summary>
    /// <param name="tg"></param>
    /// <param name="e"></param>
    protected void SetPauseStatus(GameObject tg, BattleEventArgs e)
    {
        // A null argument leaves the pause state unchanged; otherwise the status key must hold a
        // bool.
        if (e != null)
        {
            isPauseStatus = (bool)e.Arg["status"];
        }
    }

    public void AddSkill(int skillGroup, Skill skill)
    {
        // A group already present keeps its running cooldown, so skills sharing a cd_group share
        // one timer.
        if (!skills.ContainsKey(skillGroup))
        {
            skills[skillGroup] = 0;
        }
        // Dictionary.Add throws if the id is already registered. WhenAddSkill's id check keeps the
        // Add…Skills paths from reaching here twice for one id.
        skillGos.Add(skill._skill.id, skill);
    }

    #region 添加技能脚本
    public Skill NewSkill(TriggerCondition trigger)
    {
        Skill result = null;
        switch (trigger)
        {
            case TriggerCondition.DeathInvincible:
                result = gameObject.AddComponent<SkillWhenDeathInvincible>();
                break;
            case TriggerCondition.SkillWhenCrit:
                result = gameObject.AddComponent<SkillWhenCrit>();
                break;
            case TriggerCondition.SkillWhenDeathNotDie:
                result = gameObject.AddComponent<SkillWhenDeathNotDie>();
                break;
            case TriggerCondition.SkillWhenGetDamage:
                result = gameObject.AddComponent<SkillWhenGetDamage>();
                break;
            case TriggerCondition.SkillWhenHit:
                result = gameObject.AddComponent<SkillWhenHit>();
                break;
            case TriggerCondition.SkillWhenNotBeHit:
                result = gameObject.AddComponent<SkillWhenNotBeHit>();
                break;
            case TriggerCondition.Trigger:
                result = gameObject.AddComponent<CommonSkill>();
                break;
            case TriggerCondition.GameStartDash:
                result = gameObject.AddComponent<GameStartDashSkill>();
                break;
            case TriggerCondition.DeathDash:
                result = gameObject.AddComponent<DeathDashSkill>();
                break;
            case TriggerCondition.DragonSkill:
                result = gameObject.AddComponent<DragonSkillTemp>();
                break;
            case TriggerCondition.AidCareSkill:
                result = gameObject.AddComponent<AidCareSkill>();
                break;
            case TriggerCondition.FireSkill:
                // FireSkill maps to the same component as Trigger.
                result = gameObject.AddComponent<CommonSkill>();
                break;
            default:
                break;
        }
        // A condition with no case leaves result null, and this line then throws
        // NullReferenceException.
        clearSkillDel += result.CancleEnroll;
        return result;
    }
    #endregion
    #region 添加buff技能
    /// <summary>
    /// 新技能添加
    /// </summary>
    /// <param name="getter"></param>
    /// <param name="e"></param>
    public void AddDebuffSkills(GameObject getter, BattleEventArgs e)
    {
        
        // Ignores events that lack rest_hp or in which the player did not survive.
        if (!e.Arg.ContainsKey("rest_hp") || (float)e.Arg["rest_hp"] <= 0)
        {
            return;
        }

        //获得技能
        if (e.Arg.ContainsKey("skill") && e.Arg["skill"] != null)
        {
            string buffID = e.Arg["skill"].ToString();

            Buff_Role skill = AttributeData.GetIns.QueryBuffByID(buffID);//武器，装备特效（dashu1）

            // Unlike AddPropSkills, this handler never adds FireSkill skills.
            if (skill != null && skill.condition == TriggerCondition.FireSkill)
            {
                return;
            }

            // WhenAddSkill rejects a null lookup, so skill.condition is read only for a skill that
            // was found.
            if (WhenAddSkill(skill, getter))
            {
                Skill s = NewSkill(skill.condition);
                s.SetSkillMsg(skill, getter, e);
            }
        }
    }
    /// <summary>
    /// 怪物技能添加
    /// </summary>
    /// <param name="getter"></param>
    /// <param name="e"></param>
    public void AddEnemySkills(GameObject getter, BattleEventArgs e)
    {
        if (e.Arg.ContainsKey("enemy"))
        {
            EnemyDataClass enemy = e.Arg["enemy"] as EnemyDataClass;

            // e.Arg["enemy"] must be an EnemyDataClass; any other value becomes null through as
            // and fails here.
            foreach (Buff_Role skill in enemy.extra_skills)//怪物的额外技能
            {
                if (WhenAddSkill(skill, getter))
                {
                    Skill s = NewSkill(skill.condition);
                    s.SetSkillMsg(skill, getter, e);
                }
            }

        }
    }
    /// <summary>
    /// 添加英雄技能
    /// </summary>
    /// <param name="player"></param>
    /// <param name="skill"></param>
    public void AddHeroSkills(GameObject player, BattleEventArgs e)
    {
       
    }
    /// <summary>
    /// 添加道具技能
    /// </summary>
    /// <param name="player"></param>
    /// <param name="skill"></param>

    public void AddPropSkills(GameObject player,BattleEventArgs e)
    {
        //获得技能
        Buff_Role skill = e.Arg["skill"] as Buff_Role;

        // The value is cast with as, so a skill argument that is not a Buff_Role is ignored.
        if (skill != null)
        {
            if (WhenAddSkill(skill, player))
            {//该技能还没有触发条件，那么进行实例化处理，然后把对应参数进行赋值
                Skill s = NewSkill(skill.condition);
                s.SetSkillMsg(skill, player, e);
            }
        }
     
    }
    /// <summary>
    /// 判断是否可以添加该技能
    /// </summary>
    /// <param name="skill"></param>
    /// <returns>需要添加则返回true,否则返回false</returns>
    /// <remarks>添加时只判断码的情况</remarks>
    bool WhenAddSkill(Buff_Role skill, GameObject go)
    {
        try
        {
            if (skill != null && skill.condition != TriggerCondition.TriggerNone)
            {
                bool isDeBuff = false;
                // Builds a BuffDataClass for each buff id and stops at the first debuff; only
                // is_debuff is used.
                foreach (string buff_id in skill.buff_ids)
                {
                    BuffDataClass buff = new BuffDataClass(buff_id);
                    if (buff.is_debuff)
                    {
                        isDeBuff = true;
                        break;
                    }
                }

                if (AvoidDebuff)
                {
                    if (isDeBuff)
                    {
                        return false;
                    }
                }

                // A skill already registered under this id is not duplicated. Its existing
                // component re-runs SkillAction, which re-enrolls it and, for Trigger or
                // FireSkill, applies its buffs again.
                if (skillGos.ContainsKey(skill.id))
                {
                    skillGos[skill.id].SkillAction(go);
                    return false;
                }

                return true;
            }
            return false;
        }
        catch (System.Exception e)
        {
            // Any exception, such as one from building a BuffDataClass, is logged and the skill is
            // refused.
            Debug.LogError("Error:" + e.ToString());
            return false;
        }

    }

    public void SetSwitchBuffState(bool b)
    {
        BBuffSwitch = b;//开了特效开关才添加特效

    }
    #endregion
}
