/*
 * Shows colEffPos while play is running and hides it while paused. It starts hidden and then
 * follows the bool "value" of each ControlPauseOrResumeHandler event.
 */
using UnityEngine;

public class PlayerRedBlock : MonoBehaviour
{

	public GameObject colEffPos;

	// Use this for initialization
	void Start ()
	{
		if (colEffPos) {
			colEffPos.SetActive (false);
		}
		BattleMsgCenter.ControlPauseOrResumeHandler += SetTipActive;
	}

	void OnDestroy ()
	{
		BattleMsgCenter.ControlPauseOrResumeHandler -= SetTipActive;
	}

	void SetTipActive (GameObject tg, BattleEventArgs e)
	{
		// The event must carry a bool under "value", or the cast throws.
		bool bl = (bool)e.Arg ["value"];
		if (colEffPos) {
			colEffPos.SetActive (bl);
		}
	}
}
