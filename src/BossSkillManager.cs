/*
 * Subscribes the inherited ClearSkill to the battle-end event when the component starts, and
 * removes it when the component is destroyed.
 */
using UnityEngine;

public class BossSkillManager : SkillManager
{
    void Start()
    {
        BattleMsgCenter.BattleEndHandler += new BattleEvent(ClearSkill);
    }

    void OnDestroy()
    { 
        // A new delegate still removes the subscription because delegates compare equal by target
        // and method.
        BattleMsgCenter.BattleEndHandler -= new BattleEvent(ClearSkill);
    }
}
