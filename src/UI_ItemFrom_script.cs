/*
 * Fills an item-source panel. It shows the item's name, icon, border, held-versus-needed count and
 * a marker for DragonStuff items, then spawns one source entry for each non-empty part of the
 * item's ';'-separated link string. A null item instead calls backDeletLayer on the permanent UI,
 * and a link of "0" logs a warning and leaves the panel unfilled.
 */
using UnityEngine;

public class UI_ItemFrom_Script : MonoBehaviour {
	
	[SerializeField]
	private UISprite border;
	
	[SerializeField]
	private UISprite icon;
	
	[SerializeField]
	private UILabel name;
	
	[SerializeField]
	private UILabel count;
	
	[SerializeField]
	private UIGrid uiGrid;
	
	[SerializeField]
	private GameObject prefab;

	[SerializeField]
	private GameObject grid;

	[SerializeField]
	private GameObject meat;

	public void UpdateUI(ItemClassBase item, int haveAmount, int needAmount)
	{
		if(item != null)
		{
			if(item.Link.Trim() == "0")
			{
				Debuger.LogWarning("no link string in table");
				return;
			}

			//name
			name.text = item.Name;
			//icon
			icon.spriteName = item.Icon;
			//border
			border.spriteName = item.Border;
			
			// With 3 held and 5 needed, this reads (3/5).
			count.text = "("+haveAmount + "/" + needAmount+")";

			if(item.Type == BagItemType.Item)
			{
				ItemDataClass itemData = item as ItemDataClass;
				if(itemData.Use_type == ItemUseType.DragonStuff)
				{
					meat.SetActive(true);
				}
				else
				{
					meat.SetActive(false);
				}
			}
			else
			{
				meat.SetActive(false);
			}
		
			string[] links = item.Link.Split(';');
			for(int i = 0; i < links.Length; i ++)
			{
				if(string.IsNullOrEmpty(links[i]))
					continue;
				GameObject obj = NGUITools.AddChild(grid,prefab);
				FromItem from = obj.GetComponent<FromItem>();
				from.fromString = links[i];
				from.RefreshUI();
			}

			uiGrid.repositionNow = true;		
		}
		else
		{
			CPermanentUI.getPerInstance.backDeletLayer();
		}
	}
}
