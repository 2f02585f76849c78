/*
 * While this skill object exists, the first child of the boss's second cached animator is kept
 * active, and OnDestroy turns it off again if that animator's object still exists.
 */
using UnityEngine;

[RequireComponent(typeof(BossSkillEx))]
public class Boss_07_Skill2Helper : MonoBehaviour {
	
	private BossSkillEx bossskill ;
	
	private Ref_Boss boss;
	
	void Start () 
	{
		
		bossskill = this.GetComponent<BossSkillEx>();
		boss = bossskill.Boss;
		boss.cacheAnimator[1].transform.GetChild(0).gameObject.SetActive(true);

	
	}
	
	void OnDestroy()
	{
		if (boss.cacheAnimator[1].gameObject)
		{
			boss.cacheAnimator[1].transform.GetChild(0).gameObject.SetActive(false);
		}
	}
}
