/*
 * Heals the player over time: val[1] spread over val[0] seconds, applied in ticks every
 * m_fTimeInterval by a coroutine that counts down recoverTimes.
 */
using System.Collections;
using UnityEngine;

public class Buff_ZiJingZhiYu : DragonBuff
{
	private float addBloodBySingle;
	private float recoverTimes;
	
	public Buff_ZiJingZhiYu()
	{
	}
	
	public override void SelfCallStart()
	{
		this.BUFFAction();
	}
	
	public override void BUFFAction()
	{
		base.BUFFAction();
		// Example: val[0] 4, val[1] 80 and interval 1 give 20 per tick.
		this.addBloodBySingle = float.Parse(this._buff.val[1]) / float.Parse(this._buff.val[0]) * this.m_fTimeInterval;
		// Same example: 4 ticks, 80 in total.
		this.recoverTimes = float.Parse(this._buff.val[0]) / this.m_fTimeInterval;
		base.StartCoroutine(this.AddHp());
	}
	
	protected override void UseTime()
	{
		base.UseTime();
	}
	
	private IEnumerator AddHp()
	{
		// A fractional tick count is rounded up, because the loop runs while any remainder is
		// above zero.
		while ((double)this.recoverTimes > 0.0)
		{
			yield return new WaitForSeconds(this.m_fTimeInterval);
			QtResult result = new QtResult();
			result.source = EnumDamageSource.Skill;
			result.value = this.addBloodBySingle;
			BattleDataClass.playerData.AddPlayerHp(result);
			this.recoverTimes -= 1f;
		}
		yield break;
	}
	
	public override void EndBUFF()
	{
		base.EndBUFF();
	}
}
