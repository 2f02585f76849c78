/*
 * Creates, merges and clears BUFF components on a GameObject. AddBUFF looks for a buff of the same
 * group already attached. With the same id, that buff is refreshed according to its stackType and
 * returned. With a different id, the old buff is ended before the new component is added, given
 * its data and skill, recorded in buffs and started. ClearBUFF tears down every recorded buff at
 * once.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class BattleBUFFDataClass
{
	/// <summary>
	/// Every buff this instance has created, in creation order; ClearBUFF walks and empties it.
	/// </summary>
	public List<BUFF> buffs = new List<BUFF>();
	
	public BattleBUFFDataClass()
	{
	}

	public BUFF AddBUFF(GameObject game, Skill skill, BuffDataClass buff)
	{
		// Copied into a list so the scan works on a snapshot of the components attached at call
		// time.
		List<BUFF> components = new List<BUFF>(game.GetComponents<BUFF>());
		BUFF buff2 = null;
		for (int i = 0; i < components.Count; i++)
		{
			buff2 = components[i];
			if (buff2._buff.group == buff.group)
			{
				if (buff2._buff.id == buff.id)
				{
					switch (buff2._buff.stackType)
					{
					case StackType.floorStack:
						if (buff2.StackNum <= buff2._buff.MaxStackCount)
						{
							// Adds the incoming stacks, capped at MaxStackCount. Example: 3 held
							// plus 4 incoming with a cap of 5 gives 5.
							buff2.StackNum = ((buff2.StackNum + buff.StackNum > buff2._buff.MaxStackCount) ? buff2._buff.MaxStackCount : (buff2.StackNum + buff.StackNum));
						}
						break;
					case StackType.TimeStack:
						if ((float)buff2.continueTime < (float)buff2._buff.MaxStackCount)
						{
							// Extends by the held buff's own time, capped at MaxStackCount.
							// Example: 4 left, time 3, cap 6 gives 6.
							buff2.continueTime = ((float)(buff2.continueTime + buff2._buff.time) > (float)buff2._buff.MaxStackCount) ? buff2._buff.MaxStackCount : (buff2.continueTime + buff2._buff.time);
						}
						break;
					default:
						buff2.continueTime = buff2._buff.time;
						buff2.SetBuffFlash();
						break;
					}
					return buff2;
				}
				else
				{
					components.Remove(buff2);
					buff2.EndBUFF();
					// Only the first same-group buff is handled before a new component is created.
					break;
				}
			}
		}
		BUFF result = null;
		switch (buff.type)
		{
		case BUFFStyle.Absorb:
			result = game.AddComponent<Absorb>();
			break;
		case BUFFStyle.ImmuneDeath:
			result = game.AddComponent<ImmuneDeath>();
			break;
		case BUFFStyle.IncreaseATKSpeed:
			result = game.AddComponent<IncreaseATKSpeed>();
			break;
		case BUFFStyle.Invincible:
			result = game.AddComponent<Invincible>();
			break;
		case BUFFStyle.NotDie:
			result = game.AddComponent<NotDie>();
			break;
		case BUFFStyle.RegainLife:
			result = game.AddComponent<RegainLife>();
			break;
		case BUFFStyle.AtrIncrease:
			result = game.AddComponent<AtrIncrease>();
			break;
		case BUFFStyle.AtrIncreaseByAtrChange:
			result = game.AddComponent<AtrIncreaseWhenOthAtrChange>();
			break;
		case BUFFStyle.AtrIncreaseByHpChange:
			result = game.AddComponent<AtrIncreaseWhenBeHit>();
			break;
		case BUFFStyle.AvoidInjury:
			result = game.AddComponent<AvoidInjury>();
			break;
		case BUFFStyle.Damage:
			result = game.AddComponent<TheScopeOfDamageWhenCrit>();
			break;
		case BUFFStyle.Blinding:
			result = game.AddComponent<Blinding>();
			break;
		case BUFFStyle.SlowDown:
			result = game.AddComponent<SlowDown>();
			break;
		case BUFFStyle.AvoidInjuryAbsorb:
			result = game.AddComponent<AvoidInjuryAbsorb>();
			break;
		case BUFFStyle.Dash:
			result = game.AddComponent<Dash>();
			break;
		case BUFFStyle.AtkSpeedSlowDown:
			result = game.AddComponent<AtkSpeedSlowDown>();
			break;
		case BUFFStyle.Burning:
			result = game.AddComponent<Burning>();
			break;
		case BUFFStyle.Dizzying:
			result = game.AddComponent<Dizzying>();
			break;
		case BUFFStyle.DragonBurning:
			result = game.AddComponent<DragonBurning>();
			break;
		}
		// Types without a case leave result null, so nothing is recorded and null is returned.
		if (result != null)
		{
			result._buff = buff;
			result.skill = skill;
			this.buffs.Add(result);
			result.SelfCallStart();
		}
		return result;
	}
	
	public void ClearBUFF()
	{
		foreach (BUFF current in this.buffs)
		{
			current.DelBuffFlash();
			// Passes the negated current stack count before the component is removed.
			current.SetStackNum(current.StackNum * -1);
			current.CleanBuffData();
			// Unity destroys the component later in the frame, after the loop has finished.
			UnityEngine.Object.Destroy(current);
		}
		this.buffs.Clear();
	}
}
