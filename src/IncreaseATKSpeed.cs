/*
 * Stacking buff whose stack count tracks the player's weapon index: each stack change switches the
 * gun by that change. Full stacks raise a runaway event with result 1. A timeout drops one stack
 * and raises result -1. Taking damage drops one stack when the count is between 2 and max minus 1.
 * A boss kill records whether stacks were full.
 */
using UnityEngine;

public class IncreaseATKSpeed : BUFF
{
	public override void SelfCallStart()
	{
		BUFFAction(this.gameObject);
	}

	public override void BUFFAction(GameObject go)
	{
		BattleMsgCenter.PlayerHPReduceHandler += new BattleEvent(GetDemage);
		BattleMsgCenter.KilledBossHandler += new BattleEvent(SendResult);
		// Seeds the count with the current weapon index, so the change TouchOff applies moves the
		// gun relative to it.
		_stackNum += PlayerManager.instance.currentWeaponIndex;
		base.BUFFAction(go);
	}

	public override void EndBUFF()
	{
		base.EndBUFF();
	}

	public void SendResult(GameObject sender, BattleEventArgs e)
	{
		if (StackNum == _buff.MaxStackCount)
			BattleDataClass.awardData.battledata.isforce = true;
		else
			BattleDataClass.awardData.battledata.isforce = false;
	}

	void GetDemage(GameObject sender, BattleEventArgs e)
	{
		QtResult result = e.Arg["result"] as QtResult;

		if (result.value < 0 && StackNum < _buff.MaxStackCount && StackNum > 1)
		{
			StackNum--;
		}
	}

	void Update()
	{
		BuffUpdate();
	}

	protected override void UseTime()
	{
		// Pausing freezes the countdown; on timeout one stack is dropped and the timer stops,
		// instead of the whole buff ending.
		if (skill.manager.isPauseStatus)
		{
			return;
		}

		if (timer == true)
		{
			if (continueTime > 0)
			{
				continueTime -= Time.deltaTime;
			}

			if (continueTime <= 0)
			{
				StackNum--;
				DelBuffFlash();
				timer = false;
				if (BattleMsgCenter.OnRunawayEvent != null)
				{
					BattleEventArgs e = new BattleEventArgs();
					e.Arg.Add("result", -1);
					BattleMsgCenter.OnRunawayEvent(this.gameObject, e);
				}
			}
		}
	}

	void CreateGunByIndex(int index)
	{
		PlayerManager.instance.OnPlayerSwitchGun(PlayerManager.instance.currentWeaponIndex + index);
	}

	public override void SetStackNum(int stack)
	{
		base.SetStackNum((int)_buff.Val);
		CreateGunByIndex(stack);
		if (stack > 0 && BattleMsgCenter.OnIncreaseATKSpeedEvent != null)
		{
			BattleMsgCenter.OnIncreaseATKSpeedEvent(this.gameObject, null);
		}

		if (StackNum == _buff.MaxStackCount && BattleMsgCenter.OnRunawayEvent != null)
		{
			BattleEventArgs e = new BattleEventArgs();
			e.Arg.Add("result", 1);
			BattleMsgCenter.OnRunawayEvent(this.gameObject, e);
		}
	}
		
	void OnDestroy()
	{
		BattleMsgCenter.KilledBossHandler -= new BattleEvent(SendResult);
		BattleMsgCenter.PlayerHPReduceHandler -= new BattleEvent(GetDemage);
	}
}
