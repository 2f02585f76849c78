/*
 * Drives the dragon leveling screen. Awake resets two static flags and creates three food items
 * from BaseConfig dragon_food, recording their item IDs. RefreshAllUI copies the dragon's exp and
 * level into tempExp and tempNowLevel, the preview values that the food items raise. Update then
 * animates the bar: each frame moves dragonData.exp toward tempExp, and crossing a level boundary
 * updates the level, ability, ability list and level-up effect. Close sends the pending food
 * counts to GameLogic.Dragon_LevelUp.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class DragonLevelPage : MonoBehaviour
{
    [SerializeField]
    UILabel levelVal;
    [SerializeField]
    UILabel elementType;
    [SerializeField]
    UILabel abilityVal;
    [SerializeField]
    UILabel explain;
    [SerializeField]
    UISlider expBar;
    /// <summary>
    /// Static, so it is shared by every instance; Awake resets it to false.
    /// </summary>
    public static bool isNowBarUp;
    [SerializeField]
    UILabel expVal;
    [SerializeField]
    UIGrid grid;
    List<GameObject> levelFoodList;
    [SerializeField]
    DragonLevelFoodItem itemPrefabs;
    DragonDataClass dragonData;

    /// <summary>
    /// Preview total experience. It can run ahead of dragonData.exp, which Update then moves toward
    /// it.
    /// </summary>
    [HideInInspector]
    public int tempExp;
    [HideInInspector]
    public int tempNowLevel;

    //需要连续吃菜的食物ID列表
    [HideInInspector]
    public List<int> foodIDList = new List<int>(new int[3]);
    /// <summary>
    /// Pending feedings per slot, starting as three zeros. It is indexed by DragonLevelFoodItem.id
    /// and paired with foodIDList.
    /// </summary>
    [HideInInspector]
    public List<int> foodCountList = new List<int>(new int[3]);

    public void Awake()
    {
        isNowBarUp = false;
        DragonMainAll.isFeedFoodLevel = false;
        levelFoodList = new List<GameObject>();
        SetFoodUI();
    }

    public void RefreshAllUI()
    {
        dragonData = AttributeData.GetIns.GetCurrentDragon(AttributeData.GetIns.currentDragon);
        tempExp = dragonData.exp;
        tempNowLevel = dragonData.nowLevel;
        elementType.text = GameLogic.GetElementTxt(dragonData.dragon_element);
        explain.text = TextClientInfo.GetIns.GetText("910001");
        abilityVal.text = dragonData.ability.ToString();
        int expTemp = dragonData.exp - dragonData.lvUpLastVal;
        // Shows progress within the current level. With exp 1300, lvUpLastVal 1000 and lvUpNeedVal
        // 500, the bar is at 0.6 and the text reads "300/500".
        expBar.value = ((float)expTemp / (float)dragonData.lvUpNeedVal);
        expVal.text = expTemp + "/" + dragonData.lvUpNeedVal;
        levelVal.text = dragonData.nowLevel.ToString();

        for (int i = 0; i < levelFoodList.Count; i++)
        {
            levelFoodList[i].GetComponent<DragonLevelFoodItem>().RefreshUI();
        }
    }

    private void Update()
    {
        // SetFoodUI assigns dragonData during Awake, so it is set before the first Update. Nothing
        // happens while the preview is not ahead.
        if (tempExp <= dragonData.exp)
        {
            return;
        }
        Temp();
    }

    //动态经验条
    private void Temp()
    {        
        // Steps by 4% of the current level's need, truncated, so a need of 500 adds 20 per frame.
        // The next check keeps exp from passing tempExp.
        int addExp = (int)(dragonData.GetLvUpNeedVal(dragonData.nowLevel)*0.04f);
        dragonData.exp += addExp;
        if (dragonData.exp>=tempExp)
        {
            dragonData.exp = tempExp;            
        }
        int temp_1;
        // A level-up happens once progress within the level reaches that level's need.
        if (dragonData.exp - dragonData.lvUpLastVal >= dragonData.GetLvUpNeedVal(dragonData.nowLevel))
        {
            // Read before nowLevel is recalculated. The list entry is replaced only when the old
            // value is in the list and the new value differs.
            int OldAbilityVal = AttributeData.GetIns.myDragons[dragonData.id].ability_int;
            dragonData.nowLevel = GameLogic.CalculateExp(dragonData.id, dragonData.exp);
            levelVal.text = dragonData.nowLevel.ToString();
            abilityVal.text = dragonData.ability.ToString();
            if (AttributeData.GetIns.abiltyList.Contains(OldAbilityVal) && AttributeData.GetIns.myDragons[dragonData.id].ability_int !=  OldAbilityVal)
            {
                AttributeData.GetIns.abiltyList.Remove(OldAbilityVal);
                AttributeData.GetIns.abiltyList.Add(AttributeData.GetIns.myDragons[dragonData.id].ability_int);
            }
            DragonMainAll.upEffectType = GameLogic.EDragonEffect.UpLevel;
            AttributeData.GetIns.DragonAbiltyData();
            // The level-up effect event is raised only when something is subscribed.
            if (GameLogic.Delegate.Dragon_UpEffect_Prepared != null)
            {
                GameLogic.Delegate.Dragon_UpEffect_Prepared();
            }
        }
        // Computed after any level change, so the bar shows progress within the new level.
        temp_1 = dragonData.exp - dragonData.lvUpLastVal;
        expBar.value = ((float)temp_1 / (float)dragonData.GetLvUpNeedVal(dragonData.nowLevel));
        expVal.text = temp_1 + "/" + dragonData.GetLvUpNeedVal(dragonData.nowLevel);
    }

    private void CleanList(List<GameObject> list)
    {
        for (int i = 0; i < list.Count; i++)
        {
            Destroy(list[i]);
        }
        list.Clear();
    }

    private void SetFoodUI()
    {
        dragonData = AttributeData.GetIns.GetCurrentDragon(AttributeData.GetIns.currentDragon);
        CleanList(levelFoodList);
        List<string> foodList = GameLogic.GetList(BaseConfig.GetIns.dragon_food);
        // Builds exactly three slots, so dragon_food must list at least three IDs, each parseable
        // as an int.
        for (int i = 0; i < 3; i++)
        {
            GameObject obj = NGUITools.AddChild(grid.gameObject, itemPrefabs.gameObject);
            DragonLevelFoodItem foodItem = obj.GetComponent<DragonLevelFoodItem>();
            foodItem.id = i;
            foodItem.foodId = Convert.ToInt32(foodList[i]);
            // Records the ID in the same slot so Close can pair each count with its food.
            foodIDList[i] = foodItem.foodId;
            foodItem.RefreshUI();
            obj.name = string.Empty + i / 1000f;
            levelFoodList.Add(obj);
        }
        Invoke("SortGrid", 0.1f);
    }

    void SortGrid()
    {
        grid.repositionNow = true;
    }

    public bool Close()
    {
        int temp = 0;
        // Collects only the nonzero slots: counts [0,3,1] send IDs [foodIDList[1], foodIDList[2]]
        // with counts [3,1]. Returns true when nothing is pending; otherwise it sends, resets the
        // counts to 0 and returns false.
        List<int> tempIdList = new List<int>();
        List<int> tempCountList = new List<int>();
        for (int i = 0; i < foodCountList.Count; i++)
        {
            if (foodCountList[i] != 0)
            {
                temp++;
                tempIdList.Add(foodIDList[i]);
                tempCountList.Add(foodCountList[i]);
            }
        }
        if (temp == 0)
        {
            return true;
        }
        GameLogic.Dragon_LevelUp(tempIdList, tempCountList);
        foodCountList[0] = 0;
        foodCountList[1] = 0;
        foodCountList[2] = 0;
        return false;
    }
}
