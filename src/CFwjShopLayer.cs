using UnityEngine;

/// <summary>
/// The endless-mode shop opened before an endless run: the run shop's battle items to buy
/// (AttributeData.runShop_List; one row each, named "Sprite_WjShopIte_" + item id and showing how
/// many the bag holds), the pre-battle wish and the way on to the formation.
/// </summary>
public class CFwjShopLayer : MonoBehaviour
{
    public GameObject itemPrefab;
    public UIGrid grid;
    public UILabel wishLabel;
    public int wishType = 1;

    void Start()
    {
        foreach (runShop goods in AttributeData.GetIns.runShop_List)
        {
            GameObject row = NGUITools.AddChild(grid.gameObject, itemPrefab);
            row.name = "Sprite_WjShopIte_" + goods.item_id;
            BagItemBase item = GameData.me.Bag[goods.item_id];
            upShopLayerData(row.name, item != null ? item.Count : 0);
            UIEventListener.Get(row).onClick = upBuyItem;
        }
        grid.repositionNow = true;
        ZFShopItem();
    }

    /// <summary>
    /// Shows count on the row named sName.
    /// </summary>
    public void upShopLayerData(string sName, int count)
    {
        Transform row = grid.transform.Find(sName);
        if (row)
        {
            row.GetComponentInChildren<UILabel>().text = count.ToString();
        }
    }

    /// <summary>
    /// Buys one of the row's item.
    /// </summary>
    void upBuyItem(GameObject row)
    {
        int id = int.Parse(row.name.Substring("Sprite_WjShopIte_".Length));
        GameLogic.Game_Level_PrewarBuyGoodsRequest(id, 1);
    }

    /// <summary>
    /// Shows the buff the pre-battle wish granted; nothing before a wish is made.
    /// </summary>
    public void ZFShopItem()
    {
        int buffId = AttributeData.GetIns.m_BattleWish_Response_buffId;
        wishLabel.text = buffId != 0 ? new BuffDataClass(buffId.ToString()).describe : string.Empty;
    }

    public void upWish()
    {
        GameLogic.BattleWish_RequestData(wishType);
    }

    /// <summary>
    /// On to the formation, in endless mode.
    /// </summary>
    public void upMenuGo()
    {
        GameObject obj = CPermanentUI.getPerInstance.newDynamicLayer("Panel_Formation", false, "BackUp", "RUNBACK");
        obj.GetComponent<CFormation>().iMapType = 1;
    }
}
