/*
 * Drives the dragon screen's page switching and reward feedback. Each Open method fires a
 * page-open Animator trigger and registers its Close method as the shared back handler, but only
 * when layer 0 is in the resting state. It then hides the main page, shows the chosen sub-page and
 * refreshes it, and each Close method reverses this. Static fields work as a mailbox: other code
 * fills in bonus amounts, effect flags and the effect type, then raises one of the four Delegate
 * events subscribed in Awake. The handlers here read, show and reset those values.
 */
using static GameLogic;
using System.Collections.Generic;
using UnityEngine;

public class DragonMainAll : MonoBehaviour
{
    public const float SPEED_BAR = 0.04f;
    public const float SPEED_RE = 0.02f;
    public const float SPEED_FOND = 4f;
    public const float SPEED_TXT = 0.4f;
    public const int SPEED_CHANGE = 6;
    [SerializeField]
    private DragonMainPage mainPage;
    [SerializeField]
    private DragonStarPage starPage;
    [SerializeField]
    private DragonLevelPage levelPage;
    [SerializeField]
    private DragonFeelPage feelPage;
    [SerializeField]
    private DragonQualityPage qualityPage;
    [SerializeField]
    private GameObject levelUpEffect;
    [SerializeField]
    private GameObject expUpEffect;
    [SerializeField]
    private GameObject feelUpEffect;
    [SerializeField]
    private GameObject qtUpEffect;
    [SerializeField]
    private Animator dragonAnimator;
    /// <summary>
    /// Bonus values that SetObjUpEffect copies into the next spawned DragonEffect and then zeroes,
    /// so they must be set before Dragon_UpEffect_Prepared is raised.
    /// </summary>
    public static int upAddAbility = 0;
    public static float upAddAttribute = 0f;
    public static int upAddFondle = 0;
    public static int addExp;
    public static int addGold;
    public static int addDiamond;
    /// <summary>
    /// Selects which effect template SuccessEffectStart clones; any value other than UpLevel,
    /// UpFeel or UpQt spawns nothing.
    /// </summary>
    public static GameLogic.EDragonEffect upEffectType;
    public static bool isQtBack;
    /// <summary>
    /// Flags read by ShowPrizeCombo: index 0 goes with addExp, 1 with addGold, 2 with addDiamond
    /// and 3 with treasureChests. All four are cleared after one ShowPrizeCombo, so each set of
    /// flags is shown once.
    /// </summary>
    public static bool[] isEffect = new bool[4];
    public static ETreasureChests treasureChests = ETreasureChests.zero;
    public UISprite feelIcon;
    public UISprite fondleIcon;
    public UILabel fondleTxt;
    private List<GameObject> textList = new List<GameObject>();
    /// <summary>
    /// While true, CloseLevelPage returns at once, which leaves the level page open and its back
    /// handler registered.
    /// </summary>
    public static bool isFeedFoodLevel;

    public void Awake()
    {
        // Pairs with DeleteDelegate in OnDestroy, so the four event subscriptions last as long as
        // this component.
        this.RegisteDelegate();
    }

    public void ButtonOpenLevel()
    {
        // During the newbie guide's star-up step, a press of the level button is ignored entirely.
        if (NewbieGuideState.getins.showNewbie && UI_NewbieGuide_Controller.getins.guideModule == ENewbieModule.DragonStarUp)
        {
            return;
        }

        // The trigger, back-handler registration and guide step only happen from the resting
        // state. Otherwise the pages below still swap, but the handler is not added a second time.
        if (this.dragonAnimator.GetCurrentAnimatorStateInfo(0).IsName("origanal State"))
        {
            this.dragonAnimator.SetTrigger("LevelPageOpen");

            // The shared back action now routes to ButtonCloseLevel, which asks levelPage.Close
            // before closing.
            CPermanentUI.getPerInstance.SpecialLayerBackDelegate += ButtonCloseLevel;
            if (NewbieGuideState.getins.showNewbie)
            {
                UI_NewbieGuide_Controller.getins.DoGuideNext(new List<ENewbieModule>()
                {
                    ENewbieModule.DragonLvUp
                });
            }
        }
        // Hides the world back button while a sub-page is up; every Close method shows it again.
        CPermanentUI.getPerInstance.mainWorld.ShowButtonBack(false);

        NGUITools.SetActive(this.mainPage.gameObject, false);
        NGUITools.SetActive(this.levelPage.gameObject, true);
        NGUITools.SetActive(this.feelIcon.gameObject, false);
        NGUITools.SetActive(this.fondleIcon.gameObject, false);
        this.levelPage.RefreshAllUI();
    }

    public void ButtonCloseLevel()
    {
        // levelPage.Close can refuse by returning false, in which case the page stays open and
        // nothing here changes.
        if (!this.levelPage.Close())
            return;
        CloseLevelPage();
    }

