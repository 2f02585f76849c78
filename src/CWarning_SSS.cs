/*
 * Panel where the player picks one of several toggles to reveal an award from the current level's
 * star_full_award. Clicking a toggle calls upMenu, which locks further picks, asks get3SNum for an
 * award index from the level's gift value and shows that award on the picked slot. Half a second
 * later upKeyEnd hides the other toggles, fills the remaining slots with the other awards, totals
 * their iNumCount in laber_Num and shows the two buttons. upMenu_0 closes the panel; upMenu_1
 * sends ScorebuyRequest and closes it.
 */
using UnityEngine;
using System.Collections.Generic;
public class CWarning_SSS : MonoBehaviour 
{
    public UILabel laber_Num;
    public UILabel laber_Sm;

    public UIButton button_L;
    public UIButton button_R;

    public UISprite sprRMB;

    /// <summary>
    /// Set once a pick is handled, so later toggle events are ignored.
    /// </summary>
    private bool bKeyEnd = false;
    private string sKeyName;
    /// <summary>
    /// Index into star_full_award chosen for the picked slot; -1 until a pick.
    /// </summary>
    private int i3SNum = -1;

    public List<UISprite> sprMenu_List = new List<UISprite>();
    public List<UISprite> spr_List = new List<UISprite>();
    public List<UISprite> sprYs_List = new List<UISprite>();

	void Start () 
	{ laber_Sm.text = TextClientInfo.GetIns.GetText("300064"); }
	
	void Update () 
	{

	}

    public void upMenu_0()
    { Destroy(gameObject); }

    public void upMenu_1()
    {
        GameLogic.ScorebuyRequest();

        BoxCollider bC = button_R.GetComponent<BoxCollider>();
        // Disabling the collider blocks a second click in the frame before Destroy takes effect at
        // frame end.
        bC.enabled = false;
        Destroy(gameObject);
    }

    public void upMenu()
    {
        if (bKeyEnd)
        { return; }

        // Only a toggle turning on counts as a pick.
        if (UIToggle.current.value)
        {
            sKeyName = UIToggle.current.name;
            // Toggle names hold the slot index after an underscore; for example, a name ending
            // "_2" gives sName[1] = "2", used to find Sprite_Reward_2 here and as the slot index
            // in upKeyEnd.
            string[] sName = sKeyName.Split('_');

            int iGift = 0;
            // Takes gift from the level entry whose copyid equals sLevel_UseKey; the last match
            // wins, and iGift stays 0 when none match.
            for (int i = 0; i < AttributeData.GetIns.sInfoGameLevel_List.Count; i++)
            {
                if (AttributeData.GetIns.sInfoGameLevel_List[i].copyid == int.Parse(AttributeData.GetIns.sLevel_UseKey))
                { iGift = AttributeData.GetIns.sInfoGameLevel_List[i].gift; }
            }

            // Turning off every toggle collider keeps the player from choosing again.
            for (int i = 0; i < sprMenu_List.Count; i++)
            {
                BoxCollider bC = sprMenu_List[i].GetComponent<BoxCollider>();
                bC.enabled = false;
            }

            i3SNum = CPermanentUI.getPerInstance.get3SNum(iGift);

            for (int i = 0; i < sprYs_List.Count; i++)
            {
                if (sprYs_List[i].name == "Sprite_Reward_" + sName[1])
                {
                    GameLevel sTem = CPermanentUI.getPerInstance.UIGameLevelTemp;
                    // Only direct children named Sprite, Label_Num and Label_Numa are updated;
                    // others are left as they are.
                    foreach (Transform sChild in sprYs_List[i].transform)
                    {
                        if (sChild.name == "Sprite")
                        {
                            UISprite sprTem = sChild.GetComponent<UISprite>();
                            string sIcon = CPermanentUI.getPerInstance.getSprName(sTem.star_full_award[i3SNum].sIcon);
                            sprTem.atlas = CPermanentUI.getPerInstance.getAtlas(sIcon);
                            sprTem.spriteName = sIcon;
                        }
                        if (sChild.name == "Label_Num")
                        {
                            UILabel layTem = sChild.GetComponent<UILabel>();
                            layTem.text = sTem.star_full_award[i3SNum].sNum;
                        }
                        if (sChild.name == "Label_Numa")
                        {
                            UILabel layTem = sChild.GetComponent<UILabel>();
                            layTem.text = sTem.star_full_award[i3SNum].sPh_Num7;
                        }
                    }
                }
            }

            laber_Sm.gameObject.SetActive(false);

            // upKeyEnd runs 0.5 s later and relies on sKeyName and i3SNum set above.
            Invoke("upKeyEnd", 0.5f);
            GameObject oImage = CPermanentUI.getPerInstance.getRes_Obj("ui_pingjia_effect", gameObject.transform);
            oImage.transform.localPosition = UIToggle.current.transform.localPosition;
            bKeyEnd = true;
        }
    }

