/*
 * Caps incoming damage so the player keeps 1 HP: when a pending change's damage is at least the
 * current hp, the result becomes 1 - hp.
 */
using UnityEngine;

public class NotDie : BUFF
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
		BattleMsgCenter.PlayerHpWillChangeHandler += new BattleEvent(GetDemage);
		base.BUFFAction(go);
	}

	void GetDemage(GameObject sender, BattleEventArgs e)
	{
		QtResult result = e.Arg["result"] as QtResult;
		if (result.value * -1 >= (int)e.Arg["hp"])
		{
			// Example: hp 50 and damage -80 gives 80 >= 50, so the result becomes -49, leaving 1
			// HP.
			result.value = 1 - ((int)e.Arg["hp"]);
		}
		e.Arg["result"] = result;
	}

	public override void EndBUFF()
	{
		base.EndBUFF();
	}

	void OnDestroy()
	{
		BattleMsgCenter.PlayerHpWillChangeHandler -= new BattleEvent(GetDemage);
	}
}
