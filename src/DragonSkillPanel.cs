/*
 * Detail view for one skill. It is configured through the static fields id, dragonLv and isOpen,
 * which DragonSkillItem sets before opening it. Awake subscribes LvUpRefreshAllUI to
 * Soul_Net_Prepared and draws the UI, and each successful level-up redraws it and plays a short
 * effect. Close and OnDestroy unsubscribe.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class DragonSkillPanel : MonoBehaviour
{
	/// <summary>
	/// Tick count before the effect hides. With ticks at 0.1, 0.3, 0.5, 0.7 and 0.9 seconds, the
	/// fifth tick ends it at 0.9 seconds.
	/// </summary>
	public const int SPEED_EFFECT = 5;

	//lv提升
	[SerializeField]
	GameObject lvUpEffect;

	[SerializeField]
	UILabel skillName;
	[SerializeField]
	UISprite skillIcon;
	[SerializeField]
	UILabel levelLimit;
	[SerializeField]
	GameObject cold;
	[SerializeField]
	UILabel coldTimeVal;
	[SerializeField]
	UILabel skillInfo;

	[SerializeField]
	UISprite lvUpButton;
	[SerializeField]
	UISprite lvMaxButton;
	[SerializeField]
	UISprite costAll;
	[SerializeField]
	UISprite costIcon;
	[SerializeField]
	UILabel costVal;

	[SerializeField]
	GameObject open;
	[SerializeField]
	GameObject noOpen;




	public static int id;
	public static int dragonLv;
	public static bool isOpen;

	string skillId;
	DragonDataClass dragonData;
	/// <summary>
	/// Parsed learn cost, set only when the level-up button is shown, then passed to
	/// DragonSkill_Up.
	/// </summary>
	List<costClass> showList;
	int skillLv;
	int count;



	public void Awake()
	{
		RegisteDelegate();
		RefreshAllUI();
	}
	/// <summary>
	/// 刷新UI
	/// </summary>
	private void RefreshAllUI()
	{
		dragonData = AttributeData.GetIns.GetCurrentDragon(AttributeData.GetIns.currentDragon);
		skillId = dragonData.skillId[id].skillID;
		skillLv = dragonData.skillId[id].skillLv;
		DragonSkillStrcutInfo skillStr = new DragonSkillStrcutInfo(skillId + skillLv.ToString("D2"));
		skillName.text = TextInfo.GetIns.GetText(skillStr.m_sNameID);
		skillIcon.spriteName = skillStr.m_sIcon;
		// Shows the skill level against the current quality's level cap.
		levelLimit.text = skillLv + "/" + dragonData.maxNowQtLevel;

		//冷却时间
		if (skillStr.m_fCDTime != 0)
		{
			NGUITools.SetActive(cold.gameObject, true);
			coldTimeVal.text = skillStr.m_fCDTime + TextClientInfo.GetIns.GetText("100019");
		}

		//技能描述
		skillInfo.text = TextInfo.GetIns.GetSkillExplain(skillStr.m_sExplain, skillStr.m_sExplain_parameter);
		if (!isOpen)
		{
			NGUITools.SetActive(open, false);
			NGUITools.SetActive(noOpen, true);
		}
		else
		{
			NGUITools.SetActive(open, true);
			NGUITools.SetActive(noOpen, false);
			// A skill at or above the dragon's max level shows the max button and hides the cost.
			if (skillLv >= dragonData.maxLevel)
			{
				NGUITools.SetActive(lvMaxButton.gameObject, true);
				NGUITools.SetActive(lvUpButton.gameObject, false);
				NGUITools.SetActive(costAll.gameObject, false);
			}
			else
			{
				NGUITools.SetActive(lvMaxButton.gameObject, false);
				NGUITools.SetActive(lvUpButton.gameObject, true);
				NGUITools.SetActive(costAll.gameObject, true);
				string propStr = skillStr.m_sLearnCost;
				showList = costClass.GetList(propStr);
				List<ItemClassBase> showIcon = AttributeData.GetIns.GetItemClassByCostStr(showList);
				costIcon.spriteName = showIcon[0].Icon;
				// Only the first cost item's icon and count are shown.
				costVal.text = showIcon[0].Count.ToString();
			}
		}
	}
	/// <summary>
	/// 升级成功后刷新UI
	/// </summary>
	private void LvUpRefreshAllUI()
	{
		RefreshAllUI();
		//特效启动
		NGUITools.SetActive(lvUpEffect, true);
		CPermanentUI.getPerInstance.upSound("dragon_Level_3");
		count = 0;
		InvokeRepeating("SetLvUpEffTrue", 0.1F, 0.2F);
	}
	/// <summary>
	/// 判断特效
	/// </summary>
	private void SetLvUpEffTrue()
	{
		count++;
		if (count >= SPEED_EFFECT)
		{
			count = 0;
			NGUITools.SetActive(lvUpEffect, false);
			CancelInvoke("SetLvUpEffTrue");
		}
	}

	public void ButtonSkillLvUp()
	{
		// The skill level is capped by the dragon level passed in. For example, skill 10 with
		// dragonLv 10 shows a warning.
		if (skillLv >= dragonLv)
		{
			//提示超过上限
			CPermanentUI.getPerInstance.newWarningTimeLayer(TextClientInfo.GetIns.GetText("200006"));
			return;
		}
		//提升技能等级
		GameLogic.DragonSkill_Up(Convert.ToInt32(skillId), showList);
	}

	private void RegisteDelegate()
	{
		GameLogic.Delegate.Soul_Net_Prepared += LvUpRefreshAllUI;
	}
	private void DeleteDelegate()
	{
		GameLogic.Delegate.Soul_Net_Prepared -= LvUpRefreshAllUI;
	}
	private void OnDestroy()
	{
		DeleteDelegate();
	}

	public void Close()
	{
		DeleteDelegate();
		CPermanentUI.getPerInstance.backDeletLayer();

	}
}
