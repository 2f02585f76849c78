/*
 * Reduces each player damage event by the buff value. The value is added to the negative damage
 * result. If that brings the result to zero or above, the damage is marked handled.
 */
using UnityEngine;

public class AvoidInjury : BUFF
{
	public override void SelfCallStart()
	{
		BUFFAction(this.gameObject);
	}

	public override void BUFFAction(GameObject go)
	{
		BattleMsgCenter.PlayerDamageHandler += new BattleEvent(GetDemage);
		base.BUFFAction(go);
	}

	void OnDestroy()
	{
		BattleMsgCenter.PlayerDamageHandler -= new BattleEvent(GetDemage);
	}

	public override void EndBUFF()
	{
		base.EndBUFF();
	}

	void GetDemage(GameObject sender, BattleEventArgs e)
	{
		// 可以免除指定数值的伤害
		QtResult result = e.Arg["result"] as QtResult;
		Debuger.Log(result.value);
		Debuger.Log(_buff.Val);
		float f = result.value;
		f += _buff.Val;
		result.value = f;
		// Example: damage -30 with value 50 becomes 20 and is handled, while damage -80 becomes
		// -30 and passes on reduced.
		if (result.value >= 0)
		{
			e.handler = true;
		}
		e.Arg["result"] = result;
	}

	void Update()
	{
		BuffUpdate();
	}
}
