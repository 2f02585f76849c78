/*
 * Shows one attribute line as an icon, an optional name and a value, plus a marker whose alpha
 * follows beSoul. Clicking it opens an item tips layer for the id stored by the last UpdateUI.
 */
using UnityEngine;


public class UI_Equipment_AttributeItem : MonoBehaviour
{
    [SerializeField]
    private UILabel attrVal;

    [SerializeField]
    private UILabel attrName;

    [SerializeField]
    private UISprite attrIcon;

    [SerializeField]
    private UISprite soulTip;

    private int _itemid;

    private void OnClick()
    {
        UI_Item_Tips_Script component = CPermanentUI.getPerInstance.newDynamicLayer("UI_Item_Tips", false, null, null).GetComponent<UI_Item_Tips_Script>();
        // Ids below 100 open as coin data and the rest as item data. The short UpdateUI overload
        // stores id 0, so a click after it opens coin 0.
        if (this._itemid < 100)
        {
            component.OpenTips(new CoinDataClass(this._itemid), false);
        }
        else
        {
            component.OpenTips(new ItemDataClass(this._itemid), false);
        }
    }

    public void UpdateUI(string icon, int val)
    {
        this.UpdateUI(icon, null, val, false, 0);
    }

    public void UpdateUI(string icon, string name, int val, bool beSoul, int id)
    {
        this._itemid = id;
        this.attrIcon.atlas = CPermanentUI.getPerInstance.getAtlas(icon);
        this.attrIcon.spriteName = icon;
        if (!string.IsNullOrEmpty(name))
        {
            // Unity's object truth test: when the attrName label is assigned, name and value go to
            // separate labels; otherwise both go into attrVal as "name:value".
            if (this.attrName)
            {
                this.attrName.text = name;
                // Values above 100000 (0x186a0) are shown as whole thousands with a "k": 123456
                // becomes "123k", while 100000 stays "100000".
                this.attrVal.text = (val <= 0x186a0) ? val.ToString() : ((val / 1000)).ToString() + "k";
            }
            else
            {
                this.attrVal.text = name + ":" + ((val <= 0x186a0) ? val.ToString() : ((val / 1000)).ToString() + "k");
            }
        }
        else
        {
            this.attrVal.text = (val <= 0x186a0) ? val.ToString() : ((val / 1000)).ToString() + "k";
        }
        this.soulTip.alpha = !beSoul ? 0f : 1f;
    }
}
