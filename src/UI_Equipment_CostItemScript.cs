/*
 * Shows one cost entry as an icon, a border and a count text. It records how many are needed and
 * owned so a click can open ItemFromPanel with those numbers. UpdateUI(ItemClassBase) reads the
 * current owned amounts from GameData.me; the other overloads only set the text or the two counts.
 */
using UnityEngine;


public class UI_Equipment_CostItemScript : MonoBehaviour
{
    [SerializeField]
    private UISprite icon;

    [SerializeField]
    private UISprite border;

    [SerializeField]
    private UILabel count;
    /// <summary>
    /// Set only by UpdateUI(ItemClassBase); OnClick reads its Link, so that overload must have run
    /// before a click.
    /// </summary>
    private ItemClassBase _item;
    private int _ineed;
    private int _ihave;

    private void OnClick()
    {
        // A "0" link opens nothing and only logs.
        if (this._item.Link == "0")
        {
            Debuger.Log("link string is Zero 0");
        }
        else
        {
            UI_ItemFrom_Script script = CPermanentUI.getPerInstance.newDynamicLayer("ItemFromPanel", false, string.Empty, string.Empty).GetComponent<UI_ItemFrom_Script>();
            script.UpdateUI(this._item, this._ihave, this._ineed);
        }
    }

    public void UpdateUI(string sIcon, string sBorder, string sCount)
    {
        string str = CPermanentUI.getPerInstance.getSprName(sIcon);
        this.icon.atlas = CPermanentUI.getPerInstance.getAtlas(str);
        this.icon.spriteName = str;
        this.border.spriteName = sBorder;
        this.count.text = sCount;
    }

    public void UpdateUI(ItemClassBase item)
    {
        this._item = item;
        string str = CPermanentUI.getPerInstance.getSprName(item.Icon);
        this.icon.atlas = CPermanentUI.getPerInstance.getAtlas(str);
        this.icon.spriteName = str;
        this.border.spriteName = item.Border;
        if (item.Type == BagItemType.Coin)
        {
            // For a coin, the owned amount comes from Coins[id], and the label shows only the
            // required count.
            this._ihave = GameData.me.Coins[(CoinType) item.Id].Count;
            this.count.text = item.Count.ToString();
        }
        else if (item.Type == BagItemType.Item)
        {
            BagItemBase base2 = GameData.me.Bag[item.Id];
            if (base2 != null)
            {
                // For a bag item the label reads "owned/needed", with owned in the shortage colour
                // when too few: needing 5 with 3 owned gives "[f30b0b]3[-]/5".
                if (item.Count > base2.Count)
                {
                    this.count.text = string.Concat(new object[] { "[f30b0b]", base2.Count, "[-]/", item.Count.ToString() });
                }
                else
                {
                    this.count.text = string.Concat(new object[] { "[97f209]", base2.Count, "[-]/", item.Count.ToString() });
                }
                this._ihave = base2.Count;
            }
            else
            {
                // No bag entry counts as owning 0; needing 0 then shows the sufficient colour.
                if (item.Count > 0)
                {
                    this.count.text = "[f30b0b]0[-]/" + item.Count.ToString();
                }
                else
                {
                    this.count.text = "[97f209]0[-]/" + item.Count.ToString();
                }
                this._ihave = 0;
            }
        }
        // For any other item type, the count text and _ihave keep their previous values; only
        // _ineed changes.
        this._ineed = item.Count;
    }

    public void UpdateUI(string sCount)
    {
        this.count.text = sCount;
    }

    public void UpdateUI(int ineed, int ihave)
    {
        this._ineed = ineed;
        this._ihave = ihave;
        // Same comparison for counts supplied by the caller; equal counts show as sufficient.
        if (ineed > ihave)
        {
            this.count.text = string.Concat(new object[] { "[f30b0b]", ihave, "[-]/", ineed });
        }
        else
        {
            this.count.text = string.Concat(new object[] { "[97f209]", ihave, "[-]/", ineed });
        }
    }
}
