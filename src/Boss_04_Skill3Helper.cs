/*
 * While Following is set, each frame eases this object's height toward the player's, with damp
 * scaling the lerp rate.
 */
using UnityEngine;

public class Boss_04_Skill3Helper : MonoBehaviour {
	public bool Following;
	Transform tr, pt;
	public float	damp = 1f;
	
	
	void Awake()
	{
		tr = transform;
	}
	void Start()
	{
		pt = BattleSceneStaticRef.instance.Me.transform;
	}
	
	void Update()
	{
		if (!Following)
			return;
		
		// Only the height survives this assignment; x and z are set to zero every frame.
		tr.position = Vector3.up * (Mathf.Lerp(tr.position.y, pt.position.y, Time.deltaTime * damp));
	}
}
