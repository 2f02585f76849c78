/*
 * Each LateUpdate turns the boss about the view axis toward the player, measuring the angle from
 * straight down, eases the rotation with damping, and resets it to identity when this object is
 * destroyed.
 */
using UnityEngine;

[RequireComponent(typeof(BossSkillEx))]
public class Skill1Helper : MonoBehaviour {
	
	/// <summary>
	/// 关5 Boss用的
	/// 
	/// 旋转Boss使其炮口对向人物
	/// </summary>
	
	
	private Ref_Boss boss;
	private BossSkillEx skill;
	
	public Transform tr;
	public Transform target;

    private Gunner gun;
	
	Quaternion q;
	
	public float damping = 4f;
	
	bool _go;
	
	
	float homingAngle;
	float deltaAngle;
	float angle;
	
	public float deltaGunAngleL = -.4f;
    public float deltaGunAngleR = -4.5f;
    float deltaGunAngle;



    private Vector3 targetDir = Vector3.zero;
	
	private Vector3 forward = Vector3.down;
	
	void Start () {
		
		skill = GetComponent<BossSkillEx>();
		boss = skill.Boss ;
		tr = boss.transform;		
		target = BattleSceneStaticRef.instance.Me.transform ;
		
        _go = true;
		angle = tr.eulerAngles.z;

	}
	
	void LateUpdate () {
		
		if (_go && boss)
		{
			// The direction is flattened to the XY plane and normalised before the angle to
			// forward is measured.
			targetDir = target.position - tr.position;
			targetDir.z = 0f;
			targetDir.Normalize();
			
			// Vector3.Angle is unsigned, so the player's side picks the sign, and the right side
			// gets an extra 6 degrees; with the player directly to the right, 90 becomes -96.
			if (target.position.x > tr.position.x)
			{
				homingAngle = -Vector3.Angle(targetDir, forward) - 6f ;
                deltaGunAngle = deltaGunAngleR;
			}
			else
			{
				homingAngle = Vector3.Angle(targetDir, forward);
                deltaGunAngle = deltaGunAngleL;
			}
			// Subtracting DeltaAngle(homingAngle, angle) sets angle to homingAngle up to a full
			// turn, so the target jumps at once and all smoothing comes from the Slerp.
			deltaAngle = Mathf.DeltaAngle(homingAngle, angle);
			angle -= deltaAngle;
			
			tr.rotation = Quaternion.Slerp(tr.rotation, Quaternion.AngleAxis(angle, Vector3.back), Time.deltaTime * damping);
		}
		
	}
	
	
	void OnDestroy()
	{
		_go = false;
		if (boss)
		{
			// The boss is put back upright only while it still exists.
			tr.rotation = Quaternion.identity;
		}
	}
}
