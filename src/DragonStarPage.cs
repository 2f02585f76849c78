/*
 * Fills the star-up page for the current dragon: the two star rows, stats before and after one
 * more star, the gain in each growth value, the skill tied to the next star, the star cost, and
 * the food resource held. RefreshAllUI builds a second DragonDataClass with the star level raised
 * by one and compares the two. It must run before ButtonStarUp, which reads the dragonData it
 * sets.
 */
using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;

public class DragonStarPage : MonoBehaviour
{
    [SerializeField]
    private UISprite[] starTexture_L;
    [SerializeField]
    private UISprite[] starTexture_R;

    [SerializeField]
    private UILabel ability_L;
    [SerializeField]
    private UILabel ability_R;
    [SerializeField]
    private UILabel hp_L;
    [SerializeField]
    private UILabel atk_L;
    [SerializeField]
    private UILabel defense_L;
    [SerializeField]
    private UILabel element_L;
    [SerializeField]
    private UILabel hp_R;
    [SerializeField]
    private UILabel atk_R;
    [SerializeField]
    private UILabel defense_R;
    [SerializeField]
    private UILabel element_R;
    [SerializeField]
    private UILabel hp_Grow;
    [SerializeField]
    private UILabel atk_Grow;
    [SerializeField]
    private UILabel defense_Grow;
    [SerializeField]
    private UILabel element_Grow;

    [SerializeField]
    private UISprite skillIcon;
    [SerializeField]
    private UILabel skillName;

    [SerializeField]
    private UISprite costIcon;
    [SerializeField]
    private UILabel costVal;

    [SerializeField]
    private DragonResItem itemPrefabs;

    DragonDataClass dragonData;
    DragonDataClass dragonNextData;

    public void RefreshAllUI()
    {
        dragonData = AttributeData.GetIns.GetCurrentDragon(AttributeData.GetIns.currentDragon);
        string viewId = AttributeData.GetIns.currentDragon;
        int nowLevel = dragonData.nowLevel;
        // The preview keeps the same level and quality level; only the star level goes up by one.
        int starLv = dragonData.nowStarLv + 1;
        int qtLv = dragonData.nowQtLv;
        bool isActivate = dragonData.isActivate;
        bool equiped = dragonData.isEquiped;
        bool isSecond = dragonData.isSecond;
        dragonNextData = new DragonDataClass(viewId, nowLevel, starLv, qtLv, isActivate, equiped, isSecond,
                                               dragonData.skillList);

        ReStarUI(dragonData.nowStarLv, starTexture_L);
        // At 5 stars the right row is left as it was, with no next star to show.
        if (dragonData.nowStarLv < 5)
        {
            ReStarUI(dragonData.nowStarLv + 1, starTexture_R);
        }

        ability_L.text = dragonData.ability.ToString();
        ability_R.text = dragonNextData.ability.ToString();

        hp_L.text = dragonData.hp.ToString();
        atk_L.text = dragonData.atk.ToString();
        defense_L.text = dragonData.defense.ToString();
        element_L.text = dragonData.element.ToString();

        hp_R.text = dragonNextData.hp.ToString();
        atk_R.text = dragonNextData.atk.ToString();
        defense_R.text = dragonNextData.defense.ToString();
        element_R.text = dragonNextData.element.ToString();

        // Growth is the difference between the next and current *_up values, formatted to two
        // decimals inside the text template, so 1.5 shows as "1.50".
        hp_Grow.text = GetGrowText(dragonNextData.hp_up - dragonData.hp_up);
        atk_Grow.text = GetGrowText(dragonNextData.attack_up - dragonData.attack_up);
        defense_Grow.text = GetGrowText(dragonNextData.defense_up - dragonData.defense_up);
        element_Grow.text = GetGrowText(dragonNextData.element_up - dragonData.element_up);

        // The next star level minus one equals the current star level, so a 2-star dragon reads
        // skillId[2]. The lookup key is skillID followed by a two-digit skillLv, so level 3
        // becomes "03".
        int _skillLv = dragonNextData.nowStarLv - 1;
        DragonSkillStrcutInfo skillInfo = new DragonSkillStrcutInfo(dragonData.skillId[_skillLv].skillID + dragonData.skillId[_skillLv].skillLv.ToString("D2"));
        skillIcon.spriteName = skillInfo.m_sIcon;
        skillName.text = TextInfo.GetIns.GetText(skillInfo.m_sNameID);

        List<ItemClassBase> costL = AttributeData.GetIns.GetItemClassByCostStr(dragonData.propStarList);
        costIcon.spriteName = costL[0].Icon;
        costVal.text = costL[0].Count.ToString();

        SetResourceUI(dragonData.propFoodList);
    }

    private string GetGrowText(float val)
    {
        StringBuilder str = new StringBuilder();
        str.AppendFormat(TextClientInfo.GetIns.GetText("200003"), val.ToString("F2"));
        return str.ToString();
    }

    private void SetResourceUI(List<costClass> list)
    {
        List<ItemClassBase> str = AttributeData.GetIns.GetItemClassByCostStr(list);
        itemPrefabs.showStr = str[0];
        // A missing bag entry shows zero held.
        BagItemBase gem = AttributeData.GetIns.Bag[list[0].id];
        if (gem != null)
        {
            itemPrefabs.nowResCount = gem.Count;
        }
        else
        {
            itemPrefabs.nowResCount = 0;
        }
        itemPrefabs.RefreshUI();
    }

    /// <summary>
    /// Same split as the single-row version: the first sprite name goes to indices below starNum
    /// and the second to the rest, filled from the end.
    /// </summary>
    private void ReStarUI(int starNum, UISprite[] star)
    {
        int num = star.Length;
        for (int i = 0; i < starNum; i++)
        {
            star[i].spriteName = "roiwwo (40)";
        }
        for (int i = num - 1; i >= starNum; i--)
        {
            star[i].spriteName = "roiwwo (41)";
        }
    }

    public void ButtonStarUp()
    {
        ItemClassBase errormsg = null;
        // A short star item opens a confirm dialog whose action jumps to the item's Link. A short
        // food item instead shows a timed warning. Only when both checks pass is the star-up
        // requested.
        if (!GameLogic.Client.CheckCostEnough(dragonData.propStarList, out errormsg))
        {
            CPermanentUI.getPerInstance.newWarningLayer(errormsg.Name + TextClientInfo.GetIns.GetText("100001"),
                                                        WarningLayerID.Determine, delegate
                                                        {
                                                            CPermanentUI.getPerInstance.upLayerUp(errormsg.Link);
                                                        }, null, null);
            return;
        }
        if (!GameLogic.Client.CheckCostEnough(dragonData.propFoodList,out errormsg))
        {
            CPermanentUI.getPerInstance.newWarningTimeLayer(errormsg.Name + TextClientInfo.GetIns.GetText("300148"));
            return;
        }

        // currentDragon is held as a string and converted to an int id for the request.
        GameLogic.Dragon_StarUp(Convert.ToInt32(AttributeData.GetIns.currentDragon));
    }
}
