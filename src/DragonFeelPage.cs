/*
 * Shows the current dragon's affection state and its three toy items. Awake creates the items from
 * BaseConfig dragon_toys. RefreshAllUI reloads the current dragon and switches the main screen
 * between the fondle and feel icons. It then fills the element, ability, feel name, effect
 * percentage and fondle counter, draws the hearts and refreshes every toy item. ReHeartUI turns a
 * heart value into sprites: red for the first five hearts, gold for the rest, and a half sprite
 * for any fraction.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class DragonFeelPage : MonoBehaviour
{
    [SerializeField]
    private DragonMainAll dragonAll;
    [SerializeField]
    UISprite[] heartTexture;
    [SerializeField]
    UILabel elementType;
    [SerializeField]
    UILabel abilityVal;
    [SerializeField]
    UILabel feelingType;
    [SerializeField]
    UILabel attributeType;
    [SerializeField]
    UILabel fondleVal;
    [SerializeField]
    UILabel explain;
    [SerializeField]
    UIGrid grid;
    List<GameObject> feelFoodList;
    [SerializeField]
    DragonFeelFoodItem itemPrefabs;
    DragonDataClass dragonData;
    private DragonFeelTable feelData;

    public void Awake()
    {
        feelFoodList = new List<GameObject>();
        SetFoodUI();
    }

	public void RefreshAllUI () 
	{
        dragonData = AttributeData.GetIns.GetCurrentDragon(AttributeData.GetIns.currentDragon);
        // While fondle_times is above zero, the fondle icon and text 920016 are shown. Otherwise
        // the feel icon shows the dragon's own feelIcon sprite.
        if (dragonData.fondle_times >0)
        {
            NGUITools.SetActive(dragonAll.fondleIcon.gameObject,true);
            NGUITools.SetActive(dragonAll.feelIcon.gameObject, false);
            dragonAll.fondleTxt.text = TextClientInfo.GetIns.GetText("920016"); 
        }
        else
        {
            NGUITools.SetActive(dragonAll.fondleIcon.gameObject, false);
            NGUITools.SetActive(dragonAll.feelIcon.gameObject, true);                
            dragonAll.feelIcon.spriteName = dragonData.feelIcon;
        }
        // feelLv keys dicFeelLevel, and the level's table row gives the denominator, so 2 fondles
        // at a limit of 5 show "2/5".
        string feelId = AttributeData.GetIns.dicFeelLevel[dragonData.feelLv].feelId;
        feelData = AttributeData.GetIns.dicDragonsFeel[feelId];
        fondleVal.text = dragonData.fondle_times +"/"+feelData.caress_times;        
        elementType.text = GameLogic.GetElementTxt(dragonData.dragon_element);
        abilityVal.text = dragonData.ability.ToString(); 
        feelingType.text = dragonData.feelName; 
        // feelEffect is parsed as float text, so "0.25" is shown as "+25%".
        attributeType.text = "+" + float.Parse(dragonData.feelEffect) * 100 + "%";  
        explain.text = TextClientInfo.GetIns.GetText("910002");
        int expTemp = dragonData.exp - dragonData.lvUpLastVal;
        // The hearts are drawn before the toy items refresh. Each item then reads its own bag
        // count again.
        ReHeartUI(dragonData.feelHeart);

        for (int i = 0; i < feelFoodList.Count; i++)
        {
            feelFoodList[i].GetComponent<DragonFeelFoodItem>().RefreshUI();
        }
	}
    
    private void ReHeartUI(float heartNum)
    {
        // Values above 10 return before anything is hidden, so the earlier hearts stay on screen.
        if (heartNum > 10)
        {
            return;
        }
        for (int i = 0; i < heartTexture.Length; i++)
        {
            NGUITools.SetActive(heartTexture[i].gameObject, false);
        }
        if (heartNum!=0)
        {
            string spriteStr = string.Empty;
            // For a whole number such as 7, hearts 0–4 are red and hearts 5–6 are gold.
            if (heartNum % 1 == 0)
            {
                for (int i = 0; i < heartNum; i++)
                {
                    heartTexture[i].spriteName = "heart_" + (i < 5 ? "red" : "gold");
                    NGUITools.SetActive(heartTexture[i].gameObject, true);
                }
            }
            else
            {
                // Any fraction counts as a half heart. For 6.5, temp is 6, so hearts 0–5 are full
                // (0–4 red, 5 gold) and heart 6 uses "heart_gold_half".
                int temp = (int)heartNum;
                for (int i = 0; i < temp; i++)
                {
                    heartTexture[i].spriteName = "heart_" + (i < 5 ? "red" : "gold");
                    NGUITools.SetActive(heartTexture[i].gameObject, true);
                }
                heartTexture[temp].spriteName = "heart_" + (temp < 5 ? "red" : "gold") + "_half";
                NGUITools.SetActive(heartTexture[temp].gameObject, true);
            }  
        }        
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
        // dragonData is loaded here as well, so it is set as soon as Awake has run.
        dragonData = AttributeData.GetIns.GetCurrentDragon(AttributeData.GetIns.currentDragon);
        CleanList(feelFoodList);                 
        List<string> foodList = GameLogic.GetList(BaseConfig.GetIns.dragon_toys);
        // Exactly three items are built from the first three entries, so dragon_toys must list at
        // least three IDs, each parseable as an int.
        for (int i = 0; i < 3; i++)
        {
            GameObject obj = NGUITools.AddChild(grid.gameObject, itemPrefabs.gameObject);
            DragonFeelFoodItem foodItem = obj.GetComponent<DragonFeelFoodItem>();
            foodItem.foodId = Convert.ToInt32(foodList[i]);
            foodItem.RefreshUI();
            obj.name = string.Empty + i / 1000f;
            feelFoodList.Add(obj);
        }
        Invoke("SortGrid", 0.1f);
    }

    void SortGrid()
    {
        grid.repositionNow = true;
    }    

    public void ButtonFeelInfo()
    {
        GameLogic.CreateDragonFeelInfo();                  
    }
}
