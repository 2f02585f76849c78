/*
 * Listens for the boss-logo battle event, then turns on a 3D camera and a warning object for 4.1
 * seconds before turning both off again.
 */
using UnityEngine;


public class UI_Battle_3DUIController : MonoBehaviour {

	[SerializeField]
	private Camera camera3D;

	[SerializeField]
	private GameObject bossWarning;
	#region

	void Awake(){
	}
		
	void Start(){
		camera3D.enabled = false;
		BattleMsgCenter.BossShowLogoHanlder += ShowBossWarning;
	}

	void OnDestroy(){
		BattleMsgCenter.BossShowLogoHanlder -= ShowBossWarning;
	}

	public void ShowBossWarning (GameObject sender, BattleEventArgs e) {
		camera3D.enabled = true;
		bossWarning.SetActive (true);
		// Invoke finds the method by its string name, so renaming HideBossWarning needs this
		// string changed too.
		Invoke ("HideBossWarning", 4.1f);
	}

	void HideBossWarning(){
		camera3D.enabled = false;
		bossWarning.SetActive (false);
	}
	#endregion
}
