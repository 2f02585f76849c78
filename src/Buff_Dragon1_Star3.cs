/*
 * Dragon buff with no effect of its own: SelfCallStart runs BUFFAction at once, and every step
 * defers to DragonBuff.
 */
using UnityEngine;

public class Buff_Dragon1_Star3 : DragonBuff
{
	private float addBloodBySingle;
	private float recoverTimes;
	
	public Buff_Dragon1_Star3()
	{
	}
	
	public override void SelfCallStart()
	{
		this.BUFFAction();
	}
	
	public override void BUFFAction()
	{
		base.BUFFAction();
	}
	
	protected override void UseTime()
	{
		base.UseTime();
	}
	
	public override void EndBUFF()
	{
		base.EndBUFF();
	}
}
