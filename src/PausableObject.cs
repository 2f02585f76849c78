/*
 * Base for behaviours that freeze by skipping UpdateProcess while paused. The pause flag follows
 * both the BattleMsgCenter broadcast and Game2D's Pause message, whichever arrived last.
 */
using UnityEngine;

public class PausableObject : MonoBehaviour
{
	private bool pauseFlag;

	[HideInInspector]
	public float speedRatio = 1f;

	protected void Update()
	{
		if (!this.pauseFlag)
		{
			this.UpdateProcess();
		}
	}

	protected virtual void UpdateProcess()
	{
	}

	public void GamePause(GameObject tg, BattleEventArgs e)
	{
		this.pauseFlag = (bool)e.Arg["value"];
	}

	public void Pause(bool flag)
	{
		this.pauseFlag = flag;
	}

	/// <summary>
	/// Subclasses that override these must call the base methods so the event subscriptions are
	/// added and removed.
	/// </summary>
	protected virtual void OnEnable()
	{
		BattleMsgCenter.GamePauseOrResumeHandler += new BattleEvent(this.GamePause);
		BattleMsgCenter.SetFloatRatio += new BattleEvent(this.SetSpeedRatio);
	}

	protected virtual void OnDisable()
	{
		BattleMsgCenter.GamePauseOrResumeHandler -= new BattleEvent(this.GamePause);
		BattleMsgCenter.SetFloatRatio -= new BattleEvent(this.SetSpeedRatio);
	}

	public virtual void TaskDone(Transform hitPos)
	{
	}

	private void SetSpeedRatio(GameObject tg, BattleEventArgs e)
	{
		this.speedRatio = (float)e.Arg["value"];
	}
}
