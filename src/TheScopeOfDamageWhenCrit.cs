/*
 * When triggered, sends the skill's flash a Damage message of the buff value times the skill's
 * hurt_fix.
 */
using UnityEngine;

public class TheScopeOfDamageWhenCrit : BUFF
{
	public override void SelfCallStart()
	{
		BUFFAction(this.gameObject);
	}
	void Update()
	{
		BuffUpdate();
	}
	public override void BUFFAction(GameObject sender)
	{
		base.BUFFAction(sender);
		skill.flash.SendMessage("Damage", _buff.Val * skill._skill.hurt_fix);
	}
}
