/*
 * When the mob stage ends, starts the boss show if OnBossShowStart has any handler, otherwise asks
 * for dialog state 2, otherwise logs an error.
 */
using UnityEngine;

public class BossShowEventHandler : MonoBehaviour {

	// Use this for initialization
	void Awake () {
		// Both branches leave this handler as the only subscriber, because an existing delegate is
		// cleared first.
		if(BattleMsgCenter.MobStageEndHandler==null){
			BattleMsgCenter.MobStageEndHandler+=OnMobWaveEnd;
		}else{
			BattleMsgCenter.MobStageEndHandler = null;
			BattleMsgCenter.MobStageEndHandler+=OnMobWaveEnd;
		}
	}

	private void OnMobWaveEnd(GameObject sender,BattleEventArgs e){
		if(BattleMsgCenter.OnBossShowStart != null){
			BattleMsgCenter.OnBossShowStart(gameObject,null);
		}else if(BattleMsgCenter.ShowDialogHandler != null){
			e = new BattleEventArgs();
			e.Arg["state"] = 2;
			BattleMsgCenter.ShowDialogHandler(gameObject,e);
		}else{
			Debuger.LogError("there is no receiver : BattleMsgCenter.MobWaveEndHandler");
		}
		
	}
	void OnDestroy(){
		BattleMsgCenter.MobStageEndHandler -=OnMobWaveEnd;
	}
}
