/*
 * On battle victory it pauses player control and stops the camera. After one second it tweens the
 * player 50 units up over 0.6 seconds, then reports a won battle to LevelStageManager.
 */
using UnityEngine;

public class PlayerVictorySprint : MonoBehaviour
{
	void Start ()
	{
		BattleMsgCenter.BattleVictoryHandler += StartVictoryDash;
	}

	void OnDestroy ()
	{
		BattleMsgCenter.BattleVictoryHandler -= StartVictoryDash;
	}


	void StartVictoryDash (GameObject tg, BattleEventArgs e)
	{
		e = new BattleEventArgs ();
		e.Arg.Add ("value", false);
		if (BattleMsgCenter.ControlPauseOrResumeHandler != null)
			BattleMsgCenter.ControlPauseOrResumeHandler (gameObject, e);
		CamManager.Speed = 0;
		// Invoke calls by method name, so renaming StartDash breaks the delayed start.
		Invoke ("StartDash", 1f);
	}

	void StartDash ()
	{
		TweenPosition tp = TweenPosition.Begin (gameObject, 0.6f, new Vector3 (transform.position.x, transform.position.y + 50, 0));
		// The dash follows Time.timeScale, so it stalls if the game is time-paused.
		tp.ignoreTimeScale = false;
		tp.SetOnFinished (new EventDelegate (DashFinished));
	}

	void DashFinished ()
	{
		LevelStageManager.Ins.OnBattleAccout (true);
	}
}
