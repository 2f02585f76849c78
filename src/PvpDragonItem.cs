/*
 * Fills one PvP dragon entry from the dragon data found by dragonId: icon, level and name,
 * ability, element text and star count. dragonId must be set before RefreshUI is called.
 */
using UnityEngine;

public class PvpDragonItem : MonoBehaviour 
{
	#region 组件属性

	[SerializeField]
	private UISprite dragonIcon;
	[SerializeField]
	private UISprite dragonFrame;
	[SerializeField]
	private UISprite[] dragonStar;
	[SerializeField]
	private UILabel nameLevel;
	[SerializeField]
	private UILabel abilityVal;
    [SerializeField]
    private UILabel elementType;

	#endregion

	[HideInInspector]
	public string dragonId;
    private DragonDataClass dragonData;

	public void RefreshUI()
	{
		dragonData = AttributeData.GetIns.GetCurrentDragon(dragonId.ToString());
		dragonIcon.spriteName = dragonData.headId;
		nameLevel.text = "Lv "+dragonData.nowLevel+" "+dragonData.name;
		abilityVal.text = dragonData.ability;
        elementType.text = GameLogic.GetElementTxt(dragonData.dragon_element);
		ReStarUI(dragonData.nowStarLv);
	}

	/// <summary>
	/// Shows the first starNum stars and hides the rest from the end: with 5 stars and starNum 3,
	/// stars 0 to 2 show, then 4 and 3 hide.
	/// </summary>
	private void ReStarUI(int starNum)
	{
		int count = dragonStar.Length;
		for(int i=0;i<starNum;i++)
		{
			NGUITools.SetActive(dragonStar[i].gameObject, true);
		}
		for(int i=count-1;i>=starNum;i--)
		{
			NGUITools.SetActive(dragonStar[i].gameObject, false);
		}
	}
}
