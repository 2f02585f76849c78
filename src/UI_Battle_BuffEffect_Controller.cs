/*
 * Sends debuff show and hide battle events to the matching visual. Blinding goes to the blindness
 * overlay, with the event value as its level. Slow-down goes to the slow-down controller if one is
 * assigned, and the other states do nothing.
 */
using UnityEngine;



public class UI_Battle_BuffEffect_Controller : MonoBehaviour {

	[SerializeField]
	private UI_Battle_BuffEffect_Blindness blindess;

	[SerializeField]
	private UI_Battle_SlowDownController slowdown;


	#region

	void Awake () {
		BattleMsgCenter.AddStateForShow += OnPlayerEffectedByBuff;
		BattleMsgCenter.RemoveStateForShow += OnPlayerEffectHide;
	}

	public void OnPlayerEffectedByBuff(GameObject go,BattleEventArgs args){
		// The state comes boxed as an int and is unboxed before the enum cast. "value" must be a
		// boxed float or the cast throws.
		DeBuffState state = (DeBuffState)(int)args.Arg["state"];
		float value = (float)args.Arg["value"];
		switch(state){
			case DeBuffState.Blinding:
				// go is the affected object, and the overlay follows its transform.
				Blindhander(go.transform, value, true);
				break;
			case DeBuffState.SlowDown:
				if(slowdown){
					slowdown.Show();
				}
				break;
			case DeBuffState.AtkSpeedSlowDown:
				break;
			case DeBuffState.DragonBurning:
				break;
			case DeBuffState.Dizzying:
				break;
		
		}
	}
	public void OnPlayerEffectHide(GameObject go,BattleEventArgs args){
 		DeBuffState state = (DeBuffState)(int)args.Arg["state"];
		float value = (float)args.Arg["value"];
		switch(state){
			case DeBuffState.Blinding:
				Blindhander(go.transform, value, false);
				break;
			case DeBuffState.SlowDown:
				if(slowdown){
					slowdown.Hide();
				}
				break;
			case DeBuffState.AtkSpeedSlowDown:
				break;
			case DeBuffState.DragonBurning:
				break;
			case DeBuffState.Dizzying:
				break;
		}
	}

	private void Blindhander(Transform tr, float val, bool state){
		if (state) {
			blindess.ShowBlindness (tr, val);
		} else {
			blindess.HideBlindness();
		}
	}

	void OnDestroy(){
		BattleMsgCenter.AddStateForShow -= OnPlayerEffectedByBuff;
		BattleMsgCenter.RemoveStateForShow -= OnPlayerEffectHide;
	}


	#endregion
}
