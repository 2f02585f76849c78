/// <summary>
/// Puts the player into sprint until Val mob waves have ended or a stop-dash event arrives. EndBUFF
/// then ends the sprint. It subscribes to both events on start and unsubscribes on destroy.
/// </summary>
public class Dash : BUFF
{
	private int count;
	
	public Dash()
	{
	}
	
	public override void SelfCallStart()
	{
		BattleMsgCenter.MobWaveEndHandler += new BattleEvent(this.CountWave);
		BattleMsgCenter.StopDashHandler += new BattleEvent(this.StopDash);
		this.BUFFAction(base.gameObject);
	}
	
	private void Update()
	{
		this.BuffUpdate();
	}
	
	private void CountWave(UnityEngine.GameObject sender, BattleEventArgs e)
	{
		// Example: with Val 3, the third wave end calls EndBUFF.
		this.count++;
		if ((float)this.count >= this._buff.Val)
		{
			this.EndBUFF();
		}
	}
	
	public override void BUFFAction(UnityEngine.GameObject sender)
	{
		// Skips base.BUFFAction, marking the buff active itself before starting the sprint.
		this.TouchOff();
		this.action = true;
		PlayerManager.instance.OnPlayerBeginSprint();
	}
	
	public void StopDash(UnityEngine.GameObject tg, BattleEventArgs e)
	{
		this.EndBUFF();
	}
	
	public override void EndBUFF()
	{
		PlayerManager.instance.OnPlayerEndSprint();
		base.EndBUFF();
	}
	
	private void OnDestroy()
	{
		BattleMsgCenter.MobWaveEndHandler -= new BattleEvent(this.CountWave);
		BattleMsgCenter.StopDashHandler -= new BattleEvent(this.StopDash);
	}
}
