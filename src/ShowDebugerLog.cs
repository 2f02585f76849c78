/*
 * Turns Debuger logging on while this component is enabled and off when it is disabled.
 */
using UnityEngine;

public class ShowDebugerLog : MonoBehaviour {

	void OnEnable() {
		Debuger.EnableLog = true;
	}
	
	void OnDisable() {
		Debuger.EnableLog = false;
	}

}
