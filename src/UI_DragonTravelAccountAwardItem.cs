/*
 * Shows one reward slot: icon, border, count and name taken from an ItemClassBase, plus a marker
 * for dragon-stuff items.
 */
using UnityEngine;

public class UI_DragonTravelAccountAwardItem : MonoBehaviour
{
    public UISprite iconBg;
    public UISprite icon;
    public UILabel num;
    public UILabel name;
    public GameObject Meat;

    public void UpdateItemUI(ItemClassBase reward)
    {
        bool isDragonIcon = false;
        // The marker appears only for Item-type rewards whose Use_type is DragonStuff; every other
        // reward keeps it hidden.
        if (reward.Type == BagItemType.Item)
        {
            var rewardItemed = reward as ItemDataClass;
            if (rewardItemed.Use_type == ItemUseType.DragonStuff)
            {
                isDragonIcon = true;
            }
        }
        Meat.gameObject.SetActive(isDragonIcon);

        string icon_name = reward.Icon;
        UISprite icon_obj = this.icon.GetComponent<UISprite>();
        string sprname = CPermanentUI.getPerInstance.getSprName(icon_name);
        // The atlas is looked up from the resolved sprite name and set before spriteName, so the
        // name is found in that atlas.
        icon_obj.atlas = CPermanentUI.getPerInstance.getAtlas(sprname);

        iconBg.spriteName = reward.Border;
        this.icon.spriteName = sprname;
        this.num.text = "" + reward.Count;
        this.name.text = reward.Name;
    }
}
