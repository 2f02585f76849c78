/*
 * Previews raising the current dragon by one or more levels, with current stats on the left and
 * projected stats on the right. Awake subscribes Close to Dragon_UI_Prepared and computes upLevel
 * from the lower of two caps: the role level (at least 10) and maxNowQtLevel, minus the current
 * level. With one level or fewer, the slider is hidden and the preview is built at once. Otherwise
 * the slider gets upLevel steps, and ButtonSlider turns its value into levelUpCount and rebuilds
 * the preview.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class DragonLevelPanel : MonoBehaviour
{
    [SerializeField]
    private UILabel level_L;
    [SerializeField]
    private UILabel level_R;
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
    private UISprite costIcon;
    [SerializeField]
    private UILabel costVal;
    [SerializeField]
    private UISprite havaIcon;
    [SerializeField]
    private UILabel havaVal;

    [SerializeField]
    private UISlider slider;
    [SerializeField]
    private UILabel sliderLevel;
    
    
    /// <summary>
    /// upLevel is the number of levels the slider can cover. levelUpCount is the number currently
    /// previewed, from 1 to upLevel.
    /// </summary>
    private int upLevel;
    private int levelUpCount;

    private List<costClass> costList;

    DragonDataClass dragonData;
    DragonDataClass dragonNextData;

    public void Awake()
    {
        RegisteDelegate();

        costList = new List<costClass>();

        dragonData = AttributeData.GetIns.GetCurrentDragon(AttributeData.GetIns.currentDragon);

        int maxQt = dragonData.maxNowQtLevel;
        int leveup = 0;
        // Roles below level 10 are capped as if they were level 10.
        if (AttributeData.GetIns.useRoleData.iLevel < 10)
        {
            leveup = 10;
        }
        else
        {
            leveup = AttributeData.GetIns.useRoleData.iLevel;
        }

        // Example: role level 25, maxNowQtLevel 20 and current level 12 give 20 - 12 = 8.
        if (leveup <= maxQt)
        {
            upLevel = leveup- dragonData.nowLevel;
        }
        else
        {
            upLevel = maxQt - dragonData.nowLevel;
        }

        if (upLevel <= 1)
        {
            NGUITools.SetActive(slider.gameObject, false);
            levelUpCount = 1;
            RefreshAllUI();
        }
        else
        {
            // In this branch the preview is not built here. It waits for ButtonSlider to run.
            slider.numberOfSteps = upLevel;
        }
    }

    void RefreshAllUI()
    {
        // The preview is the current dragon levelUpCount levels on.
        dragonNextData = new DragonDataClass(dragonData.id, dragonData.nowLevel + levelUpCount, dragonData.nowStarLv, dragonData.nowQtLv,
            dragonData.isActivate, dragonData.isEquiped, dragonData.isSecond, dragonData.skillList);
        RefreshCost();
        
        level_L.text = dragonData.nowLevel.ToString();
        level_R.text = dragonNextData.nowLevel.ToString();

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

        // Shows the previewed level over the highest reachable one, for example 15/20.
        sliderLevel.text = dragonNextData.nowLevel + "/" + (dragonData.nowLevel + upLevel);
    }

    public void RefreshCost()
    {

    }

    public void ButtonSlider()
    {
        // Maps slider values 0..1 onto 1..upLevel. With upLevel 8, a value of 0 gives 1, a value
        // of 1 gives 8, and 0.5 gives 4.5, which Mathf.RoundToInt rounds to the even value 4.
        levelUpCount = Mathf.RoundToInt((upLevel - 1) * slider.value + 1f);
        RefreshAllUI();
    }

    public void ButtonSubSliderValue()
    {
        // One press moves the slider by 1/(upLevel - 1), which is one level on the step scale.
        slider.value -= 1.0f / ((((float)upLevel) * 1.0f) - 1.0f);
    }

    public void ButtonAddSliderValue()
    {
        slider.value += 1.0f / ((((float)upLevel) * 1.0f) - 1.0f);
    }

    public void ButtonLevel()
    {
        int _vip = 0;
        // This test uses <= 10 where Awake uses < 10. Both give a cap of 10 at role level 10.
        if (AttributeData.GetIns.useRoleData.iLevel <= 10)
        {
            _vip = 10;
        }
        else
        {
            _vip = AttributeData.GetIns.useRoleData.iLevel;
        }

        if (dragonData.nowLevel >= _vip)
        {
            CPermanentUI.getPerInstance.newWarningTimeLayer(TextClientInfo.GetIns.GetText("200001"));
            return;
        }
    }


    private void RegisteDelegate()
    {
        GameLogic.Delegate.Dragon_UI_Prepared += Close;
    }

    private void DeleteDelegate()
    {
        GameLogic.Delegate.Dragon_UI_Prepared -= Close;
    }

    private void OnDestroy()
    {
        DeleteDelegate();
    }

    public void Close()
    {
        DeleteDelegate();
        CPermanentUI.getPerInstance.backDeletLayer();
    }
}
