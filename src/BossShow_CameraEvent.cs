/*
 * Hooks that activate the boss, play the shake or rotate clips on the wave Animation, and spawn
 * the rock or electric effect.
 */
using UnityEngine;

public class BossShow_CameraEvent : MonoBehaviour {
	public GameObject boss;
	public Animation wave;
	public GameObject effectElectric;
	public GameObject effectRock;
	public void SetBossActive(){
		boss.SetActive(true);
	}
	public void PlayPidWave(){
		Debuger.Log("wave");
		wave.Play("new_lfs_zhenping");
	}
	public void PlayPidRotate(){
		wave.Play("lfs_show_camerarotate");
		EffectRock();
	}
	void EffectElectric(){
		Instantiate(effectElectric);
	}
	void EffectRock(){
		Instantiate(effectRock);
	}
}