    public void CloseLevelPage()
    {
        DragonDataClass dragon = AttributeData.GetIns.GetCurrentDragon(AttributeData.GetIns.currentDragon);
        if (isFeedFoodLevel)
            return;
        // Unlike the open path, this guide step is not gated on showNewbie.
        UI_NewbieGuide_Controller.getins.DoGuideNext(new List<ENewbieModule>()
        {
            ENewbieModule.DragonLvUp
        });
        // Only when the Animator is in LevelPage_Open does the close trigger fire and the back
        // handler get removed; the page swap below happens either way.
        if (this.dragonAnimator.GetCurrentAnimatorStateInfo(0).IsName("LevelPage_Open"))
        {
            this.dragonAnimator.SetTrigger("LevelPageClose");

            CPermanentUI.getPerInstance.SpecialLayerBackDelegate -= ButtonCloseLevel;
        }

        CPermanentUI.getPerInstance.mainWorld.ShowButtonBack(true);

        NGUITools.SetActive(this.mainPage.gameObject, true);
        NGUITools.SetActive(this.levelPage.gameObject, false);
        this.mainPage.RefreshAllUI();
    }

    public void ButtonOpenStar()
    {
        if (this.dragonAnimator.GetCurrentAnimatorStateInfo(0).IsName("origanal State"))
        {
            this.dragonAnimator.SetTrigger("StarPageOpen");

            CPermanentUI.getPerInstance.SpecialLayerBackDelegate += ButtonCloseStar;
            if (NewbieGuideState.getins.showNewbie)
            {
                UI_NewbieGuide_Controller.getins.DoGuideNext(new List<ENewbieModule>()
                {
                    ENewbieModule.DragonStarUp
                });
            }
        }
        CPermanentUI.getPerInstance.mainWorld.ShowButtonBack(false);
        NGUITools.SetActive(this.mainPage.gameObject, false);
        NGUITools.SetActive(this.starPage.gameObject, true);
        NGUITools.SetActive(this.feelIcon.gameObject, false);
        NGUITools.SetActive(this.fondleIcon.gameObject, false);
        this.starPage.RefreshAllUI();
    }

    public void ButtonCloseStar()
    {
        if (this.dragonAnimator.GetCurrentAnimatorStateInfo(0).IsName("StarPageOpen"))
        {
            this.dragonAnimator.SetTrigger("StarPageClose");

            CPermanentUI.getPerInstance.SpecialLayerBackDelegate -= ButtonCloseStar;
        }

        CPermanentUI.getPerInstance.mainWorld.ShowButtonBack(true);

        NGUITools.SetActive(this.mainPage.gameObject, true);
        NGUITools.SetActive(this.starPage.gameObject, false);
        this.mainPage.RefreshAllUI();
    }

    public void ButtonOpenQuality()
    {
        AnimatorStateInfo info = this.dragonAnimator.GetCurrentAnimatorStateInfo(0);
        // The quality page can also start its open animation from dragon_panel_ue, not just from
        // the resting state.
        if (info.IsName("origanal State") ||
            this.dragonAnimator.GetCurrentAnimatorStateInfo(0).IsName("dragon_panel_ue"))
        {
            this.dragonAnimator.SetTrigger("QualityPageOpen");

            // Each Open adds its own Close to the shared back delegate, and the matching Close
            // removes it only when its open state is current.
            CPermanentUI.getPerInstance.SpecialLayerBackDelegate += ButtonCloseQuality;
            if (NewbieGuideState.getins.showNewbie)
            {
                UI_NewbieGuide_Controller.getins.DoGuideNext(new List<ENewbieModule>()
                {
                    ENewbieModule.DragonAdv
                });
            }
        }
        CPermanentUI.getPerInstance.mainWorld.ShowButtonBack(false);

        NGUITools.SetActive(this.mainPage.gameObject, false);
        NGUITools.SetActive(this.qualityPage.gameObject, true);
        NGUITools.SetActive(this.feelIcon.gameObject, false);
        NGUITools.SetActive(this.fondleIcon.gameObject, false);
        this.qualityPage.RefreshAllUI();
    }

    public void ButtonCloseQuality()
    {
        if (this.dragonAnimator.GetCurrentAnimatorStateInfo(0).IsName("QualityPageOpen"))
        {
            this.dragonAnimator.SetTrigger("QualityPageClose");

            CPermanentUI.getPerInstance.SpecialLayerBackDelegate -= ButtonCloseQuality;
        }
        CPermanentUI.getPerInstance.mainWorld.ShowButtonBack(true);

        NGUITools.SetActive(this.mainPage.gameObject, true);
        NGUITools.SetActive(this.qualityPage.gameObject, false);
        this.mainPage.RefreshAllUI();
    }

