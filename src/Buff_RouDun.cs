/*
 * Damage shield for the player that soaks hits until their total reaches Val, then lets the
 * remainder through and ends. Start subscribes to player damage and runs the handler once with
 * m_BattleEventArgs. OnDestroy unsubscribes.
 */
using UnityEngine;

public class Buff_RouDun : DragonBuff
{
	private float m_fDamageValue;
	
	public Buff_RouDun()
	{
	}
	
	public override void SelfCallStart()
	{
		this.BUFFAction();
	}
	
	private void Start()
	{
		BattleMsgCenter.PlayerDamageHandler+= new BattleEvent(this.BeginSetBUFF);
		this.BeginSetBUFF(base.gameObject, m_BattleEventArgs);
	}
	
	private void BeginSetBUFF(GameObject sender, BattleEventArgs e)
	{
		QtResult qtResult = (QtResult)e.Arg["result"];
		// Healing and zero values neither fill the shield nor get blocked.
		if (qtResult.value >= 0f)
		{
			return;
		}
		// Hits arrive negative and are flipped to add up. Example: hits of -20 and -15 total 35.
		this.m_fDamageValue += qtResult.value * -1f;
		if (this.m_fDamageValue >= this._buff.Val)
		{
			// The leftover passes on as damage (negative). Example: Val 50 and a total of 60 give -10.
			qtResult.value = this._buff.Val - this.m_fDamageValue;
			this.EndBUFF();
		}
		else
		{
			// Below Val, the hit is flagged as handled.
			e.handler = true;
		}
	}
	
	public override void BUFFAction()
	{
		base.BUFFAction();
	}
	
	public override void EndBUFF()
	{
		base.EndBUFF();
	}
	
	private void OnDestroy()
	{
		BattleMsgCenter.PlayerDamageHandler -= new BattleEvent(this.BeginSetBUFF);
	}
}
