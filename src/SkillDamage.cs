/*
 * Damage stores its float truncated to int in hurt, then runs SkillAct; 9.9 becomes 9.
 */
using UnityEngine;

public abstract class SkillDamage : MonoBehaviour 
{
 	protected int hurt;

    private void Damage(float damage)
    {
        hurt = (int)damage;
        SkillAct();
    }

    public abstract void SkillAct();
}