    public void ButtonOpenFeel()
    {
        if (this.dragonAnimator.GetCurrentAnimatorStateInfo(0).IsName("origanal State"))
        {
            this.dragonAnimator.SetTrigger("FeelPageOpen");

            CPermanentUI.getPerInstance.SpecialLayerBackDelegate += ButtonCloseFeel;
            if (NewbieGuideState.getins.showNewbie)
            {
                UI_NewbieGuide_Controller.getins.DoGuideNext(new List<ENewbieModule>()
                {
                    ENewbieModule.DragonFeel
                });
            }
        }
        CPermanentUI.getPerInstance.mainWorld.ShowButtonBack(false);

        NGUITools.SetActive(this.mainPage.gameObject, false);
        NGUITools.SetActive(this.feelPage.gameObject, true);
        NGUITools.SetActive(this.feelIcon.gameObject, false);
        NGUITools.SetActive(this.fondleIcon.gameObject, false);

        this.feelPage.RefreshAllUI();
    }

    public void ButtonCloseFeel()
    {
        if (this.dragonAnimator.GetCurrentAnimatorStateInfo(0).IsName("FeelPageOpen"))
        {
            this.dragonAnimator.SetTrigger("FeelPageClose");

            CPermanentUI.getPerInstance.SpecialLayerBackDelegate -= ButtonCloseFeel;
        }
        CPermanentUI.getPerInstance.mainWorld.ShowButtonBack(true);

        NGUITools.SetActive(this.mainPage.gameObject, true);
        NGUITools.SetActive(this.feelPage.gameObject, false);
        this.mainPage.RefreshAllUI();
    }

    /// <summary>
    /// Handler for Dragon_UI_Prepared. The main page gets a full refresh plus its experience
    /// display and the feel page refreshes in place. An open star or quality page is closed
    /// instead, which returns to and refreshes the main page.
    /// </summary>
    private void RefreshAll()
    {
        if (this.mainPage.gameObject.activeSelf)
        {
            this.mainPage.RefreshAllUI();
            this.mainPage.SetExpUI();
        }

        if (this.starPage.gameObject.activeSelf)
            this.ButtonCloseStar();

        if (this.feelPage.gameObject.activeSelf)
            this.feelPage.RefreshAllUI();

        if (this.qualityPage.gameObject.activeSelf)
            this.ButtonCloseQuality();

    }

    /// <summary>
    /// Handler for Dragon_LvUp_Prepared: closes the level page only if it is showing, and
    /// CloseLevelPage still respects isFeedFoodLevel.
    /// </summary>
    private void RefreshLevelPage()
    {
        if (this.levelPage.gameObject.activeSelf)
            this.CloseLevelPage();
    }

    /// <summary>
    /// 抚摸
    /// </summary>
    public void ShowPrizeCombo()
    {
        // The chest text depends on treasureChests; zero or any value other than Box_1 to Box_4
        // shows no chest text.
        if (isEffect[3])
        {
            switch (treasureChests)
            {
                case ETreasureChests.Box_1:
                    UpTxtEffect(TextClientInfo.GetIns.GetText("300142"));
                    break;
                case ETreasureChests.Box_2:
                    UpTxtEffect(TextClientInfo.GetIns.GetText("300143"));
                    break;
                case ETreasureChests.Box_3:
                    UpTxtEffect(TextClientInfo.GetIns.GetText("300144"));
                    break;
                case ETreasureChests.Box_4:
                    UpTxtEffect(TextClientInfo.GetIns.GetText("300145"));
                    break;
            }
        }
        if (isEffect[1])
        {
            // The localized label gets the amount appended; for example, addGold 50 shows the
            // label followed by "+50".
            UpTxtEffect(TextClientInfo.GetIns.GetText("701005") + "+" + addGold);
        }

        if (isEffect[2])
        {
            UpTxtEffect(TextClientInfo.GetIns.GetText("100039") + "+" + addDiamond);
        }

        if (isEffect[0])
        {
            UpTxtEffect(TextClientInfo.GetIns.GetText("920007") + "+" + addExp);
            // Restarts the experience effect each time experience is gained.
            this.ExpEffect();
            DragonDataClass _UpDragon = AttributeData.GetIns.GetCurrentDragon(AttributeData.GetIns.currentDragon);
            // Warnings appear only while nowLevel is below maxLevel. The first applies once
            // nowLevel reaches maxNowQtLevel, and otherwise the second applies once it reaches
            // useRoleData.iLevel. For example, with nowLevel 20, maxNowQtLevel 30 and iLevel 20,
            // the second warning shows.
            if (_UpDragon.nowLevel < _UpDragon.maxLevel)
            {
                if (_UpDragon.nowLevel >= _UpDragon.maxNowQtLevel)
                {
                    CPermanentUI.getPerInstance.newWarningTimeLayer(TextClientInfo.GetIns.GetText("920010"));
                }
                else if (_UpDragon.nowLevel >= AttributeData.GetIns.useRoleData.iLevel)
                {
                    CPermanentUI.getPerInstance.newWarningTimeLayer(TextClientInfo.GetIns.GetText("920020"));
                }
            }
        }

        // The main page must receive the flags before they are cleared below; clearing them first
        // would pass all false.
        this.mainPage.CreatePrizeCombo(isEffect[0], isEffect[1], isEffect[2], isEffect[3], treasureChests);

        isEffect[0] = false;
        isEffect[1] = false;
        isEffect[2] = false;
        isEffect[3] = false;
    }

