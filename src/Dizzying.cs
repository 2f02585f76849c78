/// <summary>
/// Dizzying debuff that shows its state icon while active. BUFFAction sends the negated Val, the
/// icon and the lifetime to the state display. EndBUFF and CleanBuffData both remove the display,
/// because ClearBUFF calls CleanBuffData instead of EndBUFF.
/// </summary>
public class Dizzying : BUFF
{
	private float mt;
	
	public Dizzying()
	{
	}
	
	public override void SelfCallStart()
	{
		this.BUFFAction(base.gameObject);
	}
	
	private void Update()
	{
		this.BuffUpdate();
	}
	
	public override void BUFFAction(UnityEngine.GameObject sender)
	{
		base.BUFFAction(sender);
		BattleEventArgs e = new BattleEventArgs();
		e.Arg["state"] = DeBuffState.Dizzying;
		// Example: Val 0.5 is shown as -0.5.
		e.Arg["value"] = this._buff.Val * -1f;
		e.Arg["icon"] = this.skill._skill.icon;
		e.Arg["lifetime"] = this._buff.time;
		BattleMsgCenter.AddStateForShow(sender, e);
	}
	
	public override void EndBUFF()
	{
		BattleEventArgs e = new BattleEventArgs();
		e.Arg["state"] = DeBuffState.Dizzying;
		e.Arg["value"] = 0f;
		BattleMsgCenter.RemoveStateForShow(base.gameObject, e);
		base.EndBUFF();
	}
	
	/// <summary>
	/// Called from ClearBUFF before Destroy, so the display is removed even without EndBUFF.
	/// </summary>
	public override void CleanBuffData()
	{
		base.CleanBuffData();
		BattleEventArgs e = new BattleEventArgs();
		e.Arg["state"] = DeBuffState.Dizzying;
		e.Arg["value"] = 0f;
		BattleMsgCenter.RemoveStateForShow(base.gameObject, e);
	}
}
