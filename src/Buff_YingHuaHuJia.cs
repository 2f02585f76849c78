/*
 * Reduces every player damage result by the fraction in m_sEffectPara. It subscribes on start,
 * runs once on m_BattleEventArgs and unsubscribes on destroy.
 */
using UnityEngine;

public class Buff_YingHuaHuJia : DragonBuff
{
	private string[] sArray1;
	
	public Buff_YingHuaHuJia()
	{
	}
	
	public override void SelfCallStart()
	{
		BattleMsgCenter.PlayerDamageHandler += new BattleEvent(this.BeginSetBUFF);
		this.BUFFAction();
		this.BeginSetBUFF(base.gameObject, m_BattleEventArgs);
	}
	
	private void OnDestroy()
	{
		BattleMsgCenter.PlayerDamageHandler -= new BattleEvent(this.BeginSetBUFF);
	}
	
	private void BeginSetBUFF(GameObject sender, BattleEventArgs e)
	{
		QtResult qtResult = (QtResult)e.Arg["result"];
		// Example: "0.3" turns -100 into -70. There is no sign check, so positive values shrink
		// too.
		qtResult.value = qtResult.value * (1f - float.Parse(this._buff.m_sEffectPara));
		e.Arg["result"] = qtResult;
	}
}
