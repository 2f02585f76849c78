/*
 * Opens an item tip on click. Bag id 0 builds a coin entry from sID, and any other id is looked up
 * in the player's bag. With bkeyOn false, clicks are ignored and its UIPlayAnimation components
 * are disabled.
 */
using UnityEngine;

public class CContainerData : MonoBehaviour
{
    public string sID = null;
    public string sBagId = null;
    public bool bkeyOn = true;
	
	// Use this for initialization
	void Start ()
    {
        if (!bkeyOn)
        {
            UIPlayAnimation[] temps = base.gameObject.GetComponents<UIPlayAnimation>();
            foreach (UIPlayAnimation temp in temps)
            {
                temp.enabled = false;
            }
        }
	}

    void OnClick()
    {
        if (!bkeyOn)
        {
            return;
        }
        // long.Parse throws on a null or non-numeric sBagId, so it must hold digits before a
        // click.
        long iUse = long.Parse(sBagId);
        //背包注入
        if (iUse == 0)
        {
            GameObject temp = CPermanentUI.getPerInstance.newDynamicLayer("UI_Item_Tips", false, null, null);
            ItemClassBase item = new CoinDataClass(int.Parse(sID));
            temp.GetComponent<UI_Item_Tips_Script>().OpenTips(item);
        }
        else
        {
            GameObject temp = CPermanentUI.getPerInstance.newDynamicLayer("UI_Item_Tips", false, null, null);
            temp.GetComponent<UI_Item_Tips_Script>().OpenTips(AttributeData.GetIns.Bag[iUse]);
        }
    }
}
