/*
 * Draws one dragon row in the mission selection list and lets the player tick it. It reads and
 * writes the selection held by the static UI_Select_dragon.Instanse, so that instance must exist
 * before UpdateUI or OnToggClick runs. Changing SelectCount there fires ShowHideTogg on every row,
 * which hides or shows the tick boxes of unticked rows as the limit m_selectDragonNum is reached
 * or left.
 */
using UnityEngine;

using System.Collections.Generic;

public class UI_DragonListItem : MonoBehaviour
{
    public DragonDataClass DragonData;
    private bool IsBattle;

    public UISprite Icon;
    public UISprite Border;

    public UILabel labName;
    public UILabel labLv;
    public UILabel labForce;
    public UILabel dragon_element;

    public GameObject battleTip;
    public GameObject btnBattle;
    public GameObject btnRest;
    public GameObject togg;
    public GameObject toggTip;

    public void UpdateUI(DragonDataClass pData)
    {
        DragonData = pData;
        UpdateUI();
    }
    public void UpdateUI()
    {
        DragonDataClass tempData = DragonData;

        labName.text = string.Empty;
        labForce.text = tempData.ability;
        dragon_element.text = GameLogic.GetElementTxt(DragonData.dragon_element);
        Icon.spriteName = tempData.headId;

        Border.spriteName=GameLogic.Client.GetItemBorderSpriteName(0);
        labLv.text = "Lv " + tempData.nowLevel + "  " + AttributeData.GetIns.GetCurrentDragon(tempData.id).name;

        Debug.Log("toggTip.activeSelf--1-:" + toggTip.activeSelf);
        // The tick mark shows whether this dragon's id is already in the panel's selection
        // dictionary.
        if (UI_Select_dragon.Instanse.SelectDragonDic.ContainsKey(tempData.id))
        {
            toggTip.SetActive(true);
        }
        else
        {
            toggTip.SetActive(false);
        }


        Debug.Log("toggTip.activeSelf--2-:" + toggTip.activeSelf);

        // Example with a limit of 3 and 3 dragons chosen: a ticked row keeps its box so it can be
        // unticked, while an unticked row hides it.
        if (toggTip.activeSelf || UI_Select_dragon.Instanse.SelectCount < AttributeData.GetIns.m_selectDragonNum)
        {
            togg.SetActive(true);
        }
        else
        {
            togg.SetActive(false);
        }

        Debug.Log("toggTip.activeSelf--2-:" + toggTip.activeSelf);

        // Battle, rest and battle-tip objects are hidden for every row in this list.
        btnBattle.SetActive(false);
        btnRest.SetActive(false);

        battleTip.SetActive(false);
    }

    public void OnToggClick()
    {
        // Flipping the mark first decides both the count change and the dictionary update below.
        toggTip.SetActive(!toggTip.activeSelf);
        if (toggTip.activeSelf)
        {
            // The SelectCount setter also refreshes the counter label and notifies all rows.
            UI_Select_dragon.Instanse.SelectCount++;
        }
        else
        {
            UI_Select_dragon.Instanse.SelectCount--;
        }

        if (toggTip.activeSelf)
        {
            if (!UI_Select_dragon.Instanse.SelectDragonDic.ContainsKey(DragonData.id))
                UI_Select_dragon.Instanse.SelectDragonDic.Add(DragonData.id, DragonData);
            else
                UI_Select_dragon.Instanse.SelectDragonDic[DragonData.id] = DragonData;
        }
        else
        {
            if (UI_Select_dragon.Instanse.SelectDragonDic.ContainsKey(DragonData.id))
            {
                // Unticking clears adventure_status on the shared dragon record right away, before
                // OK or close is pressed on the selection panel.
                AttributeData.GetIns.myDragons[DragonData.id].adventure_status = false;
                UI_Select_dragon.Instanse.SelectDragonDic.Remove(DragonData.id);
            }
        }
    }

    public void OnBattleClick()
    {
        CPermanentUI.getPerInstance.backDeletLayer();
    }

    public void OnRestClick()
    {
        CPermanentUI.getPerInstance.backDeletLayer();
    }

    public void ShowHideTogg(bool state)
    {
        Debug.Log("宠物cell ------------------- ShowHideTogg()-toggTip.activeSelf-:" + toggTip.activeSelf);
        // Ticked rows are left alone so they can always be unticked; the state check skips
        // redundant SetActive calls.
        if (!toggTip.activeSelf && togg.activeSelf != state)
            togg.SetActive(state);
    }
}
