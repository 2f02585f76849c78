/*
 * Draws one reward or item icon with its count and turns sprSoul on or off from the flag. The id
 * is kept so a click can open item tips.
 */
using UnityEngine;

public class UI_Item_Show_Script : MonoBehaviour {
	
	[SerializeField]
	UISprite sprIcon;
	[SerializeField]
	UISprite sprBorder;
	[SerializeField]
	UISprite sprSoul;
	[SerializeField]
	UILabel labCount;

	private int _itemid;
	public void UpdateUI(int id, string icon, string border, string count, bool besoul)
	{
		_itemid = id;
		sprIcon.atlas = CPermanentUI.getPerInstance.getAtlas(icon);
		sprIcon.spriteName = icon;
		sprBorder.spriteName = border;
		labCount.text = count;

		sprSoul.gameObject.SetActive(besoul);
	}

	private void OnClick()
	{
		GameObject obj = CPermanentUI.getPerInstance.newDynamicLayer("UI_Item_Tips", false, null, null);
		UI_Item_Tips_Script script = obj.GetComponent<UI_Item_Tips_Script>();
		// Ids below 100 open as coins and all others as items, so 50 becomes a CoinDataClass and
		// 150 an ItemDataClass.
		if(_itemid<100)
		{
			script.OpenTips(new CoinDataClass(_itemid), false);
		}
		else
		{
			script.OpenTips(new ItemDataClass(_itemid), false);
		}
	}
}
