/*
 * Raises attributes from "key|amount" entries in m_sEffectPara, joined by ';', on action, and
 * lowers them by the same amounts when the buff ends.
 */
using System;

public class Buff_RongYanHuTi : DragonBuff
{
	private string[] sArray1;
	
	public Buff_RongYanHuTi()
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
			// The split is kept in sArray1 so EndBUFF reverses exactly what was parsed here.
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
			if (this.sArray1 != null)
			{
				string[] array = this.sArray1;
				for (int i = 0; i < array.Length; i++)
				{
					string text = array[i];
					string[] array2 = text.Split(new char[] { '|' });
					// Example: entry "2|15" added 15, so ending adds -15; a malformed entry stops
					// both passes at the same place.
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
