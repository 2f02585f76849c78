/*
 * Shows one debuff icon, either by mapping a debuff state to a sprite name or by taking a sprite
 * name directly. When destroyed, it tells the buff list and the boss HP view, where they exist,
 * that an icon is gone.
 */
using UnityEngine;

public class UI_Battle_BuffEffect_Icon : MonoBehaviour ,IUIBattleBuffIcon{

	[SerializeField]
	private UISprite Icon;

	#region
		public void UpdateUI(DeBuffState state){
			// States outside the switch leave the sprite name empty.
			string iconname = string.Empty;

			switch(state){
				case DeBuffState.Blinding:
					iconname = "ui_battle_effect_dark";
					break;
				case DeBuffState.SlowDown:
					iconname = "ui_battle_effect_ice";
					break;
				
				case DeBuffState.AtkSpeedSlowDown:
					iconname = "ui_battle_effect_ice";
					break;
				
				case DeBuffState.DragonBurning:
					iconname = "ui_battle_effect_fire";
					break;
				
				case DeBuffState.Dizzying:
					iconname = "ui_battle_effect_flash";
					break;
			}

			Icon.spriteName = iconname;
		}

		public void UpdateUI(string iconname){
			Icon.spriteName = iconname;
		}

		public void DestroyBuff(){
			Destroy(gameObject);
		}

		void OnDestroy(){
			if(UI_Battle_PlayBuff.instance){
				UI_Battle_PlayBuff.instance.OnIconDestroy();
			}

			if(UI_ViewBossHP.getIns){
				UI_ViewBossHP.getIns.OnIconDestroy();
			}
		}


		public void ShowBuffIcon(string iconname){
			Icon.spriteName = iconname;
		}
	#endregion
}
