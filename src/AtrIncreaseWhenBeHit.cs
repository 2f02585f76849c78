/*
 * Grants an attribute bonus that grows with missing health. Each level adds the buff value once to
 * the attribute. It listens for HP reductions and reapplies the bonus when the level changes. When
 * the level falls back to zero, the buff ends.
 */
using UnityEngine;

public class AtrIncreaseWhenBeHit : BUFF
{
	/// <summary>
	/// Level currently applied to the attribute, kept so the old bonus can be taken off before the
	/// new one is added.
	/// </summary>
	private int nCach;

	public override void SelfCallStart()
	{
		BUFFAction(this.gameObject);
	}

	public override void BUFFAction(GameObject go)
	{
		BattleMsgCenter.PlayerHPReduceHandler += new BattleEvent(GetDemage);
		base.BUFFAction(go);
		BUFFAction();
	}

	public void BUFFAction()
	{
		BattleDataClass.playerData.UpdateAttributeByKey(_buff.attrId, nCach * _buff.Val * -1);

		// The level is missing HP over max HP, divided by conditionVal and cast to int, so partial
		// levels are dropped.
		nCach = (int)((BattleDataClass.playerData.maxHP - BattleDataClass.playerData.hp) / BattleDataClass.playerData.maxHP / skill._skill.conditionVal);
		BattleDataClass.playerData.UpdateAttributeByKey(_buff.attrId, nCach * _buff.Val);
	}

	public override void EndBUFF()
	{
		RemoveBonus();
		base.EndBUFF();
	}

	void OnDestroy()
	{
		BattleMsgCenter.PlayerHPReduceHandler -= new BattleEvent(GetDemage);
		RemoveBonus();
	}

	// Takes the applied level's bonus off once, however the buff ends.
	void RemoveBonus()
	{
		if (nCach != 0)
		{
			BattleDataClass.playerData.UpdateAttributeByKey(_buff.attrId, nCach * _buff.Val * -1);
			nCach = 0;
		}
	}

	void GetDemage(GameObject sender, BattleEventArgs e)
	{
		QtResult result = e.Arg["result"] as QtResult;
		// Only negative results, which are HP losses, are checked; positive results leave the
		// level unchanged here.
		if (result.value < 0)
		{
			int temp = (int)((BattleDataClass.playerData.maxHP - BattleDataClass.playerData.hp) / BattleDataClass.playerData.maxHP / skill._skill.conditionVal);
			if (temp != nCach)
			{
				BUFFAction();
				if (temp == 0)
				{
					// BUFFAction has already removed the bonus and set nCach to 0, so RemoveBonus
					// inside EndBUFF changes nothing more.
					EndBUFF();
				}
			}
		}
	}

	void Update()
	{
		BuffUpdate();
	}
}
