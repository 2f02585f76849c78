/*
 * Heals the player once per second while the buff lasts. Each time, it parses m_sEffectPara as
 * "key|amount" entries joined by ';' and heals by each |amount|. EndBUFF stops the loop.
 */
using System;
using System.Collections;
using UnityEngine;

public class Buff_Guangdun : DragonBuff
{
	private string[] sArray1;
	private Coroutine mCoroutine;
	
	public Buff_Guangdun()
	{
	}
	
	public override void SelfCallStart()
	{
		this.BUFFAction();
	}
	
	public override void BUFFAction()
	{
		base.BUFFAction();
		mCoroutine = StartCoroutine(this.IEnumeratorAddHp());
	}
	
	public IEnumerator IEnumeratorAddHp()
	{
		while (true)
		{
			try
			{
				// Re-parsed every second, so the loop reads the parameters as they are on each
				// pass.
				this.sArray1 = this._buff.m_sEffectPara.Split(new char[] { ';' });
				foreach (string text in this.sArray1)
				{
					string[] array2 = text.Split(new char[] { '|' });
					QtResult result = new QtResult();
					result.source = EnumDamageSource.Skill;
					// Example: "1|20;2|-5" heals 20 and then 5 every second.
					result.value = Mathf.Abs(float.Parse(array2[1]));
					BattleDataClass.playerData.AddPlayerHp(result);
				}
			}
			catch (Exception ex)
			{
				// A bad entry is logged, entries before it have already healed, and the loop keeps
				// going.
				Debug.Log("error code:" + ex.ToString());
			}
			yield return new WaitForSeconds(1);
		}
	}
	public override void EndBUFF()
	{
		if (this.mCoroutine != null)
		{
			this.StopCoroutine(this.mCoroutine);
		}
		base.EndBUFF();
	}
}
