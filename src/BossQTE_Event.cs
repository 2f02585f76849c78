/*
 * Forwards boss hurt triggers to BossQTE_lfs_Ctrl and spawns effects from the paired effects and
 * pos lists in order, moving to the next pair only after spawning.
 */
using UnityEngine;
using System.Collections.Generic;

public class BossQTE_Event : MonoBehaviour {
	//播放特效部分
	public List<Transform> pos;
	public List<GameObject> effects;
	public BossQTE_lfs_Ctrl qteCtrl;
	private int p = 0;
	void OnHitBoss_A(){
		Debuger.Log("enent hurta");
		qteCtrl.PlayBossAni("hurta");

	}
	void OnHitBoss_B(){
		qteCtrl.PlayBossAni("hurtb");

	}
	void OnAnimationNeedEffect(){
		if(effects[p]!=null && pos[p] != null){
			Instantiate(effects[p],pos[p].position,pos[p].rotation);
			p++;
		}
		
	}
}
