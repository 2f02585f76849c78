/*
 * Holds scene-wide references to battle objects, cameras, animators, clips and audio assigned in
 * the editor, and exposes the component through a static instance that Awake sets and OnDestroy
 * clears. Awake also hides the boss presentation and the boss scene, and it switches off the
 * optional high-quality objects when GameData.isHighQuality is false. Pause sets the global time
 * scale and broadcasts the new state through BattleMsgCenter, which PausableObject instances
 * listen to.
 */
using System.Runtime.CompilerServices;
using UnityEngine;

public class BattleSceneStaticRef : MonoBehaviour
{
	public static BattleSceneStaticRef instance;

	public GameObject BattleMain;

	public GameObject Main;

	public GameObject Batching;

	public GameObject Caches;

	public GameObject Misc;

	public GameObject Maps;

	public GameObject Me;

	public GameObject HurtPoint;

	public GameObject Monsters;

	public GameObject DragonPos;

	public GameObject EquipRingPos;

	public GameObject GunPos;

	public GameObject Pet;

	public GameObject Magent;

	public GameObject Triggers;

	public GameObject PlayerCameraPid;

	public GameObject PlayerCamera;

	public GameObject SceneCameraPid;

	public GameObject SceneCamera;

	public GameObject BossShow;

	public GameObject NormalBattleScene;

	public GameObject BossBattleScene;

	public GameObject Pet_L;

	public GameObject Pet_R;

	public GameObject ActorObject;

	public Animator ActorAnimation;

	public GameObject WeaponObject;

	public Animator WeaponAnimation;

	public GameObject DragonObject;

	public Animator DragonAnimation;

	public GameObject BossObject;

	public Animator BossAnimaiton;

	public AnimationClip[] swingClips;

	public GameObject dropTip;

	public GameObject shadow;

	public GameObject monsterDieAudio;

	public AudioClip BGM;

	public AudioClip BossBGM;

	public GameObject BulletDieEct;

	public GameObject Jb;

	public GameObject Lh;

	/// <summary>
	/// Objects switched off in Awake when high quality is disabled; null entries are skipped.
	/// </summary>
	public GameObject[] HQ_Res;

	private bool gamestate;

	private void Awake()
	{
		BattleSceneStaticRef.instance = this;
		this.gamestate = true;
		if (this.BossShow)
		{
			this.BossShow.SetActive(false);
		}
		if (this.BossBattleScene)
		{
			this.BossBattleScene.SetActive(false);
		}
		if (!GameData.isHighQuality)
		{
			GameObject[] hQ_Res = this.HQ_Res;
			for (int i = 0; i < hQ_Res.Length; i++)
			{
				GameObject gameObject = hQ_Res[i];
				if (gameObject != null)
				{
					gameObject.SetActive(false);
				}
			}
		}
	}

	/// <summary>
	/// Passing true freezes scaled time (timeScale 0) and passing false restores it to 1. Listeners
	/// receive the same bool under the key value, but only when a handler is subscribed, and
	/// gamestate records the last status passed.
	/// </summary>
	public void Pause(bool status)
	{
		int num;
		if (status)
		{
			num = 0;  
		}
		else
		{
			num = 1;
		}
		Time.timeScale = num;
		if (BattleMsgCenter.GamePauseOrResumeHandler != null)
		{
			BattleEventArgs battleEventArgs = new BattleEventArgs();
			battleEventArgs.Arg["value"] = status;
			BattleMsgCenter.GamePauseOrResumeHandler(base.gameObject, battleEventArgs);
		}
		this.gamestate = status;
	}

	private void OnDestroy()
	{
		if (BattleSceneStaticRef.instance != null)
		{
			BattleSceneStaticRef.instance = null;
		}
	}
}
