/*
 * Shows a slow-down debuff on its object. It sends the negated buff value with icon and lifetime
 * to AddStateForShow, and removes the state with value 0 when ending or cleaned.
 */
using UnityEngine;

public class SlowDown : BUFF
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
		BattleEventArgs e = new BattleEventArgs();
		e.Arg["state"] = DeBuffState.SlowDown;
		// Negated here, while the other debuff displays pass the value as is.
		e.Arg["value"] = _buff.Val * -1;
		e.Arg["icon"] = skill._skill.icon;
		e.Arg["lifetime"] = _buff.time;
		BattleMsgCenter.AddStateForShow(sender, e);
	}

	public override void EndBUFF()
	{
		BattleEventArgs e = new BattleEventArgs();
		e.Arg["state"] = DeBuffState.SlowDown;
		e.Arg["value"] = 0f;
		BattleMsgCenter.RemoveStateForShow(this.gameObject, e);
		base.EndBUFF();
	}

	public override void CleanBuffData()
	{
		base.CleanBuffData();
		BattleEventArgs e = new BattleEventArgs();
		e.Arg["state"] = DeBuffState.SlowDown;
		e.Arg["value"] = 0f;
		BattleMsgCenter.RemoveStateForShow(this.gameObject, e);
	}

}
