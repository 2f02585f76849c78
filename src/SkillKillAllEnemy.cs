/*
 * SkillAct sends the stored hurt as SetHp to every object in BattleStatic.monsters.
 */
using UnityEngine;

public class SkillKillAllEnemy : SkillDamage
{
    public override void SkillAct()
    {
        foreach (var item in BattleStatic.monsters)
        {
            item.gameObject.SendMessage("SetHp", hurt);
        }
    }
}
