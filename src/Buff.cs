/*
 * Base component for battle buffs. BUFFAction triggers the buff only when its skill's cd group is
 * absent or zero in the manager; TouchOff then sets stacks and duration, and the buff is marked
 * active. The StackNum setter clamps the count, notifies subclasses, swaps the flash effect for
 * the stack level and ends the buff at zero. Subclasses count continueTime down each frame through
 * UseTime or BuffUpdate. Ending deletes the flash, starts the skill cooldown, removes the buff
 * from the list and destroys the component.
 */
using UnityEngine;

public abstract class BUFF : MonoBehaviour
{
	/// <summary>
	/// True when the buff has a duration to count down; with time 0 it stays false and the buff
	/// lasts until ended another way.
	/// </summary>
	protected bool timer;
	public Skill skill;
	protected bool action;
	public float continueTime;
	public BuffDataClass _buff;
	protected int _stackNum;
	public GameObject m_GObjBuffFlash;
	public int usedFlash;

	public virtual void SelfCallStart()
	{
	}

	public virtual void BUFFAction(GameObject go)
	{
		if (skill == null)
		{
			return;
		}

		// A nonzero entry for the cd group leaves the buff untriggered and inactive.
		if (!skill.manager.skills.ContainsKey(skill._skill.cd_group) || skill.manager.skills[skill._skill.cd_group] == 0)
		{
			TouchOff();
			action = true;
		}
	}

	public int StackNum
	{
		get { return _stackNum; }
		set
		{
			// Clamped to 0..MaxStackCount, and changeNum uses the clamped value, so a request past
			// the cap reports only the real change.
			if (value > _buff.MaxStackCount)
			{
				value = _buff.MaxStackCount;
			}

			if (value < 0)
			{
				value = 0;
			}

			int changeNum = value - _stackNum;
			_stackNum = value;

			if (_stackNum >= 0)
			{
				SetStackNum(changeNum);
			}

			// One flash per stack level: n stacks show flashIds[n - 1], capped at the last id. Full
			// stacks replay the flash even when the count did not change.
			if (_stackNum > 0 && _buff.flashIds != null && (changeNum != 0 || _stackNum == _buff.MaxStackCount))
			{
				usedFlash = (_stackNum < _buff.flashIds.Length ? _stackNum : _buff.flashIds.Length) - 1;
				SetBuffFlash();
			}

			if (_stackNum == 0)
			{
				EndBUFF();
			}

			// IncreaseATKSpeed refreshes its duration only on reaching full stacks, since TouchOff
			// skips SetContinueTime for that type.
			if (_buff.type == BUFFStyle.IncreaseATKSpeed && StackNum == _buff.MaxStackCount)
			{
				SetContinueTime();
			}
		}
	}

	public void TouchOff()
	{
		if (_buff.stackType == StackType.floorStack)
		{
			// floorStack adds the configured StackNum to the current count; every other stack type
			// resets to one.
			StackNum += _buff.StackNum;
			if (_buff.type != BUFFStyle.IncreaseATKSpeed)
			{
				SetContinueTime();
			}
		}
		else
		{
			StackNum = 1;
			SetContinueTime();
		}
	}

	public void SetContinueTime()
	{
		if (_buff.time != 0)
		{
			timer = true;
			continueTime = _buff.time;
		}
		else
		{
			timer = false;
		}
	}

	public virtual void EndBUFF()
	{
		DelBuffFlash();
		_stackNum = 0;
		DestroyBUFF();
	}

	public virtual void SetStackNum(int stack)
	{
	}

	protected virtual void UseTime()
	{
		if (timer == true)
		{
			if (continueTime > 0)
			{
				continueTime -= Time.deltaTime;
			}

			if (continueTime <= 0)
			{
				action = false;
				EndBUFF();
			}
		}
	}

	protected void BuffUpdate()
	{
		if (skill != null && action == true && skill.manager.BBuffSwitch == true)
		{
			UseTime();
		}
	}

	public void DestroyBUFF()
	{
		if (skill == null)
		{
			PlayerManager.instance.playerSkillManager.buffcontrol.buffs.Remove(this);
		}
		else
		{
			skill.SkillCD(skill._skill.cd_time);
			skill.manager.buffcontrol.buffs.Remove(this);
		}

		GameObject.Destroy(this);
	}

	public virtual void CleanBuffData()
	{
	}

	public void SetBuffFlash()
	{
		DelBuffFlash();
		if (_buff.flashIds.Length > usedFlash && usedFlash >= 0 && _buff.flashIds[usedFlash] != "0")
		{
			GameObject go = AssetsGetter.Instance.GetAsset(_buff.flashIds[usedFlash]) as GameObject;

			if (go == null)
			{
				Debuger.LogError("用GetAsset没有取到" + _buff.flashIds[usedFlash] + "的资源！！！");
				return;
			}

			m_GObjBuffFlash = BattleUtils.AddChild(this.gameObject, go);
			FlashEvent();
		}
	}

	void BuffFlashUp()
	{
		usedFlash++;
		if (usedFlash > (_buff.flashIds.Length - 1))
		{
			usedFlash = _buff.flashIds.Length - 1;
		}

		SetBuffFlash();
	}

	public void BuffFlashDown()
	{
		usedFlash--;
		if (usedFlash < 0)
		{
			usedFlash = 0;
		}

		SetBuffFlash();
	}

	public void DelBuffFlash()
	{
		if (m_GObjBuffFlash)
		{
			GameObject.Destroy(m_GObjBuffFlash);
		}
	}

	protected virtual void FlashEvent()
	{
	}
}
