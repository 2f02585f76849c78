/*
 * Plays a named Animation clip or sets an Animator trigger; AnimatorSetTirgger is the method name
 * that BossQTE_lfs_Ctrl.PlayBossAni sends by message.
 */
using UnityEngine;

public class BossQTE_Hurt : MonoBehaviour {
	public Animation animation;
	public Animator animator;
	
	public void PlayAnimation(string name){
		animation.Play(name);
	}
	public void AnimatorSetTirgger(string name){
		if(animator != null){
			animator.SetTrigger(name);
		}else{
			Debuger.Log("there is no animator !!!");
		}
	}
}
