/*
 * Heals the player once when triggered and logs the amount actually healed into the safe log's
 * min, max and total counters.
 */
using UnityEngine;

public class RegainLife : BUFF
{
	public override void SelfCallStart()
	{
		BUFFAction(this.gameObject);
	}

	public override void BUFFAction(GameObject go)
	{
		Debuger.LogWarning("RegainLife");
		base.BUFFAction(go);
		BUFFAction();
	}

	public void BUFFAction()
	{
		float tmpHp = 0;
		// Values below 1 are a fraction of max HP and others a flat amount: with maxHP 1000 and hp
		// 400, 0.25 heals 250 and 300 heals 300.
		if (_buff.Val < 1)
		{
			tmpHp = BattleDataClass.playerData.hp + BattleDataClass.playerData.maxHP * _buff.Val;
		}
		else
		{
			tmpHp = BattleDataClass.playerData.hp + _buff.Val;
		}

		float tmp1 = 0;
		// Clamped to the room left below max HP: at hp 900 of 1000, a 300 heal gives 100.
		if (tmpHp > BattleDataClass.playerData.maxHP)
		{
			tmp1 = BattleDataClass.playerData.maxHP - BattleDataClass.playerData.hp;
		}
		else
		{
			tmp1 = tmpHp - BattleDataClass.playerData.hp;
		}

		// A zero min or max is treated as unset and replaced by the first amount.
		if (BattleDataChecker.checker.safelog.AddHPItemMin == 0)
			BattleDataChecker.checker.safelog.AddHPItemMin = Mathf.RoundToInt(tmp1);
		else
		{
			BattleDataChecker.checker.safelog.AddHPItemMin = Mathf.Min(BattleDataChecker.checker.safelog.AddHPItemMin, Mathf.RoundToInt(tmp1));
		}
		if (BattleDataChecker.checker.safelog.AddHPItemMax == 0)
			BattleDataChecker.checker.safelog.AddHPItemMax = Mathf.RoundToInt(tmp1);
		else
		{
			BattleDataChecker.checker.safelog.AddHPItemMax = Mathf.Max(BattleDataChecker.checker.safelog.AddHPItemMax, Mathf.RoundToInt(tmp1));
		}
		BattleDataChecker.checker.safelog.AddHPItemTotal += Mathf.RoundToInt(tmp1);

		QtResult _qtresult = new QtResult();
		_qtresult.value = tmp1;
		BattleDataClass.playerData.AddPlayerHp(_qtresult);
	}

	void Update()
	{
		BuffUpdate();
	}
}
