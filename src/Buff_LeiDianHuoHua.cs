/*
 * Applies attribute changes while the buff lasts. BUFFAction adds each amount from "key|amount"
 * entries joined by ';', and EndBUFF adds the negated amounts from the same stored entries.
 */
using System;

public class Buff_LeiDianHuoHua : DragonBuff
{
	private string[] sArray1;
	
	public Buff_LeiDianHuoHua()
	{
	}
	
	public override void SelfCallStart()
	{
		this.BUFFAction();
	}
	
	public override void BUFFAction()
	{
		base.BUFFAction();
		try
		{
			this.sArray1 = this._buff.m_sEffectPara.Split(new char[] { ';' });
			string[] array = this.sArray1;
			for (int i = 0; i < array.Length; i++)
			{
				string text = array[i];
				string[] array2 = text.Split(new char[] { '|' });
				BattleDataClass.playerData.UpdateAttributeByKey(int.Parse(array2[0]), int.Parse(array2[1]));
			}
		}
		catch
		{
		}
	}
	
	public override void EndBUFF()
	{
		try
		{
			// Null only if the split in BUFFAction never ran, so nothing is undone.
			if (this.sArray1 != null)
			{
				string[] array = this.sArray1;
				for (int i = 0; i < array.Length; i++)
				{
					string text = array[i];
					string[] array2 = text.Split(new char[] { '|' });
					// Example: "3|10;5|-2" added 10 and -2 at start, and ending adds -10 and 2.
					BattleDataClass.playerData.UpdateAttributeByKey(int.Parse(array2[0]), int.Parse(array2[1]) * -1);
				}
			}
		}
		catch
		{
		}
		base.EndBUFF();
	}
}
