/*
 * While this skill object exists, the boss's 2D collider and its lgSwitch flag are turned off, and
 * both are turned back on in OnDestroy if the boss still exists.
 */
using UnityEngine;

[RequireComponent(typeof(BossSkillEx))]

public class PhaseChangHelper : MonoBehaviour {
	
	BossSkillEx skill;
	
	Ref_Boss boss;

    Boss lgboss;
	
	void Start () {
		skill = GetComponent<BossSkillEx>();
		boss = skill.Boss;
		
		if (boss)
		{
            lgboss = boss.gameObject.GetComponent<Boss>();
			
			boss.cacheCollider2D.enabled = false;
			lgboss.lgSwitch = false;
		}
	}
	
	void OnDestroy()
	{
		if (boss)
		{
			boss.cacheCollider2D.enabled = true;
			lgboss.lgSwitch = true;
		}
	}
}
