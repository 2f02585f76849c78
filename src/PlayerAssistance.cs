/*
 * Runs the assist cooldown each time a DragonInterveneHandler event fires, counting
 * playerData.assistCoolTime down frame by frame and broadcasting the remaining and maximum time
 * through AidCDHandler.
 */
using UnityEngine;
using System.Collections;

public class PlayerAssistance : MonoBehaviour
{
	float _timer;

	public PlayerAssistance ()
	{
		
	}
	
	float  timer {
		// The setter adds a random multiple of 1000 and the getter removes it: setting 5.5 with a
		// roll of 42 stores 42005.5, and reading gives back 5.5. Negative values are stored as 0.
		get { return _timer - (int)(_timer / 1000) * 1000; }
		set {
			value = (value < 0) ? 0 : value;
			_timer = value + Random.Range (0, 99) * 1000;
		}
	}

	void Start ()
	{
		BattleMsgCenter.DragonInterveneHandler += WhenRelease;
	}

	void OnDestroy ()
	{
		BattleMsgCenter.DragonInterveneHandler -= WhenRelease;
	}

	void WhenRelease (GameObject tg, BattleEventArgs e)
	{
		StartCoroutine (StartCDProcess ());
	}

	IEnumerator StartCDProcess ()
	{
		timer = BattleDataClass.playerData.assistCoolTime;
		// Because the setter clamps at 0, the last broadcast reports now_time 0 before the loop
		// ends.
		while (timer > 0) {
			yield return null;
			timer -= Time.deltaTime;
			if (BattleMsgCenter.AidCDHandler != null) {
				BattleEventArgs e = new BattleEventArgs ();
				e.Arg ["now_time"] = timer;
				e.Arg ["max_time"] = BattleDataClass.playerData.assistCoolTime;
				BattleMsgCenter.AidCDHandler (gameObject, e);
			}
		}
	}
}
