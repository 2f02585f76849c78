/*
 * While active, marks every player hit event handled; the handler is added on trigger and removed
 * when the component is destroyed.
 */
using UnityEngine;

public class Invincible : BUFF
{
	void Update()
	{
		BuffUpdate();
	}

	public override void SelfCallStart()
	{
		BUFFAction(this.gameObject);
	}

	public override void BUFFAction(GameObject go)
	{
		BattleMsgCenter.PlayerHitHandler += new BattleEvent(GetHurt);
		base.BUFFAction(go);
	}

	void GetHurt(GameObject sender, BattleEventArgs e)
	{
		Debuger.Log("Invincible");
		e.handler = true;
	}

	public override void EndBUFF()
	{
		base.EndBUFF();
	}

	void OnDestroy()
	{
		BattleMsgCenter.PlayerHitHandler -= new BattleEvent(GetHurt);
	}
}
