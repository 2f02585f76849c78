/*
 * Adds attribute bonuses from "key|amount" entries and heals the player by the first entry's
 * amount. On end it removes the bonuses and clamps hp to maxHP.
 */
using System;

public class Buff_XuKongZhiYu : DragonBuff
{
	private string[] sArray1;
	
	public Buff_XuKongZhiYu()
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
			QtResult qtResult = new QtResult();
			qtResult.source = EnumDamageSource.Skill;
			// The heal reuses the first entry's amount as a float, unsigned.
			qtResult.value = float.Parse(this.sArray1[0].Split(new char[] { '|' })[1]);
			// Example: "1|200;4|5" raises key 1 by 200 and key 4 by 5, then heals 200.
			BattleDataClass.playerData.AddPlayerHp(qtResult);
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
					BattleDataClass.playerData.UpdateAttributeByKey(int.Parse(array2[0]), int.Parse(array2[1]) * -1);
				}
				// After the bonuses are removed, hp above maxHP is cut down to maxHP.
				if (BattleDataClass.playerData.hp > BattleDataClass.playerData.maxHP)
				{
					BattleDataClass.playerData.hp = BattleDataClass.playerData.maxHP;
				}
			}
		}
		catch
		{
		}
		base.EndBUFF();
	}
}
