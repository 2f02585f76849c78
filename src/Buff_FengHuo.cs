/*
 * Over val[0] seconds, BUFFAction restores val[1] to this GameObject in equal ticks every
 * m_fTimeInterval. The coroutine sends each tick as a negative value through SetEnemyHp.
 */
using System.Collections;
using UnityEngine;

public class Buff_FengHuo : DragonBuff
{
	private float addBloodBySingle;
	private float recoverTimes;
	
	public Buff_FengHuo()
	{
	}
	
	public override void SelfCallStart()
	{
        BUFFAction();
	}
	
	public override void BUFFAction()
	{
		base.BUFFAction();
		// Example: val[0] 5, val[1] 100 and interval 0.5 give 10 per tick over 10 ticks.
		addBloodBySingle = float.Parse(this._buff.val[1]) / float.Parse(this._buff.val[0]) * this.m_fTimeInterval;
		recoverTimes = float.Parse(this._buff.val[0]) / this.m_fTimeInterval;
		base.StartCoroutine(this.AddHp());
	}
	
	protected override void UseTime()
	{
		base.UseTime();
	}
	
	private IEnumerator AddHp()
	{
		// A fractional count still runs one more tick: 2.5 gives three.
		while (this.recoverTimes > 0f)
		{
			yield return new WaitForSeconds(this.m_fTimeInterval);
			QtResult result = new QtResult();
			result.source = EnumDamageSource.Skill;
			result.value = -this.addBloodBySingle;
            SendMessage("SetEnemyHp", result);
			this.recoverTimes -= 1f;
		}
		yield break;
	}
	public override void EndBUFF()
	{
		base.EndBUFF();
	}
}
