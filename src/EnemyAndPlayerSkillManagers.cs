/*
 * Two SkillManager subclasses that differ only in the battle events they hook. The enemy variant
 * clears all skills at battle end. The player variant also clears buffs on death, revival and
 * clear requests, adds item and debuff skills, and tracks the buff switch and pause state. Each
 * removes in OnDestroy exactly the handlers it added in Start.
 */
using UnityEngine;

//敌人时：增减益效果
public class EnemySkillManager : SkillManager
{

    void Start()
    {
        BattleMsgCenter.BattleEndHandler += ClearSkill;

    }
    void OnDestroy()
    {
        BattleMsgCenter.BattleEndHandler -= ClearSkill;

    }
}

/// <summary>
/// 玩家时
/// </summary>
public class PlayerSkillManager : SkillManager
{
    //监听死亡清理BUFF

    void Start()
    {
        BattleMsgCenter.PlayerReliveSuccessHandler += ClearBuff;
        BattleMsgCenter.PlayerDidDeadHandler += ClearBuff;

        // AddPropSkills reads e.Arg["skill"] without checking the key, so every
        // OnPlayerAddBuffHandler event should carry it.
        BattleMsgCenter.OnPlayerAddBuffHandler += AddPropSkills;

        BattleMsgCenter.BattleEndHandler += ClearSkill;

        BattleMsgCenter.ClearSkillHandler += ClearBuff;

        BattleMsgCenter.PlayerHPReduceHandler += AddDebuffSkills;

        BattleMsgCenter.OnSkillSwitch += SetSwitchBuffState;

		BattleMsgCenter.CDPauseHandler += SetPauseStatus;

    }
    void OnDestroy()
    {
        BattleMsgCenter.PlayerReliveSuccessHandler -= ClearBuff;
        BattleMsgCenter.PlayerDidDeadHandler -= ClearBuff;
        BattleMsgCenter.BattleEndHandler -= ClearSkill;

        BattleMsgCenter.ClearSkillHandler -= ClearBuff;

        BattleMsgCenter.OnPlayerAddBuffHandler -= AddPropSkills;

        BattleMsgCenter.PlayerHPReduceHandler -= AddDebuffSkills;

        BattleMsgCenter.OnSkillSwitch -= SetSwitchBuffState;

        BattleMsgCenter.CDPauseHandler -= SetPauseStatus;

    }
}
