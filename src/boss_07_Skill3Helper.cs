/*
 * Activates the boss's second cached animator object when the skill starts and deactivates it
 * after the first phase's PhaseTime, or earlier if this object is destroyed first.
 */
using UnityEngine;

public class boss_07_Skill3Helper : MonoBehaviour {
	
	private BossSkillEx bossskill ;
	
	private Ref_Boss boss;
	
	void Start () 
	{
		
		bossskill = this.GetComponent<BossSkillEx>();
		boss = bossskill.Boss;
		boss.cacheAnimator[1].gameObject.SetActive(true);
		Invoke("Change", bossskill.Phases[0].PhaseTime);
		
	}
	
	void Change()
	{
		
		if (boss)
			boss.cacheAnimator[1].gameObject.SetActive(false);

	}
	void OnDestroy()
	{
		if (boss)
			boss.cacheAnimator[1].gameObject.SetActive(false);

		
	}
}
