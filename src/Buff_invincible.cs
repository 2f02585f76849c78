/*
 * Blocks all player damage by flagging every PlayerDamageHandler event as handled until the
 * component is destroyed.
 */
using UnityEngine;

public class Buff_invincible : DragonBuff
{
	public Buff_invincible()
	{
	}
	
	public override void SelfCallStart()
	{
		BattleMsgCenter.PlayerDamageHandler += new BattleEvent(this.GetHurt);
		this.BUFFAction();
	}
	
	private void GetHurt(GameObject sender, BattleEventArgs e)
	{
		e.handler = true;
	}
	
	private void OnDestroy()
	{
		BattleMsgCenter.PlayerDamageHandler -= new BattleEvent(this.GetHurt);
	}
}
