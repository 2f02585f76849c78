/*
 * Shows the result screen after a dragon is summoned or raised a star, then reveals its model,
 * stars and confirm button in timed steps. Awake clears the share flags, hides the star row and
 * button, turns on the effect for the static type, and calls RefreshAllUI. RefreshAllUI fills the
 * name, element icon and stars, then schedules showDragon after 1.2 seconds. showDragon schedules
 * showStarAndButton one second after that. The static type must be set before the panel is
 * created, because Awake, showDragon and upShare all branch on it.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class DragonActivate : MonoBehaviour
{
    /// <summary>
    /// Model holders are matched against the dragon by GameObject name in showDragon, so their
    /// names in the scene must follow the dragon view ids.
    /// </summary>
    public List<GameObject> obj_Drogan_List = new List<GameObject>();

    [SerializeField]
    private UILabel dragonNameTxt;
    [SerializeField]
    private UISprite elementIcon;

    [SerializeField]
    private UISprite[] starTexture;
    [SerializeField]
    private GameObject gxhd_act;
    [SerializeField]
    private GameObject gxhd_star;
    [SerializeField]
    private GameObject Surebtn;
    [SerializeField]
    private GameObject Star;

    /// <summary>
    /// Being static, the value is shared by every instance and stays between panels. Values other
    /// than 1 or 2 light no effect and make upShare do nothing.
    /// </summary>
    public static int type;//1.召唤出龙，2.升星
    [SerializeField]
    private GameObject[] objToHideWish;
    [SerializeField]
    private GameObject[] objToHideStar;
    DragonDataClass dragonData;

    public void Awake()
    {
        AttributeData.GetIns.m_IsClickRightShare = false;
        AttributeData.GetIns.m_IsRightShareSuccess = false;
        AttributeData.GetIns.m_IsLeftShareSuccess = false;
        AttributeData.GetIns.m_IsClickLeftShare = false;
        // Argument 0 here and 1 in OnDestroy mark the opening and closing of the panel under the
        // same key.
        CPermanentUI.getPerInstance.upUsGameObjDes(0, "DragonStarPanel");
        NGUITools.SetActive(Star, false);
        NGUITools.SetActive(Surebtn, false);
        if (type == 1)
        {
            NGUITools.SetActive(gxhd_act.gameObject, true);
        }
        else if (type == 2)
        {
            NGUITools.SetActive(gxhd_star, true);
        }

        CPermanentUI.getPerInstance.upSound("dragon_Level_2");
        RefreshAllUI();
    }

    private void RefreshAllUI()
    {
        dragonData = AttributeData.GetIns.GetCurrentDragon(AttributeData.GetIns.currentDragon);

        // A nonzero quality level is appended to the name, so a dragon at level 3 shows its name
        // followed by "+3".
        if (dragonData.nowQtLv != 0)
        {
            dragonNameTxt.text = dragonData.name + "+" + dragonData.nowQtLv;
        }
        else
        {
            dragonNameTxt.text = dragonData.name;
        }

        elementIcon.spriteName = dragonData.element_icon;

        ReStarUI(dragonData.nowStarLv);

        // Invoke finds the method by its name string, so renaming showDragon without changing this
        // string breaks the delayed reveal.
        Invoke("showDragon",1.2f);
    }

    private void showDragon()
    {
        // Drops the last character of viewId. For a viewId of "1234", only the holder named "123"
        // is switched on and all the others are switched off.
        String viewId = dragonData.viewId.Substring(0, dragonData.viewId.Length - 1);
        for (int i = 0; i < obj_Drogan_List.Count; i++)
        {
            if (obj_Drogan_List[i].name != viewId)
            {
                obj_Drogan_List[i].SetActive(false);
            }
            else
            {
                obj_Drogan_List[i].SetActive(true);
                // The resource is loaded by the full viewId, not the trimmed one, and placed under
                // the matched holder.
                CPermanentUI.getPerInstance.getRes_Obj(dragonData.viewId, obj_Drogan_List[i].transform);
            }
        }
        // Only the star-up flow reports the ability gain. The shared counter is then zeroed so a
        // later panel does not report it again.
        if (type == 2)
        {
            CPermanentUI.getPerInstance.newWarningUpLayer(TextClientInfo.GetIns.GetText("100042") + DragonMainAll.upAddAbility);
            DragonMainAll.upAddAbility = 0;
        }
        Invoke("showStarAndButton",1.0f);
    }

    private void showStarAndButton()
    {
        NGUITools.SetActive(Star, true);
        NGUITools.SetActive(Surebtn, true);
    }

    /// <summary>
    /// Gives the first sprite name to the first starNum entries and the second name to the rest.
    /// With 5 sprites and starNum 3, indices 0 to 2 get the first name and indices 4 and 3 get the
    /// second, so each index is set exactly once.
    /// </summary>
    private void ReStarUI(int starNum)
    {
        int num = starTexture.Length;
        for (int i = 0; i < starNum; i++)
        {
            starTexture[i].spriteName = "roiwwo (40)";
        }
        for (int i = num - 1; i >= starNum; i--)
        {
            starTexture[i].spriteName = "roiwwo (41)";
        }
    }


    private void OnDestroy()
    {
        CPermanentUI.getPerInstance.upUsGameObjDes(1,"DragonStarPanel");
    }

	public void Close(){
		CPermanentUI.getPerInstance.backDeletLayer ();
	}

    /// <summary>
    /// The restore callback is subscribed before the share starts, so it is in place when the
    /// screenshot finishes. Each type hides its own set of objects.
    /// </summary>
    public void upShare()
    {
        switch (type)
        {
            case 1:
                {
                    CPermanentUI.getPerInstance.OnShareImgShoreOverHandler += ShowObjForShareWish;
                    for (int i = 0; i < objToHideWish.Length; i++)
                    {
                        objToHideWish[i].SetActive(false);
                    }
                    CPermanentUI.getPerInstance.upShareNum(ShareID.dragon_wish);
                }
                break;
            case 2:
                {
                    CPermanentUI.getPerInstance.OnShareImgShoreOverHandler += ShowObjForShareStar;
                    for (int i = 0; i < objToHideStar.Length; i++)
                    {
                        objToHideStar[i].SetActive(false);
                    }
                    CPermanentUI.getPerInstance.upShareNum(ShareID.dragon_star);
                }
                break;
        }  
    }

    /// <summary>
    /// Shows again what upShare hid, then unsubscribes itself so repeated shares do not stack
    /// handlers.
    /// </summary>
    public void ShowObjForShareWish()//截图分享回调
    {
            for (int i = 0; i < objToHideWish.Length; i++)
            {
                objToHideWish[i].SetActive(true);
            }
            CPermanentUI.getPerInstance.OnShareImgShoreOverHandler -= ShowObjForShareWish;      
    }

    public void ShowObjForShareStar()//截图分享回调
    {
            for (int i = 0; i < objToHideStar.Length; i++)
            {
                objToHideStar[i].SetActive(true);
            }

            CPermanentUI.getPerInstance.OnShareImgShoreOverHandler -= ShowObjForShareStar;
    }
}
