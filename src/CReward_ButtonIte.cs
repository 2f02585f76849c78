/*
 * Opens an item tip on click for the reward entry described by iTypeID and sID.
 */
using UnityEngine;

public class CReward_ButtonIte : MonoBehaviour {
	/// <summary>
	/// 类型ID
	/// </summary>
	public ItemType iTypeID = ItemType.Null;
	public bool bKeyOn = false;
	public UISprite spr_Equ_Back;
	public UISprite spr_Equ;
	public string sID;
	public string sImgName;
	public string sName;
	public string sLevel;
	public string sAtk;
	public string sFy;
	public string sHp;
	public string sBob;

	void OnClick()
	{
		if (iTypeID != ItemType.Null)
		{
			//ID，类型
			ItemClassBase item = null;
			switch(iTypeID)
			{
				case ItemType.Coin:
					{
						// Coins become a CoinDataClass and other non-null types an ItemDataClass.
						// Equipment leaves item null, so no tip opens, and int.Parse throws if sID
						// is not an integer.
						item = new CoinDataClass(int.Parse(sID));
					}
					break;
				case ItemType.Equipment:
					{
					}
					break;
				default:
					{
						item = new ItemDataClass(int.Parse(sID));
					}
					break;
			}

			if (item != null)
			{
				GameObject temp = CPermanentUI.getPerInstance.newDynamicLayer("UI_Item_Tips", false, null, null);
				temp.GetComponent<UI_Item_Tips_Script>().OpenTips(item);
			}

		}
	}
}
