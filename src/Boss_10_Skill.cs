/*
 * Spawns the boss's skill 3 and skill 4 effects when the cast methods are called from animation
 * events, using the player transform cached in Start.
 */
using UnityEngine;

public class Boss_10_Skill : MonoBehaviour {
	
	public EnemyBase Boss ;
	
	public GameObject Skill3Obj;
	
	public GameObject Skill4Obj;
	
	
	
	public string Skill4mid;
	
	Transform t_me;
	
	void Start()
	{
		t_me = BattleSceneStaticRef.instance.Me.transform ;
	}
	//由Boss_10_Phase4.anim 调用
	void Cast_Skill4()
	{
		
		
		
		
		// Skill 4 spawns at the player's position under the Misc object and is sent its id and
		// owner by message; objects without those handlers are simply skipped.
		GameObject s = Instantiate(Skill4Obj) as GameObject;
		s.transform.parent = BattleSceneStaticRef.instance.Misc.transform ;
		s.transform.position = t_me.position ;
		s.BroadcastMessage("SetId",Skill4mid,SendMessageOptions.DontRequireReceiver) ;
		s.BroadcastMessage("SetOwner",Boss,SendMessageOptions.DontRequireReceiver) ;
		
	}
	//由Boss_10_Phase3.anim 调用
	void Cast_Skill3()
	{
		// Skill 3 is parented to this object at its local origin, so it moves with the boss.
		GameObject s = Instantiate(Skill3Obj) as GameObject;
		s.transform.parent = transform;
		s.transform.localPosition = Vector3.zero ;
	}
	
}
