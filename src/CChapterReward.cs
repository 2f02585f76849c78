/*
 * Fills a reward preview panel from sAward. Start walks the panel's direct children and picks a
 * layout by the number of awards, 1 to 4. It activates only the child sprites whose names belong
 * to that layout and sets each one's border, icon and count. CChapterIteMax adds entries to sAward
 * right after creating the panel, and entries added before Start runs are shown. A count of 0 or
 * above 4 matches no case, so no child is activated.
 */
using System.Collections.Generic;
using UnityEngine;

//轮次收益面板
public class CChapterReward : MonoBehaviour {

	GameObject obj_this;

	public List<costClass> sAward = new List<costClass>();

    void Awake()
    {
        obj_this = gameObject;
    }

	void Start () {
		upChild ();
	}

	void upChild()
	{
		foreach (Transform item in obj_this.transform) {
			// Layout names encode slot and total: with three awards, Sprite_Reward_1_3 receives
			// sAward[1]. The four-award layout uses plain names such as Sprite_Reward_3.
			switch(sAward.Count)
			{
			case 1:
				if(item.name == "Sprite_Reward_0_1")
				{
					upChild(item,sAward[0],item.name);
				}
				break;
			case 2:
				if(item.name == "Sprite_Reward_0_2")
				{
					upChild(item,sAward[0],item.name);
				}
				if(item.name == "Sprite_Reward_1_2")
				{
					upChild(item,sAward[1],item.name);
				}
				break;
			case 3:
				if (item.name == "Sprite_Reward_0_3") {
					upChild (item, sAward [0],item.name);
				}
				if (item.name == "Sprite_Reward_1_3") {
					upChild (item, sAward [1],item.name);
				}
				if (item.name == "Sprite_Reward_2_3") {
					upChild (item, sAward [2],item.name);
				}
				break;
			case 4:
				if (item.name == "Sprite_Reward_0") {
					upChild (item, sAward [0],item.name);
				}
				if (item.name == "Sprite_Reward_1") {
					upChild (item, sAward [1],item.name);
				}
				if (item.name == "Sprite_Reward_2") {
					upChild (item, sAward [2],item.name);
				}
				if (item.name == "Sprite_Reward_3") {
					upChild (item, sAward [3],item.name);
				}
				break;
			}
		}
	}

	void upChild(Transform child,costClass sReward,string name)
	{
		upData (child, sReward);
		child.gameObject.SetActive (true);
	}

	/// <summary>
	/// Coin rewards take border and icon from the GameData coin table, keyed by id cast to
	/// CoinType. Equipment leaves both names null, so the border sprite is left unchanged. Every
	/// other type loads an ItemDataClass by id.
	/// </summary>
	void upData(Transform child,costClass sReward)
    {
        UISprite spr = child.GetComponent<UISprite>();
        string borderName = null;
        string iconName = null;
        switch (sReward.type)
        {
            case ItemType.Coin:
                borderName = GameData.me.Coins[(CoinType)sReward.id].Border;
                iconName = GameData.me.Coins[(CoinType)sReward.id].Icon;
                break;
            case ItemType.Equipment:
                break;
            default:
                ItemDataClass data = new ItemDataClass(sReward.id);
                borderName = data.Border;
                iconName = data.Icon;
                break;
        }

        if (borderName != null && borderName != string.Empty)
        {
            spr.atlas = CPermanentUI.getPerInstance.getAtlas(borderName);
            spr.spriteName = CPermanentUI.getPerInstance.getSprName(borderName);
        }

        foreach (Transform tra in child)
        {
            if (tra.name == "Sprite")
            {
                UISprite icon = tra.GetComponent<UISprite>();
                string iconspName = CPermanentUI.getPerInstance.getSprName(iconName);
                icon.atlas = CPermanentUI.getPerInstance.getAtlas(iconspName);
                icon.spriteName = iconspName;
            }
            if(tra.name == "Label_Num")
            {
                // A zero count hides the number label rather than showing 0.
                if (sReward.count != 0)
                {
                    UILabel Num = tra.GetComponent<UILabel>();
                    Num.text = sReward.count.ToString();
                }
                else
                {
                    tra.gameObject.SetActive(false);
                }
            }
			if(tra.name == "Label_Numa")
			{
				tra.gameObject.SetActive(false);
			}
		}
	}
}
