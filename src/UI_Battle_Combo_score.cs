/*
 * Passes the score-fill-finished call on to the combo script it references.
 */
using UnityEngine;

public class UI_Battle_Combo_score : MonoBehaviour {

	public UI_Battle_ComboScript cscript;

	public void OnScoreFillOver(){
		Debuger.Log("ScoreFillOver Over");
		cscript.ScoreFillOver();
	}
}