    public void ExpEffect()
    {
        // Switching the effect off and then on lets its enable-time behavior run again, even if it
        // is already active.
        NGUITools.SetActive(this.expUpEffect, false);
        NGUITools.SetActive(this.expUpEffect, true);
    }

    private void SuccessEffectStart()
    {
        // Handler for Dragon_UpEffect_Prepared, which maps upEffectType to one of the three effect
        // templates.
        switch (upEffectType)
        {
            case GameLogic.EDragonEffect.UpLevel:
                SetObjUpEffect(this.levelUpEffect);
                break;
            case GameLogic.EDragonEffect.UpFeel:
                SetObjUpEffect(this.feelUpEffect);
                break;
            case GameLogic.EDragonEffect.UpQt:
                SetObjUpEffect(this.qtUpEffect);
                break;
        }
    }

    private void SetObjUpEffect(GameObject objName)
    {
        CPermanentUI.getPerInstance.upSound("dragon_Level_1");
        // Clones the template so the template itself stays reusable, and places the clone under
        // the same parent at local zero with unit scale.
        UnityEngine.GameObject obj = UnityEngine.GameObject.Instantiate(objName) as UnityEngine.GameObject;
        obj.transform.parent = objName.transform.parent.transform;
        obj.transform.localPosition = UnityEngine.Vector3.zero;
        obj.transform.localScale = UnityEngine.Vector3.one;
        NGUITools.SetActive(obj, true);

        // Adds a DragonEffect if the clone lacks one, then hands it the static bonus values.
        DragonEffect effect = obj.GetComponent<DragonEffect>();
        if (effect == null)
        {
            effect = obj.AddComponent<DragonEffect>();
        }
        effect.effectType = upEffectType;
        effect.addAbility = upAddAbility;
        effect.addAttribute = upAddAttribute;
        effect.addFondle = upAddFondle;

        // Zeroed so that a later effect raised without new values does not reuse these amounts.
        upAddAbility = 0;
        upAddAttribute = 0;
        upAddFondle = 0;
    }

    public void UpTxtEffect(string showTxt)
    {
        // Each text goes to its own warning layer in CPermanentUI, so several gains in one
        // ShowPrizeCombo show as separate messages.
        CPermanentUI.getPerInstance.newWarningUpLayer(showTxt);
    }

    private void DeletTxt()
    {
        // The loop body runs at most once: it removes index 0 and breaks, so exactly the first
        // entry is dropped. An empty list skips it.
        for (int i = 0; i < this.textList.Count; i++)
        {
            this.textList.RemoveAt(i);
            break;
        }
        // The entry now at index 0 is activated next, so queued texts show one at a time.
        if (this.textList.Count > 0)
        {
            this.textList[0].SetActive(true);
        }
    }

    private void RegisteDelegate()
    {
        Delegate.Dragon_UI_Prepared += RefreshAll;
        Delegate.Dragon_LvUp_Prepared += RefreshLevelPage;
        Delegate.Dragon_UpEffect_Prepared += SuccessEffectStart;
        Delegate.Dragon_FondleEffect_Prepared += ShowPrizeCombo;
    }

    private void DeleteDelegate()
    {
        Delegate.Dragon_UI_Prepared -= RefreshAll;
        Delegate.Dragon_LvUp_Prepared -= RefreshLevelPage;
        Delegate.Dragon_UpEffect_Prepared -= SuccessEffectStart;
        Delegate.Dragon_FondleEffect_Prepared -= ShowPrizeCombo;
    }

    private void OnDestroy()
    {
        // Both singletons are checked before use because either may already be gone when this
        // object is destroyed.
        if (SoundEffectPlayer.instance)
        {
            SoundEffectPlayer.instance.StopAllSound();
        }
        if (UI_ShowRatoteManage.Instance)
        {
            UI_ShowRatoteManage.Instance.SetUIShowDragonRatoteStatus(false);
        }
        // Unsubscribing here keeps the four events from calling into this destroyed component.
        this.DeleteDelegate();
    }
}
