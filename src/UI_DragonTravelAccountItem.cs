/*
 * Fills one result row of the mission account screen from a DragonMissionInfoData: the title with
 * its required level, the success or failure sprite, the star count and the reward slots.
 */
using UnityEngine;
using System.Collections.Generic;

public class UI_DragonTravelAccountItem : MonoBehaviour
{
    public UILabel travelItemName; //冒险名称
    public UISprite failSprite; //失败显示
    public UISprite successSprite; //成功显示
    public UI_DragonTravelAccountAwardItem[] rewardsitems;

    public UISprite[] stars;
    public List<ItemClassBase> showStr = new List<ItemClassBase>();

    void Start()
    {

    }

    public void UpdateUI(DragonMissionInfoData item)
    {
        travelItemName.text = "" + item.m_TaskName + " (lv" + item.m_TaskNeedLevel + ")";
        // Only state 1 shows success; every other state, including 0 and 2, shows the failure
        // sprite.
        if (item.m_TaskStateus == 1)
        {
            successSprite.gameObject.SetActive(true);
            failSprite.gameObject.SetActive(false);
        }
        else
        {
            successSprite.gameObject.SetActive(false);
            failSprite.gameObject.SetActive(true);
        }
        // The star level is text parsed on each pass; "3" turns on stars[0] to stars[2], so stars
        // must have at least that many entries.
        for (int i = 0; i < int.Parse(item.m_TaskStarLevel); i++)
        {
            stars[i].gameObject.SetActive(true);
        }

        for (int i = 0; i < item.m_rewards.Count; i++)
        {
            UI_DragonTravelAccountAwardItem g = rewardsitems[i];
            g.gameObject.SetActive(true);
            // The whole reward list is converted on each pass and its i-th entry feeds slot i, so
            // rewardsitems needs at least as many slots as m_rewards has entries.
            showStr = AttributeData.GetIns.GetItemClassByCostStr(item.m_rewards);
            g.UpdateItemUI(showStr[i]);
        }
    }
}
