/*
 * Shows one experience food and feeds it over and over while the button is held. RefreshUI loads
 * the icon, name, bag count and the food's experience, which is read from SkillId as an integer.
 * ButtonPress works out how many feedings reach the current cap and starts RepeatFeed every 0.2
 * seconds until ButtonRelease cancels it. Each feeding changes only DragonLevelPage's preview
 * values (tempExp, tempNowLevel, foodCountList[id]) and the local count. The page's Close sends
 * the collected counts.
 */
using UnityEngine;
using System.Security.Policy;
using System;

public class DragonLevelFoodItem : MonoBehaviour 
{
    [SerializeField]
    private UISprite foodIcon;
	[SerializeField]
	private UISprite IconBack;
    [SerializeField]
    private UILabel foodName;
    [SerializeField]
    private UILabel foodNum;
    [SerializeField]
    private UILabel foodExe;    
    [SerializeField]
    private GameObject[] foodEffect;
    [SerializeField]
    DragonLevelPage levelPage;
    [SerializeField]
    DragonMainAll mainAll;

    [HideInInspector]
    public int foodId;
    /// <summary>
    /// Slot index 0–2 set by DragonLevelPage; it indexes both levelPage.foodCountList and
    /// foodEffect.
    /// </summary>
    [HideInInspector]
    public int id;
    
    private int foodCount;
    private string foodNameStr;
    private DragonDataClass dragonData;
    private int mFoodExp;
    /// <summary>
    /// Feedings still allowed in the current press, set by ButtonPress and counted down by
    /// RepeatFeed.
    /// </summary>
    private int toMaxCount;
    /// <summary>
    /// 1 when the role-level cost is the lower bound and 2 when the quality cap is; RepeatFeed uses
    /// it to pick the warning.
    /// </summary>
    private int type;

    public void RefreshUI()
    {
        ItemDataClass temp = new ItemDataClass(foodId);

        string spr = temp.Icon;

		      IconBack.spriteName = temp.Border;
        UISprite sprite = foodIcon.GetComponent<UISprite>();
        string newSpriteStr = CPermanentUI.getPerInstance.getSprName(spr);
        sprite.atlas = CPermanentUI.getPerInstance.getAtlas(newSpriteStr);
        sprite.spriteName = newSpriteStr;

        foodNameStr = temp.Name;
        foodName.text = foodNameStr;

        foodCount = 0;
        BagItemBase itemClass = AttributeData.GetIns.Bag[temp.Id];
        if (itemClass != null)
        {
            foodCount = AttributeData.GetIns.Bag[temp.Id].Count;
        }
        foodNum.text = foodCount.ToString();

        // SkillId holds the experience value: "50" gives mFoodExp 50, and the label reads text
        // 920007 plus "+50".
        mFoodExp = Convert.ToInt32(temp.SkillId);
        foodExe.text = TextClientInfo.GetIns.GetText("920007") + "+" + temp.SkillId;
    }

    public void ButtonPress()
    {
        dragonData = AttributeData.GetIns.GetCurrentDragon(AttributeData.GetIns.currentDragon);
        if (foodCount <= 0)
        {
            CPermanentUI.getPerInstance.newWarningTimeLayer(foodNameStr + TextClientInfo.GetIns.GetText("100001"));
            return;
        }
        // Refuses when the preview level has reached maxNowQtLevel but not maxLevel.
        if (levelPage.tempNowLevel < dragonData.maxLevel && levelPage.tempNowLevel >= dragonData.maxNowQtLevel)
        {
            CPermanentUI.getPerInstance.newWarningTimeLayer(TextClientInfo.GetIns.GetText("920011"));
            return;
        }
        int iLevel = AttributeData.GetIns.useRoleData.iLevel;
        // The key is the dragon id followed by the role level padded to three digits, so level 7
        // appends "007".
        int lvUpNeedVal = Convert.ToInt32(AttributeData.GetIns.dicDragonsLevel[dragonData.id + iLevel.ToString("D3")].cost);
        int temp_1 = 0;
        // The target is the smaller of that cost and maxNowQtExp.
        if (lvUpNeedVal < dragonData.maxNowQtExp)
        {
            type = 1;
            temp_1 = lvUpNeedVal;
        }
        else
        {
            type = 2;
            temp_1 = dragonData.maxNowQtExp;
        }
        // Rounds the division up. With target 100, tempExp 35 and mFoodExp 20, 65 remain, and 65 %
        // 20 = 5, so 3 + 1 = 4 feedings. If tempExp has already reached the target, the count is
        // 0.
        if (temp_1 > levelPage.tempExp)
        {
            if ((temp_1 - levelPage.tempExp) % mFoodExp == 0)
            {
                toMaxCount = (temp_1 - levelPage.tempExp) / mFoodExp;
            } 
            else
            {
                toMaxCount = (temp_1 - levelPage.tempExp) / mFoodExp + 1;
            }                
        }
        else
        {
            toMaxCount = 0;
        }
        // The first call happens at once; later calls follow every 0.2 seconds until
        // ButtonRelease.
        InvokeRepeating("RepeatFeed", 0, 0.2f);                 
    }

