/*
 * Writes TScale into the global Time.timeScale every frame, which changes the speed of the whole
 * game.
 */
using UnityEngine;

public class Boss_05_rc_helper : MonoBehaviour {
	public float TScale = 1.0f;
	
	void Update () {
		Time.timeScale = TScale;
	}
}
