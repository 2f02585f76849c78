/*
 * Blocks every player damage and missile hit while active by marking the event handled. It records
 * the buff duration as both the min and max round shield cast in the safe log. Each frame it
 * counts down through UseTime and adds frame time to the checker's shield total, except for buff
 * id 92001005.
 */
using UnityEngine;
using System.Collections;

public class Absorb : BUFF
{
	public override void SelfCallStart()
	{
		BattleDataChecker.checker.safelog.RoundShieldCastMin = (int)_buff.time;
		BattleDataChecker.checker.safelog.RoundShieldCastMax = (int)_buff.time;
		OnAbsorbStart();
		BUFFAction(this.gameObject);
	}

	public override void BUFFAction(GameObject go)
	{
		BattleMsgCenter.PlayerDamageHandler += new BattleEvent(GetHurt);
		BattleMsgCenter.MissileHitHandler += new BattleEvent(GetHurt);
		base.BUFFAction(go);
	}

	protected override void FlashEvent()
	{
		m_GObjBuffFlash.SendMessage("SetTime", _buff.time);
	}

	void OnDestroy()
	{
		BattleMsgCenter.PlayerDamageHandler -= new BattleEvent(GetHurt);
		BattleMsgCenter.MissileHitHandler -= new BattleEvent(GetHurt);
	}

	void GetHurt(GameObject sender, BattleEventArgs e)
	{
		// Setting handler absorbs the hit; OnDestroy removes both subscriptions, so a destroyed
		// buff stops blocking.
		e.handler = true;
	}

	void Update()
	{
		// Calls UseTime directly rather than BuffUpdate, so the countdown runs even while the
		// manager's buff switch is off.
		UseTime();
		if (_buff.id != "92001005")
			BattleDataChecker.checker.shieldTotalTime += Time.deltaTime;
	}

	public override void EndBUFF()
	{
		OnAbsorbEnd();
		_stackNum = 0;
		DestroyBUFF();
	}

	void OnAbsorbStart()
	{
		StartCoroutine(invincibleTimer());
	}

	void OnAbsorbEnd()
	{
		StopCoroutine(invincibleTimer());
	}

	IEnumerator invincibleTimer()
	{
		while (true)
		{
			yield return new WaitForSeconds(1.0f);
		}
	}
}