    /// <summary>
    /// Slot iTem is skipped, and iTime walks star_full_award, jumping over i3SNum so each other
    /// slot gets a different remaining award. Example with three slots, iTem 1 and i3SNum 0: slot 0
    /// sees iTime 0, jumps to award 1, then iTime becomes 2; slot 1 is skipped; slot 2 shows award
    /// 2.
    /// </summary>
    void upKeyEnd()
    {
        for (int i = 0; i < sprMenu_List.Count; i++)
        {
            if (sprMenu_List[i].name != sKeyName)
            { sprMenu_List[i].gameObject.SetActive(false); }
        }

        string[] sName = sKeyName.Split('_');
        // Parsed from the same underscore format as in upMenu, so the picked slot in spr_List is
        // the one at this index.
        int iTem = int.Parse(sName[1]);
        int iTime = 0;

        int iGold = 0;
        GameLevel sTem = CPermanentUI.getPerInstance.UIGameLevelTemp;
        for (int i = 0; i < spr_List.Count; i++)
        {
            if (i != iTem)
            {
                spr_List[i].gameObject.SetActive(true);
                foreach (Transform sChild in spr_List[i].transform)
                {
                    if (sChild.name == "Sprite")
                    {
                        if (iTime != i3SNum)
                        {
                            UISprite sprTem = sChild.GetComponent<UISprite>();
                            string sIcon = CPermanentUI.getPerInstance.getSprName(sTem.star_full_award[iTime].sIcon);
                            sprTem.atlas = CPermanentUI.getPerInstance.getAtlas(sIcon);
                            sprTem.spriteName = sIcon;
                            // This branch and the skip branch both add the shown award to iGold
                            // for laber_Num.
                            iGold += sTem.star_full_award[iTime].iNumCount;

                            foreach (Transform sChildA in sChild)
                            {
                                if (sChildA.name == "Label_Numa")
                                {
                                    UILabel layTem = sChildA.GetComponent<UILabel>();
                                    layTem.text = sTem.star_full_award[iTime].sPh_Num7;
                                }

                                if (sChildA.name == "Label_Num")
                                {
                                    UILabel layTem = sChildA.GetComponent<UILabel>();
                                    layTem.text = sTem.star_full_award[iTime].sNum;
                                }
                            }
                        }
                        else
                        {
                            iTime++;
                            UISprite sprTem = sChild.GetComponent<UISprite>();
                            string sIcon = CPermanentUI.getPerInstance.getSprName(sTem.star_full_award[iTime].sIcon);
                            sprTem.atlas = CPermanentUI.getPerInstance.getAtlas(sIcon);
                            sprTem.spriteName = sIcon;
                            iGold += sTem.star_full_award[iTime].iNumCount;

                            foreach (Transform sChildA in sChild)
                            {
                                if (sChildA.name == "Label_Numa")
                                {
                                    UILabel layTem = sChildA.GetComponent<UILabel>();
                                    layTem.text = sTem.star_full_award[iTime].sPh_Num7;
                                }

                                if (sChildA.name == "Label_Num")
                                {
                                    UILabel layTem = sChildA.GetComponent<UILabel>();
                                    layTem.text = sTem.star_full_award[iTime].sNum;
                                }
                            }
                        }
                    }
                }
                // Advances once per slot not picked, after any jump over i3SNum.
                iTime++;
            }
        }

        button_L.gameObject.SetActive(true);
        button_R.gameObject.SetActive(true);
        sprRMB.gameObject.SetActive(true);

        // Total of iNumCount over the awards shown on the other slots.
        laber_Num.text = iGold.ToString();
    }
}
