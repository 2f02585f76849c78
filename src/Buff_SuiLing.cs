/*
 * Temporary attribute buff: each "key|amount" entry in m_sEffectPara is added on action and
 * subtracted on end. Parse errors are swallowed in both directions.
 */
using System;

public class Buff_SuiLing : DragonBuff
{
	private string[] sArray1;
	
	public Buff_SuiLing()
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
			// sArray1 is stored for EndBUFF and set before any entry is parsed.
			this.sArray1 = this._buff.m_sEffectPara.Split(new char[] { ';' });
			string[] array = this.sArray1;
			for (int i = 0; i < array.Length; i++)
			{
				string text = array[i];
				string[] array2 = text.Split(new char[] { '|' });
				// Example: "4|12;6|3" adds 12 to key 4 and 3 to key 6.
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
			// Null when BUFFAction failed before splitting, so nothing is undone.
			if (this.sArray1 != null)
			{
				string[] array = this.sArray1;
				for (int i = 0; i < array.Length; i++)
				{
					string text = array[i];
					string[] array2 = text.Split(new char[] { '|' });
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
