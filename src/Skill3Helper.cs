/*
 * Teleports the boss through a shadow marker on each action cycle. OnPrepare replaces the previous
 * shadow with one at the player, or at the boss's starting position on the last cycle, and OnCast
 * moves the boss onto that shadow, or home if there is none. The collider is turned off after a
 * delay during preparation and back on 0.3 s after the cast. Start records the home position and
 * runs the first preparation itself.
 */
using UnityEngine;
using System.Collections;

//判断是否移动到玩家头顶


[RequireComponent(typeof(BossSkillEx))]
public class Skill3Helper : MonoBehaviour {
	
	
	private BossSkillEx bossskill;
	
	private Ref_Boss boss;
	
    private Transform target;
	
	public GameObject Shadow;
	
	GameObject _s;
	
    private Vector3 _originalpos;
	
	
	 int t = 0 ;
	
	void Start()
	{
		bossskill = GetComponent<BossSkillEx>();
		boss = bossskill.Boss;
        target = BattleSceneStaticRef.instance.Me.transform;
        _originalpos = boss.transform.position;
		
		OnPrepare(0);
	}
	
	void OnPrepare(int cycle)
	{
		//把Boss上一阵的影子删除。
		if (_s)
			GameObject.Destroy(_s);
		
		// On the last cycle the shadow marks home; with ActCycle 3, cycle 2 puts it at
		// _originalpos.
		if (cycle == bossskill.ActCycle - 1)
		{
			if (Shadow)
			{
                _s = Instantiate(Shadow,_originalpos,Quaternion.identity) as GameObject;
				
			}
		}
		else
		{
			//生成影子
			if (Shadow)
			{
				_s = Instantiate(Shadow,target.position,Quaternion.identity) as GameObject;
				
			}
		}
		StartCoroutine(DisableCollider());
	}
	
	void OnCast()
	{
		
		//影子有可能大多数情况下并没有存在。
		if (_s)
		{
			boss.transform.position = _s.transform.position ;
			GameObject.Destroy(_s);
		}
        else//回归到原点
        {
            boss.transform.position = _originalpos ;
		}
		
		StartCoroutine(EnableCollider());
		
	}
	
	
	IEnumerator DisableCollider()
	{
		// The first call waits 1.4 s and later ones wait 0.3 s, because t counts the calls made so
		// far.
		if (t == 0)
			yield return new WaitForSeconds(1.4f);
		else
			yield return new WaitForSeconds(0.3f);
		
        t ++ ;
		if (boss)
			boss.gameObject.GetComponent<Collider2D>().enabled = false;

	}
	
	IEnumerator EnableCollider() {
        yield return new WaitForSeconds(0.3f);
		if (boss)
			boss.gameObject.GetComponent<Collider2D>().enabled = true;
		
		yield break;
	}
	
	void OnDestroy()
	{
		//下一阶段,把上一阶段的阴影按照阶段处理掉。
		if(_s)
			GameObject.Destroy(_s);
		
		// Stops any collider toggle still waiting on this object.
		StopAllCoroutines() ;
	}
	
	
}
