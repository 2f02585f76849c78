/*
 * While active, listens for pending HP changes and marks the event handled when the result value
 * is at least the hp passed in the event.
 */
using UnityEngine;

public class ImmuneDeath : BUFF
{
	public override void SelfCallStart()
	{
		BUFFAction(this.gameObject);
	}

	void Update()
	{
		BuffUpdate();
	}

	public override void BUFFAction(GameObject go)
	{
		BattleMsgCenter.PlayerHpWillChangeHandler += new BattleEvent(GetHurt);
		base.BUFFAction(go);
	}

	void GetHurt(GameObject sender, BattleEventArgs e)
	{
		QtResult result = e.Arg["result"] as QtResult;
		if (result.value >= (float)e.Arg["hp"])
		{
			e.handler = true;
		}
	}

	public override void EndBUFF()
	{
		base.EndBUFF();
	}

	void OnDestroy()
	{
		BattleMsgCenter.PlayerHpWillChangeHandler -= new BattleEvent(GetHurt);
	}
}
