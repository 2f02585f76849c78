/*
 * Shows one affection food slot for the current dragon and sends a feed request for it. RefreshUI
 * reads the item data for foodId to set the icon, border, name and bag count, and lights one of
 * three heart markers chosen by the item's SkillId. ButtonFeel checks the count that RefreshUI
 * stored and the dragon's heart level, then asks DragonFeelPreController to show its view and
 * sends a single-unit request. foodId must be set before RefreshUI runs, and RefreshUI must run
 * before the button is pressed.
 */
using UnityEngine;

public class DragonFeelFoodItem : MonoBehaviour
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
    GameObject[] heart;
    [SerializeField]
    private UILabel heartNum;
    [SerializeField]
    private DragonMainPage mainPage;
    [SerializeField]
    private DragonFeelController DragonFeelPreController;

    [HideInInspector]
    public int foodId;
    private int feedCount;
    private int foodCount;
    private string foodNameStr;
    private int count;
    private DragonDataClass dragonData;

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

        BagItemBase itemClass = AttributeData.GetIns.Bag[temp.Id];
        // Starts at 0, so a food with no bag entry shows 0 and is later refused by ButtonFeel.
        foodCount = 0;
        if (itemClass != null)
        {
            foodCount = AttributeData.GetIns.Bag[temp.Id].Count;
        }
        foodNum.text = foodCount.ToString();

        // Every marker is hidden first, so only the one chosen below stays visible.
        for (int i = 0; i < heart.Length; i++)
        {
            NGUITools.SetActive(heart[i], false);
        }       
        string skillid = temp.SkillId;
        // SkillId is matched as text: "0.5" lights marker 0, "1" lights marker 1, and any other
        // value lights marker 2 with a label such as "x2". heartNum is written only in the default
        // branch, so otherwise it keeps its earlier text.
        switch (skillid)
        {
            case "0.5":
                NGUITools.SetActive(heart[0], true);
                break;

            case "1":
                NGUITools.SetActive(heart[1], true);
                break;

            default:
                NGUITools.SetActive(heart[2], true);
                heartNum.text = "x" + temp.SkillId;
                break;
        }
    }

    public void ButtonFeel()
    {
        dragonData = AttributeData.GetIns.GetCurrentDragon(AttributeData.GetIns.currentDragon);
        // foodCount is the value stored by the last RefreshUI; the bag is not read again here.
        if (foodCount <= 0)
        {
            CPermanentUI.getPerInstance.newWarningTimeLayer(foodNameStr + TextClientInfo.GetIns.GetText("100001"));
            return;
        }
        // At 10 hearts or more, a warning is shown and no request is sent.
        if (dragonData.feelHeart>= 10)
        {
            CPermanentUI.getPerInstance.newWarningTimeLayer(TextClientInfo.GetIns.GetText("920019"));
            return;
        }
        DragonFeelPreController.ShowDragonFeel();
        // Sends a count of 1 for this foodId.
        GameLogic.Dragon_FeelUp(1, foodId, null);
    }    
}
