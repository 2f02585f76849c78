/// <summary>
/// Burning debuff on the player that deals damage on a timer while shown in the state display. Each
/// tick reads the bullet id from the skill's event args, scales that bullet's atk by -Val and
/// passes the result, with the skill id, to the player's collider detector. EndBUFF and
/// CleanBuffData remove the display.
/// </summary>
public class DragonBurning : BUFF
{
	private float fDelay;
	/// <summary>
	/// One QtResult instance is overwritten and resent on every tick.
	/// </summary>
	QtResult qtResult = new QtResult();
    private string damageid = string.Empty;
    public DragonBurning()
	{
	}
	
	public override void SelfCallStart()
	{
		this.BUFFAction(base.gameObject);
	}
	
	private void Update()
	{
		this.fDelay += UnityEngine.Time.deltaTime;
		// Ticks only while the player is alive. The timer is reset to 0, so any time past 0.5 s is
		// dropped.
		if (this.fDelay >= 0.5f && BattleDataClass.playerData.hp > 0f)
		{
            this.damageid = (string) this.skill.be.Arg["damageid"];
			// Example: Val 0.1 and atk 200 deal -20 per tick, about twice a second.
			this.qtResult.value = (this._buff.Val * -1f) * BattleDataClass.bulletDatas[this.damageid].atk;
			this.qtResult.source = EnumDamageSource.Skill;
			// Damage is routed through the player's collider detector rather than set on hp
			// directly.
			PlayerManager.instance.player2DColliderDetector.SetDamage(this.qtResult, this.skill._skill.id);
			this.fDelay = 0f;
		}
		this.BuffUpdate();
	}
	
	public override void BUFFAction(UnityEngine.GameObject sender)
	{
		base.BUFFAction(sender);
		BattleEventArgs e = new BattleEventArgs();
		e.Arg["state"] = DeBuffState.DragonBurning;
		e.Arg["value"] = this._buff.Val;
		e.Arg["icon"] = this.skill._skill.icon;
		e.Arg["lifetime"] = this._buff.time;
		BattleMsgCenter.AddStateForShow(sender, e);
	}
	
	public override void EndBUFF()
	{
		BattleEventArgs e = new BattleEventArgs();
		e.Arg["state"] = DeBuffState.DragonBurning;
		e.Arg["value"] = 0f;
		BattleMsgCenter.RemoveStateForShow(base.gameObject, e);
		base.EndBUFF();
	}
	
	public override void CleanBuffData()
	{
		base.CleanBuffData();
		BattleEventArgs e = new BattleEventArgs();
		e.Arg["state"] = DeBuffState.DragonBurning;
		e.Arg["value"] = 0f;
		BattleMsgCenter.RemoveStateForShow(base.gameObject, e);
	}
}