    void RepeatFeed()
    {
        // Checked on every tick, so while the button is held a warning appears every 0.2 seconds.
        if (foodCount <= 0)
        {
            CPermanentUI.getPerInstance.newWarningTimeLayer(foodNameStr + TextClientInfo.GetIns.GetText("100001")); 
            return;
        }
        if (toMaxCount <= 0)
        {
            switch (type)
            {
                case 1:
                    CPermanentUI.getPerInstance.newWarningTimeLayer(TextClientInfo.GetIns.GetText("920020"));
                    break;
                    
                case 2:
                    CPermanentUI.getPerInstance.newWarningTimeLayer(TextClientInfo.GetIns.GetText("920011"));
                    break;
            }           
        }
        else
        {
            toMaxCount--;
            // Pending count for this slot, later sent by DragonLevelPage.Close.
            levelPage.foodCountList[id]++;
            foodCount--;

            // AddExp can be less than mFoodExp near the cap, and 0 at the cap. With 0, no text or
            // experience is added, but the feeding is still counted and the effect still plays.
            if (AddExp(mFoodExp) > 0)
            {
                mainAll.UpTxtEffect(TextClientInfo.GetIns.GetText("920007") + "+" + AddExp(mFoodExp));   
                levelPage.tempExp += AddExp(mFoodExp);          
                // The level is recalculated only when the preview experience reaches what the
                // preview level needs.
                if (levelPage.tempExp >= dragonData.GetLvUpNeedVal(levelPage.tempNowLevel))
                {
                    levelPage.tempNowLevel = GameLogic.CalculateExp(dragonData.id,levelPage.tempExp);
                }
                mainAll.ExpEffect();
            }
            
			// Clones this slot's effect template under the same parent. DragonFoodDel is added
			// when missing, so every clone removes itself after about 1.5 seconds.
			GameObject addObj = Instantiate(foodEffect[id]) as GameObject;
			addObj.transform.parent = foodEffect[id].transform.parent.transform;
			addObj.transform.localPosition = Vector3.zero;
			addObj.transform.localScale = Vector3.one;
			NGUITools.SetActive(addObj, true);
	
			DragonFoodDel effect = addObj.GetComponent<DragonFoodDel>();
			if (effect == null)
			{
				effect = addObj.AddComponent<DragonFoodDel>();
			}
        }            
        // Updated on every tick, including ticks that only showed a warning.
        foodNum.text = foodCount.ToString(); 
    }

    public void ButtonRelease()
    {
        CancelInvoke("RepeatFeed");
    }

    /// <summary>
    /// Returns the experience a feeding can still add. The cap is the smaller of (cost for role
    /// level iLevel + 1) − 1 and maxNowQtFullExp; ButtonPress uses iLevel instead. The full foodExp
    /// is returned if it fits, otherwise the room left. With cap 100, tempExp 90 and foodExp 20,
    /// the result is 10.
    /// </summary>
    private int AddExp(int foodExp)
    {
        int tempExp = levelPage.tempExp;
        int result = 0;
        int iLevel = AttributeData.GetIns.useRoleData.iLevel;
        int temp = Convert.ToInt32(AttributeData.GetIns.dicDragonsLevel[dragonData.id + (iLevel + 1).ToString("D3")].cost) - 1;
        int temp_1 = 0;
        if (temp < dragonData.maxNowQtFullExp)
        {
            temp_1 = temp;
        }
        else
        {
            temp_1 = dragonData.maxNowQtFullExp;
        }
        if (tempExp + foodExp <= temp_1)
        {
            result = foodExp;            
        }
        else
        {
            result = temp_1-tempExp;
        }
        return result;
    }
}
