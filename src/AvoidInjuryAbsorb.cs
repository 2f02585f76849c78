/*
 * Shields a boss: it blocks debuffs, builds an absorb pool of boss hp times Val, and listens to
 * every boss hp change. Each change is cut to 70%, and 30% of the cut damage drains the pool. When
 * the pool runs out, the shortfall goes back into the damage, debuff blocking is lifted and the
 * buff ends. Each change reports the pool's remaining fraction through AbsorbChange.
 */
using UnityEngine;

public class AvoidInjuryAbsorb : BUFF
{
	private float absorb;
	private float maxAbsorb;
	
	public AvoidInjuryAbsorb()
	{
	}
	
	public override void SelfCallStart()
	{
		BattleMsgCenter.BossHpWillChangeHandler += new BattleEvent(this.GetDemage);
		this.BUFFAction(base.gameObject);
	}
	
	public override void BUFFAction(UnityEngine.GameObject go)
	{
		this.skill.manager.AvoidDebuff = true;
		float hp = base.gameObject.GetComponent<Boss>().enemyData.hp;
		this.absorb = hp * this._buff.Val;
		this.maxAbsorb = hp * this._buff.Val;
		BattleEventArgs e = new BattleEventArgs();
		e.Arg["absorb"] = this.absorb / this.maxAbsorb;
		BattleMsgCenter.AbsorbChange(base.gameObject, e);
		base.BUFFAction(go);
	}
	
	public override void EndBUFF()
	{
		base.EndBUFF();
	}
	
	private void OnDestroy()
	{
		BattleMsgCenter.BossHpWillChangeHandler -= new BattleEvent(this.GetDemage);
	}
	
	private void GetDemage(UnityEngine.GameObject sender, BattleEventArgs e)
	{
		QtResult qtResult = e.Arg["result"] as QtResult;
		qtResult.value = qtResult.value * 0.7f;
		if (qtResult.value < 0f)
		{
			// Example: a hit of -100 is cut to -70, and the pool falls by 21.
			this.absorb += qtResult.value * 0.3f;
		}
		if (this.absorb <= 0f)
		{
			// absorb is zero or below here, so adding it deepens the hit by what the pool could
			// not cover.
			qtResult.value += this.absorb;
			this.absorb = 0f;
			this.skill.manager.AvoidDebuff = false;
		}
		BattleEventArgs e2 = new BattleEventArgs();
		e2.Arg["absorb"] = this.absorb / this.maxAbsorb;
		BattleMsgCenter.AbsorbChange(base.gameObject, e2);
		e.Arg["result"] = qtResult;
		if (this.absorb <= 0f)
		{
			this.EndBUFF();
		}
	}
	
	private void Update()
	{
		this.BuffUpdate();
	}
}
