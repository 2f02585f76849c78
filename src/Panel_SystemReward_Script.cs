/*
 * Reward panel that fills one slot per CReward_Data and runs the collected callbacks when the
 * player confirms. UpdateUI fills up to sprIcons.Length slots, hides the rest and adds onfinish;
 * OnGetAwardFinish closes the layer, runs the callbacks and clears them.
 */
using UnityEngine;
public class Panel_SystemReward_Script : MonoBehaviour
{
    [SerializeField]
    UISprite[] sprIcons;

    [SerializeField]
    UISprite[] sprBorders;

    [SerializeField]
    UILabel[] labCount;

    [SerializeField]
    UILabel[] labName;

    [SerializeField]
    UIGrid gridItems;

    [SerializeField]
    GameObject contain;

    bool hasLevelUp = false;
    GameLogic.GameLogicDelegateNoPam onFinish;
    /// <summary>
    /// Items beyond the slot count are ignored; sprBorders, labCount and labName must be at least
    /// as long as sprIcons.
    /// </summary>
    public void UpdateUI(GameLogic.GameLogicDelegateNoPam onfinish,params CReward_Data[] items)
    {
        for (int i = 0; i < sprIcons.Length; i++)
        {
            if (i < items.Length)
            {
                sprBorders[i].gameObject.SetActive(true);
                sprBorders[i].spriteName = items[i].sIconBack;
                string sIcon = CPermanentUI.getPerInstance.getSprName(items[i].sIcon);
                UIAtlas sAtlas = CPermanentUI.getPerInstance.getAtlas(sIcon);
                sprIcons[i].atlas = sAtlas;
                sprIcons[i].spriteName = sIcon;
                labCount[i].text = items[i].iNumCount.ToString();
                labName[i].text = items[i].sNum.ToString();

                // hasLevelUp is never reset, so the level-up callback is added at most once per
                // panel instance and, being added first, runs before that call's onfinish.
                if (items[i].iType ==CoinType .Experience && !hasLevelUp)
                {
                    
                    hasLevelUp = true;
                    onFinish += new GameLogic.GameLogicDelegateNoPam( CPermanentUI.getPerInstance.upMainLevelLayerUp);
                }

            }
            else
            { sprBorders[i].gameObject.SetActive(false); }
        }
        contain.SetActive(true);
        gridItems.repositionNow = true;
        onFinish += onfinish;

    }
    public void OnGetAwardFinish()
    {
        CPermanentUI.getPerInstance.backDeletLayer();
        if (onFinish != null)
            onFinish();
        onFinish = null;
    }
}
