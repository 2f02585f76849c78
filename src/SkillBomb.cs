/*
 * Sends the stored hurt as SetHp to each object it collides with; SkillAct does nothing.
 */
using UnityEngine;


public class SkillBomb : SkillDamage
{
    public override void SkillAct()
    {
    }
    void OnCollisionEnter(Collision collisionInfo)
    {
        collisionInfo.gameObject.SendMessage("SetHp", hurt);
    }
}
