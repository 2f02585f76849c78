/*
 * One skill entry in the dragon panel. RefreshUI draws the skill at index id of the current dragon
 * and covers it with blackFrame unless the dragon is activated and the skill's type is nonzero.
 * ButtonSkill passes the index, the dragon level and that open state to DragonSkillPanel's static
 * fields before opening it.
 */
using UnityEngine;

public class DragonSkillItem : MonoBehaviour
{
	[SerializeField]
	UISprite skillIcon;
	[SerializeField]
	UISprite blackFrame;
	[SerializeField]
	UILabel skillLevel;
	[SerializeField]
	UILabel skillName;
	[HideInInspector]
	public int id;
	bool isOpen;

	DragonDataClass dragonData;



	public void RefreshUI()
	{
		dragonData = AttributeData.GetIns.GetCurrentDragon(AttributeData.GetIns.currentDragon);
		// The lookup key is skillID followed by the level padded to two digits, so level 3 becomes
		// 03.
		DragonSkillStrcutInfo skillStr = new DragonSkillStrcutInfo(dragonData.skillId[id].skillID + dragonData.skillId[id].skillLv.ToString("D2"));
		skillIcon.spriteName = skillStr.m_sIcon;
		skillName.text = TextInfo.GetIns.GetText(skillStr.m_sNameID);
		skillLevel.text = "lv." + dragonData.skillId[id].skillLv;
		if (dragonData.isActivate)
		{
			if (dragonData.skillId[id].type == 0)
			{
				NGUITools.SetActive(blackFrame.gameObject, true);
				isOpen = false;
			}
			else
			{
				NGUITools.SetActive(blackFrame.gameObject, false);
				isOpen = true;
			}
		}
		else
		{
			NGUITools.SetActive(blackFrame.gameObject, true);
			isOpen = false;
		}
	}

	
	public void ButtonSkill()
	{
		DragonSkillPanel.id = id;
		DragonSkillPanel.dragonLv = dragonData.nowLevel;
		DragonSkillPanel.isOpen = isOpen;//未激活状态下查看技能数据
		GameLogic.CreateDragonSkill();
	}
}
