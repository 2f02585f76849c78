/*
 * SetSkillMsg binds a Skill to its owner's SkillManager and registers it under its cd_group, then
 * SkillAction subscribes it through the subclass's Enroll. SetBUFF adds each TRIGGER buff through
 * buffcontrol and unsubscribes. Enroll runs again when CD counts the group's time in
 * manager.skills down to zero, or when SkillCD(0) is called. Skills in one cd_group share that
 * timer, and 0 means ready.
 */
using UnityEngine;

//原始伤害脚本
public class SkillWhenDeathInvincible : Skill
{
    void Update()
    {
        CD();
    }

    public override void Enroll()
    {
        BattleMsgCenter.PlayerHpWillChangeHandler += WhenDeath;
    }

    /// <summary>
    /// Applies the buffs only when the hit would be lethal. With hp 50, a value of -60 gives -60
    /// &lt;= -50 and fires; a value of -30 does not.
    /// </summary>
    void WhenDeath(GameObject sender, BattleEventArgs e)
    {
        // A group that is missing or at exactly zero counts as ready; CD clamps the timer to 0 so
        // this equality holds.
        if (!manager.skills.ContainsKey(_skill.cd_group) || manager.skills[_skill.cd_group] == 0)
        {
            float per = UnityEngine.Random.Range(0f, 1f);
            if (per <= _skill.probability)
            {
                QtResult qtResult = e.Arg["result"] as QtResult;
                if (qtResult.value <= (int)e.Arg["hp"] * -1)//每次技能的hp伤害减益都不累加
                {
                    e.handler = true;
                    SetBUFF(sender);
                }
            }
        }
    }

    public override void CancleEnroll()
    {
        BattleMsgCenter.PlayerHpWillChangeHandler -= WhenDeath;
    }
}

//ICD
public abstract class Skill : MonoBehaviour
{
    public Buff_Role _skill;
    public GameObject flash;
    public BattleEventArgs be;//战斗事件参数

    public SkillManager manager;

    public int usedFlash = 0;//炫光是否使用过

    //Skill脚本销毁时一定要归还
    void OnDestroy()
    {
        // Requires SetSkillMsg to have run, since manager and _skill are unset before it.
        this.CancleEnroll();
        manager.skillGos.Remove(_skill.id);
    }

    public abstract void Enroll();//主动订阅

    public abstract void CancleEnroll();//解除订阅

    public void SetSkillMsg(Buff_Role skill, GameObject player, BattleEventArgs e)
    {
        manager = player.gameObject.GetComponent<SkillManager>();
        _skill = skill;
        be = e;//记录战斗事件
        manager.AddSkill((int)skill.cd_group, this);
        SkillAction(player);
    }

    public void SkillAction(GameObject player)
    {
        if (_skill.condition == TriggerCondition.Trigger ||
            _skill.condition == TriggerCondition.FireSkill)//特殊技能
        {
            Enroll();
            SetBUFF(player);
        }
        else
        {
            Enroll();
        }
    }

    //技能所处的组的CD
    public void SkillCD(float f)
    {
        // A positive time is stored only if the group is registered. Zero re-enrolls every kind
        // except Trigger and DeathDash, and negatives do nothing.
        if (f > 0)
        {
            if (manager.skills.ContainsKey((int)_skill.cd_group))
            {
                manager.skills[(int)_skill.cd_group] = f;
            }
        }
        else if (f == 0 && _skill.condition != TriggerCondition.Trigger && _skill.condition != TriggerCondition.DeathDash)//非特殊技能
        {
            Enroll();
        }
    }

    //每次刷新当前技能所属组的CD
    protected void CD()
    {
        if (manager.skills.ContainsKey(_skill.cd_group) && manager.skills[_skill.cd_group] > 0)
        {
            manager.skills[(int)_skill.cd_group] -= Time.deltaTime;
            // Crossing zero clamps the timer to exactly 0 and re-enrolls the skill; for Trigger
            // skills it also raises CDEnd.
            if (manager.skills[_skill.cd_group] <= 0)
            {
                manager.skills[_skill.cd_group] = 0;
                Enroll();
                if (_skill.condition == TriggerCondition.Trigger && BattleMsgCenter.CDEnd != null)//短时CD结束，通知AI技能cd结束
                {
                    BattleMsgCenter.CDEnd(this.gameObject, null);
                }
            }
        }

    }

    protected void SetBUFF(GameObject player)
    {
        if (!manager.skills.ContainsKey(_skill.cd_group) || manager.skills[_skill.cd_group] <= 0)//运行技能
        {
            foreach (string str in _skill.buff_ids)
            {
                BuffDataClass buffById = new BuffDataClass(str);
                //触发Buff
                if (buffById.buffCondition == BuffConditionEnum.TRIGGER)
                {
                    BUFF buff = manager.buffcontrol.AddBUFF(player, this, buffById);

                    this.CancleEnroll();
                }
            }

        }
    }
}
