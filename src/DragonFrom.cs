/*
 * Shows the item the current dragon needs next, how many the player holds against the amount
 * needed, and where to get more. A dragon that is not activated uses its unlock cost list, and an
 * activated one uses its food list. Only the first entry of that list sets the icon, name, item id
 * and needed count. The item's Link string becomes one FromItem per source, or the noFrom label
 * when Link is "0".
 */
using System.Collections.Generic;
using UnityEngine;

public class DragonFrom : MonoBehaviour
{

    [SerializeField]
    private FromItem itemPrefabs;
    [SerializeField]
    private UIGrid grid;
    [SerializeField]
    private UISprite costIcon;
    [SerializeField]
    private UILabel costName;
    [SerializeField]
    private UILabel val;
    [SerializeField]
    private UILabel noFrom;

    List<GameObject> fromList;
    int nowResVal;
    int needResVal;

    DragonDataClass dragonData;

    public void Awake()
    {
        fromList = new List<GameObject>();
        RefreshAllUI();
    }

    private void RefreshAllUI()
    {
        dragonData = AttributeData.GetIns.GetCurrentDragon(AttributeData.GetIns.currentDragon);
        List<costClass> reclist = null;
        
        if (!dragonData.isActivate)
        {
            if (dragonData.propUnlockList.Count > 0)
            {
                reclist = dragonData.propUnlockList;
                needResVal = dragonData.propUnlockList[0].count;
            }
        }
        else
        {
            if (dragonData.propFoodList.Count > 0)
            {
                reclist = dragonData.propFoodList;
                needResVal = dragonData.propFoodList[0].count;
            }
        }
        // If the chosen list is empty, the labels keep their scene values and no sources are
        // built.
        if (reclist == null)
        {
            return;
        }
		// noFrom may be left unassigned in the scene, so every use of it checks for null.
		if(noFrom != null)
			NGUITools.SetActive(noFrom.gameObject,false);
        List<ItemClassBase> str = AttributeData.GetIns.GetItemClassByCostStr(reclist);
        string icon = str[0].Icon;
        UISprite tex = costIcon.GetComponent<UISprite>();
        tex.atlas = CPermanentUI.getPerInstance.getAtlas(icon);
        tex.spriteName = icon;
        costName.text = str[0].Name;

        int resId = reclist[0].id;
        // A missing bag entry counts as zero held.
        BagItemBase gem = AttributeData.GetIns.Bag[resId];
        if (gem != null)
        {
            nowResVal = gem.Count;
        }
        else
        {
            nowResVal = 0;
        }
        // Equal counts are enough. For example, 5 held of 5 needed takes the first colour tag,
        // while 4 of 5 takes the second.
        if (nowResVal >= needResVal)
        {
            val.text = "（[97f209]" + nowResVal + "[-]/" + needResVal + "）";
        }
        else
        {
            val.text = "（[f30b0b]" + nowResVal + "[-]/" + needResVal + "）";
        }

        string type = str[0].Link;
        if (type != "0")
        {
            List<string> typeList = GameLogic.GetList(type);

            for (int i = 0; i < typeList.Count; i++)
            {
                GameObject go = NGUITools.AddChild(grid.gameObject, itemPrefabs.gameObject);
                FromItem item = go.GetComponent<FromItem>();
                item.fromString = typeList[i];
                item.RefreshUI();

                fromList.Add(go);
            }

            Invoke("SortGrid", 0.1f);
        }
        else
        {
			if(noFrom != null)
			{
				NGUITools.SetActive(noFrom.gameObject,true);
            	noFrom.text = TextClientInfo.GetIns.GetText("300149");
			}
        }
    }

    private void SortGrid()
    {
        grid.repositionNow = true;
    }


    public void Close()
    {
        CPermanentUI.getPerInstance.backDeletLayer();
    }

}
