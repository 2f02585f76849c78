/*
 * Damages the player while its object is within 3 units of the hurt point, at most about once
 * every 0.5 seconds. Damage is the negated buff value times the attack of the bullet named by the
 * skill event's damageid. When SetDamage succeeds, each of the skill's buffs with the
 * DragonBeBurning condition is added to the player.
 */
using UnityEngine;

public class Burning : BUFF
{
	QtResult qtResult = new QtResult();

	private string damageid = string.Empty;

	float fDelay = 0.5f;

	public override void SelfCallStart()
	{
		BUFFAction(this.gameObject);
	}

	void Update()
	{
		if (fDelay >= 0.5f && BattleDataClass.playerData.hp > 0)
		{
			float distance = (transform.position
			- BattleSceneStaticRef.instance.HurtPoint.transform.position).magnitude;
			if (distance <= 3)
			{
				damageid = (string)skill.be.Arg["damageid"];
				qtResult.value = _buff.Val * -1 * BattleDataClass.bulletDatas[damageid].atk;
				qtResult.source = EnumDamageSource.Skill;
				if (PlayerManager.instance.player2DColliderDetector.SetDamage(qtResult, skill._skill.id))
				{
					foreach (string strBuff in skill._skill.buff_ids)
					{
						BuffDataClass _buffData = new BuffDataClass(strBuff);
						if (_buffData.buffCondition == E_BuffTriggerCondition.DragonBeBurning)
							skill.manager.buffcontrol.AddBUFF(BattleSceneStaticRef.instance.Me, skill, _buffData);
					}
				}

				// fDelay starts at 0.5, so the first in-range frame checks at once; it resets only
				// when in range.
				fDelay = 0;
			}
		}

		fDelay += Time.deltaTime;

		BuffUpdate();
	}

	public override void BUFFAction(GameObject sender)
	{
		base.BUFFAction(sender);
	}

	public override void EndBUFF()
	{
		base.EndBUFF();
	}

}
