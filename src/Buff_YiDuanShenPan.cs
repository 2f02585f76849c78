/*
 * Increases damage dealt to enemies: each enemy damage account is scaled by 1 plus the fraction in
 * m_sEffectPara. SelfCallStart subscribes and then runs the handler once on m_BattleEventArgs.
 */
using UnityEngine;

public class Buff_YiDuanShenPan : DragonBuff
{
	private string[] sArray1;
	
	public Buff_YiDuanShenPan()
	{
	}
	
	public override void SelfCallStart()
	{
		BattleMsgCenter.EnemyDamageAccountHandler += new BattleEvent(this.BeginSetBUFF);
		this.BUFFAction();
		// Needs m_BattleEventArgs to carry a QtResult under "result".
		this.BeginSetBUFF(base.gameObject, m_BattleEventArgs);
	}
	
	private void OnDestroy()
	{
		BattleMsgCenter.EnemyDamageAccountHandler -= new BattleEvent(this.BeginSetBUFF);
	}
	
	private void BeginSetBUFF(GameObject sender, BattleEventArgs e)
	{
		QtResult qtResult = (QtResult)e.Arg["result"];
		// Example: "0.25" turns -80 into -100.
		qtResult.value = qtResult.value * (1f + float.Parse(this._buff.m_sEffectPara));
		e.Arg["result"] = qtResult;
	}
}
