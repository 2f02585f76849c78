/*
 * SkillAct sends the stored hurt as SetHp to its own object.
 */
using UnityEngine;

public class SkillSingleDamage : SkillDamage
{
    public override void SkillAct()
    {
        gameObject.SendMessage("SetHp", hurt);
    }
}
