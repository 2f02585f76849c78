/*
 * Drives a dragon detail screen: it reads the current dragon record from AttributeData and fills
 * in its name, stars, stats, stat bars, skill items and either the unlock cost or the level, exp
 * and mood panel. It also keeps one 3D model per view id, created as a child of the matching model
 * group. Awake and ChangeDragonToNext rebuild the skill items and then either call
 * GameLogic.Dragon_Init, for an activated dragon with no fondle times left and no fondle timer
 * running, or refresh the whole UI directly. The static addFondExp and addFondLv hold exp and
 * levels gained but not yet animated. SetBtnUI subtracts them, SetExpUI and ExpBarUI count them
 * down, and every dragon switch resets them to zero.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class DragonMainPage : MonoBehaviour
{
    [SerializeField]
    private List<GameObject> objDragon_List = new List<GameObject>();
    [SerializeField]
    private DragonMainAll dragonAll;
    [SerializeField]
    private GameObject dragonPrizeCombo;
    [SerializeField]
    private UILabel dragonName;
    [SerializeField]
    private GameObject openDragon;
    [SerializeField]
    private GameObject lockDragon;
    [SerializeField]
    private UISprite[] starTexture;
    [SerializeField]
    private UISprite elementIcon;
    [SerializeField]
    private UILabel elementType;
    [SerializeField]
    private UILabel abilityVal;
    [SerializeField]
    private UILabel hpVal;
    [SerializeField]
    private UILabel atkVal;
    [SerializeField]
    private UILabel defenseVal;
    [SerializeField]
    private UILabel elementVal;
    [SerializeField]
    private UISlider bar_Hp;
    [SerializeField]
    private UISlider bar_Hp_Next;
    [SerializeField]
    private UISlider bar_Atk;
    [SerializeField]
    private UISlider bar_Atk_Next;
    [SerializeField]
    private UISlider bar_Defense;
    [SerializeField]
    private UISlider bar_Defense_Next;
    [SerializeField]
    private UISlider bar_element;
    [SerializeField]
    private UISlider bar_element_Next;
    [SerializeField]
    private DragonSkillItem itemPrefabs;
    [SerializeField]
    private UIGrid grid;
    [SerializeField]
    private UILabel levelVal;
    [SerializeField]
    private UISlider expBar;
    [SerializeField]
    private UILabel expVal;
    [SerializeField]
    private UISprite starBtn;
    [SerializeField]
    private UISprite levelUpBtn;
    [SerializeField]
    private UISprite qualityUpBtn;
    [SerializeField]
    private UILabel feelingType;
    [SerializeField]
    private UILabel attributeType;
    [SerializeField]
    private UISprite foodIcon;
    [SerializeField]
    private UISprite iconBack;
    [SerializeField]
    private UISprite iconNook;
    [SerializeField]
    private UISlider foodBar;
    [SerializeField]
    private UILabel foodVal;
    /// <summary>
    /// Animator of the model most recently loaded or re-activated; it stays null until a model is
    /// shown, which is why ButtonAnimation and FeedAnimation test it before setting triggers.
    /// </summary>
    private Animator anim;
    private DragonDataClass dragonData;
    private List<GameObject> skillList;
    /// <summary>
    /// Maps a view id to its instantiated model, so each model is loaded once per page and later
    /// only shown or hidden.
    /// </summary>
    private Dictionary<string, GameObject> _dragonModelDic;
    //龙心情变化标识
    [HideInInspector]
    public bool isFeedFoodFeel = false;
    private static bool isNewGuide;
    //动画播放标识
    private bool isDragonFond_0 = false;
    private bool isDragonFond_1 = false;

    //加经验
    public static int addFondExp = 0;
    public static int addFondLv = 0;

    public void Awake()
    {
        // Static values would otherwise carry over from a previous instance of the page.
        addFondExp = 0;
        addFondLv = 0;
        isDragonFond_0 = false;
        isDragonFond_1 = false;
        skillList = new List<GameObject>();
        _dragonModelDic = new Dictionary<string, GameObject>();

        dragonData = AttributeData.GetIns.GetCurrentDragon(AttributeData.GetIns.currentDragon);
        SetSkillUI();
        // In this case RefreshAllUI is not called here, so the stats and model are left to what
        // Dragon_Init sets off.
        if (dragonData.isActivate && dragonData.fondle_times <= 0 && dragonData.getDragonFondTime <= 0)
        {
            GameLogic.Dragon_Init();
        }
        else
        {
            RefreshAllUI();
        }
    }

    void Start()
    {
        if (DragonMainAll.isQtBack)
        {
            dragonAll.ButtonOpenQuality();
            DragonMainAll.isQtBack = false;
        }
    }

    /// <summary>
    /// Model groups are named by the view id without its last character, so a view id such as
    /// "abc2" selects the group "abc". All other groups and their children are hidden; inside the
    /// selected group only the child named exactly like the view id may stay active.
    /// </summary>
    public void upDragonMode()
    {
        
        // viewId must be non-empty, since Substring with a length of -1 throws.
        string dragonObj = dragonData.viewId.Substring(0, dragonData.viewId.Length - 1);
        for (int i = 0; i < objDragon_List.Count; i++)
        {
            if (objDragon_List[i].name != dragonObj)
            {
                objDragon_List[i].SetActive(false);
                foreach (Transform t in objDragon_List[i].transform)
                {
                    t.gameObject.SetActive(false);
                }
            }
            else
            {
                objDragon_List[i].SetActive(true);
                foreach (Transform t in objDragon_List[i].transform)
                {
                    if (t.name != dragonData.viewId)
                    {
                        t.gameObject.SetActive(false);
                    }
                }

                if (!_dragonModelDic.ContainsKey(dragonData.viewId))
                {
                    // Until the callback runs, the view id is not in the dictionary, so another
                    // refresh may request it again; the ContainsKey check in
                    // OnDragonModelLoadFinish drops the duplicate.
                    CPermanentUI.getPerInstance.getRes_ObjAsync(dragonData.viewId, OnDragonModelLoadFinish);
                }
                else
                {
                    foreach (Transform t in objDragon_List[i].transform)
                    {
                        if (t.name != _dragonModelDic[dragonData.viewId].name)
                        {
                            t.gameObject.SetActive(false);
                        }
                    }
                    // The "stopToAct_0" trigger is replayed only when the cached model was hidden,
                    // so a refresh of the dragon already on screen does not restart its animation.
                    if (!_dragonModelDic[dragonData.viewId].activeSelf)
                    {
                        _dragonModelDic[dragonData.viewId].SetActive(true);
                        anim = _dragonModelDic[dragonData.viewId].GetComponent<Animator>();
                        anim.SetTrigger("stopToAct_0");
                    }
                }
            }
        }


        
    }

    /// <summary>
    /// Only moves the current index and republishes dragon_UI; it refreshes no UI and loads no
    /// model itself.
    /// </summary>
    public void upDragonMode(bool isForward)
    {
        addFondExp = 0;
        addFondLv = 0;

        AttributeData.GetIns.currentDragon = GameLogic.GetDragonForwardIndex(AttributeData.GetIns.currentDragon, isForward);
        AttributeData.GetIns.dragon_UI = AttributeData.GetIns.GetCurrentDragon(AttributeData.GetIns.currentDragon);
    }

    private void OnDragonModelLoadFinish(UnityEngine.Object obj)
    {
        GameObject go = (GameObject)obj;
        if (_dragonModelDic.ContainsKey(go.name))
        {
            return;
        }
        // The group prefix is cut from the loaded object's name using the current view id's
        // length. If no group matches, nothing is instantiated or cached.
        string dragonObj = go.name.Substring(0, dragonData.viewId.Length - 1);
        for (int i = 0; i < objDragon_List.Count; i++)
        {
            if (objDragon_List[i].name == dragonObj)
            {
                GameObject goTmp = NGUITools.AddChild(objDragon_List[i].gameObject, go);
                // The clone is renamed to the asset name so that the name checks in upDragonMode,
                // which compare child names to the view id, match it.
                goTmp.name = go.name;
                anim = goTmp.GetComponent<Animator>();
                anim.SetTrigger("stopToAct_0");
                _dragonModelDic.Add(go.name, goTmp);
                break;
            }
        }
    }

    public void RefreshAllUI()
    {
        // RefreshUI must run first, because it reloads dragonData, which upDragonMode reads to
        // pick the model.
        RefreshUI();
        upDragonMode();
    }

    //正常刷新界面
    void RefreshUI()
    {
        // Republishes the record through dragon_UI so other panels read the same dragon.
        dragonData = AttributeData.GetIns.GetCurrentDragon(AttributeData.GetIns.currentDragon);
        AttributeData.GetIns.dragon_UI = dragonData;
        //设置按钮
        SetBtnUI();

        // A dragon named N with nowQtLv 2 is shown as "N+2"; at quality 0 there is no suffix.
        if (dragonData.nowQtLv != 0)
        {
            dragonName.text = dragonData.name + "+" + dragonData.nowQtLv;
        }
        else
        {
            dragonName.text = dragonData.name;
        }
        if (dragonData.isActivate)
        {
            // SetBtnUI has just hidden both the fondle and mood icons through InitBtnUI;
            // ShowFondleIcon turns one of them back on 0.2 s later.
            Invoke("ShowFondleIcon", 0.2f);
        }
        elementIcon.spriteName = dragonData.element_icon;
        ReStarUI(dragonData.nowStarLv);
        elementType.text = GameLogic.GetElementTxt(dragonData.dragon_element);
        hpVal.text = dragonData.hp.ToString();
        atkVal.text = dragonData.atk.ToString();
        defenseVal.text = dragonData.defense.ToString();
        elementVal.text = dragonData.element.ToString();
        //bar---装备技能 增幅
        GameLogic.SetDragonBarUI(AttributeData.GetIns.currentDragon, 0f, dragonData.nowLevel, dragonData.nowStarLv, dragonData.nowQtLv, dragonData.skillList, bar_Hp, bar_Atk, bar_Defense, bar_element);
        GameLogic.SetDragonBarUI(AttributeData.GetIns.currentDragon, float.Parse(dragonData.feelEffect), dragonData.nowLevel, dragonData.nowStarLv, dragonData.nowQtLv, dragonData.skillList, bar_Hp_Next, bar_Atk_Next, bar_Defense_Next, bar_element_Next);
        // The advance guide is considered only while DragonAdv is not yet in the guide list and
        // the dragon sits at its quality level cap with quality 0. Result 0 starts the guide,
        // result 1 sets guide step 15, and other results do nothing.
        if (!AttributeData.GetIns.newbieGuideList.Contains(ENewbieModule.DragonAdv))
        {//龙皇进阶滑动引导
            if (dragonData.nowLevel == dragonData.maxNowQtLevel && dragonData.nowQtLv == 0)
            {
                int result = GameLogic.IsDragonCanUpQt();
                if (result == 0)
                {
                    UI_NewbieGuide_Controller.getins.GetGuideData(ENewbieModule.DragonAdv);
                }
                else if (result == 1) 
                {
                    GameLogic.SetNewbieSchedule(15);
                }
            }
        }

        // The ability label and skill items are updated 0.3 s and 0.4 s later rather than in the
        // same frame.
        Invoke("RefreshAbility", 0.3f);
        Invoke("RefreshSkillUI", 0.4f);
    }
    void RefreshAbility()
    {
        //战斗力--闪烁
        abilityVal.text = dragonData.ability.ToString();
    }
    void RefreshSkillUI()
    {
        //技能
        for (int i = 0; i < skillList.Count; i++)
        {
            // Each item refreshes itself from the index stored in its id by SetSkillUI.
            skillList[i].GetComponent<DragonSkillItem>().RefreshUI();
        }
    }

    /// <summary>
    /// The direction argument is not used; this does the same as RefreshAllUI().
    /// </summary>
    public void RefreshAllUI(bool isForward)
    {
        RefreshUI();
        upDragonMode();
    }
    //显示抚摸图标
    void ShowFondleIcon()
    {
        // If fondle times remain, the fondle icon is shown with its prompt text; otherwise the
        // mood icon is shown with the dragon's feelIcon sprite.
        if (dragonData.fondle_times > 0)
        {
            NGUITools.SetActive(dragonAll.fondleIcon.gameObject, true);
            dragonAll.fondleTxt.text = TextClientInfo.GetIns.GetText("920016");
        }
        else
        {
            NGUITools.SetActive(dragonAll.feelIcon.gameObject, true);
            dragonAll.feelIcon.spriteName = dragonData.feelIcon;
        }
    }
    void SetSkillUI()
    {
        // Reloads the record itself, because it runs in Awake and ChangeDragonToNext before
        // RefreshUI has updated dragonData.
        dragonData = AttributeData.GetIns.GetCurrentDragon(AttributeData.GetIns.currentDragon);
        for (int i = 0; i < skillList.Count; i++)
        {
            // Destroy takes effect at the end of the frame, so the old items are gone by the time
            // SortGrid runs 0.1 s later.
            Destroy(skillList[i]);
        }
        skillList.Clear();
        for (int i = 0; i < dragonData.skillId.Count; i++)
        {
            GameObject objTmp = NGUITools.AddChild(grid.gameObject, itemPrefabs.gameObject);
            DragonSkillItem scriptTmp = objTmp.GetComponent<DragonSkillItem>();
            scriptTmp.id = i;
            // Item names are the index divided by 1000, for example "0", "0.001" and "0.012" for i
            // = 0, 1 and 12. Below 1000 items, these names keep index order when compared as text.
            objTmp.name = string.Empty + i / 1000f;
            skillList.Add(objTmp);
        }
        Invoke("SortGrid", 0.1f);
    }
    void SortGrid()
    {
        grid.repositionNow = true;
    }

    //设置按钮
    void InitBtnUI()
    {
        NGUITools.SetActive(openDragon, false);
        NGUITools.SetActive(lockDragon, false);
        NGUITools.SetActive(starBtn.gameObject, false);
        NGUITools.SetActive(levelUpBtn.gameObject, false);
        NGUITools.SetActive(qualityUpBtn.gameObject, false);
        NGUITools.SetActive(dragonAll.feelIcon.gameObject, false);
        NGUITools.SetActive(dragonAll.fondleIcon.gameObject, false);
    }
    void SetBtnUI()
    {
        // Everything is hidden first, so each branch below only switches on what applies to the
        // dragon's state.
        InitBtnUI();
        if (!dragonData.isActivate)
        {
            //未激活
            NGUITools.SetActive(lockDragon, true);
            List<costClass> tmpList_Food = null;
            int num = 0;
            // Only the first entry of propUnlockList is shown. With an empty list the icon, bar
            // and label keep their previous values.
            if (dragonData.propUnlockList.Count > 0)
            {
                tmpList_Food = dragonData.propUnlockList;
                num = dragonData.propUnlockList[0].count;
            }
            if (tmpList_Food != null)
            {
                List<ItemClassBase> tmpList = AttributeData.GetIns.GetItemClassByCostStr(tmpList_Food);
                string strTmp = tmpList[0].Icon;
                iconBack.spriteName = tmpList[0].Border;
                UISprite sp_Icon = foodIcon.GetComponent<UISprite>();
                string spriteTmp = CPermanentUI.getPerInstance.getSprName(strTmp);
                sp_Icon.atlas = CPermanentUI.getPerInstance.getAtlas(spriteTmp);
                sp_Icon.spriteName = spriteTmp;
                if (tmpList[0].Type == BagItemType.Item)
                {
                    ItemDataClass itemData = tmpList[0] as ItemDataClass;
                    if (itemData.Use_type == ItemUseType.DragonStuff)
                    {
                        NGUITools.SetActive(iconNook.gameObject, true);
                    }
                }
                int count = 0;
                // A null Bag entry counts as owning 0.
                if (AttributeData.GetIns.Bag[tmpList[0].Id] != null)
                {
                    count = AttributeData.GetIns.Bag[tmpList[0].Id].Count;
                }
                // A required count of 0 leaves the bar and label unchanged instead of dividing by
                // zero. Owning 3 of 10 gives 0.3 and "3/10".
                if (num != 0)
                {
                    foodBar.value = (float)count / (float)num;
                    foodVal.text = count + "/" + num;
                }
            }
        }
        else
        {
            NGUITools.SetActive(openDragon, true);
            //激活后
            if (dragonData.nowStarLv < dragonData.maxStarLv)
            {
                NGUITools.SetActive(starBtn.gameObject, true);
            }

            // At maxLevel neither button shows. Below it, reaching the current quality cap
            // (maxNowQtLevel) swaps level-up for quality-up.
            if (dragonData.nowLevel < dragonData.maxLevel)
            {
                if (dragonData.nowLevel >= dragonData.maxNowQtLevel)
                {
                    NGUITools.SetActive(qualityUpBtn.gameObject, true);
                }
                else
                {
                    NGUITools.SetActive(levelUpBtn.gameObject, true);
                }
            }

            // Exp and level are shown as they were before the pending fondle gain. For example,
            // with exp 1250, addFondExp 0, level 5, GetLvUpLastVal(5) = 1200 and GetLvUpNeedVal(5)
            // = 100, the bar reads 50/100, or 0.5.
            int nowVal = dragonData.exp - addFondExp - dragonData.GetLvUpLastVal(dragonData.nowLevel - addFondLv);
            int nowNeed = dragonData.GetLvUpNeedVal(dragonData.nowLevel - addFondLv);
            expBar.value = (float)nowVal / (float)nowNeed;
            expVal.text = nowVal + "/" + nowNeed;

            //等級
            levelVal.text = (dragonData.nowLevel - addFondLv).ToString();
            //心情
            feelingType.text = dragonData.feelName;
            //属性
            attributeType.text = "+" + (float.Parse(dragonData.feelEffect) * 100) + "%";
        }
    }
    /// <summary>
    /// Starts the exp bar animation from the same pre-gain values SetBtnUI shows. With no pending
    /// exp it clears the busy flag at once so fondling is allowed again.
    /// </summary>
    public void SetExpUI()
    {
        //播放动画
        isDragonFond_1 = true;
        if (addFondExp == 0)
        {
            isDragonFond_1 = false;
            return;
        }
        nowVal = dragonData.exp - addFondExp - dragonData.GetLvUpLastVal(dragonData.nowLevel - addFondLv);
        nowNeed = dragonData.GetLvUpNeedVal(dragonData.nowLevel - addFondLv);

        // ExpBarUI runs every 0.02 s after a 0.1 s delay until it cancels itself.
        InvokeRepeating("ExpBarUI", 0.1f, 0.02f);

    }
    int nowVal;
    int nowNeed;
    /// <summary>
    /// Each tick adds 4% of the current level's need, truncated, so a need of 250 grows by 10 per
    /// tick and a full level takes 25 ticks. While addFondLv is above 0, filling the bar counts as
    /// one level-up. At 0 it stops at the real exp within the level and clears addFondExp and the
    /// busy flag.
    /// </summary>
    void ExpBarUI()
    {

        if (addFondLv < 0)
        {
            isDragonFond_1 = false;
            CancelInvoke("ExpBarUI");
            return;
        }
        nowNeed = dragonData.GetLvUpNeedVal(dragonData.nowLevel - addFondLv);
        int nowNeedAdd = (int)(nowNeed * 0.04f);
        nowVal += nowNeedAdd;
        if (addFondLv == 0)
        {
            // Uses lvUpLastVal, the record's own value for its current level, since no levels are
            // pending any more.
            if (nowVal >= dragonData.exp - dragonData.lvUpLastVal)
            {
                nowVal = dragonData.exp - dragonData.lvUpLastVal;
                addFondExp = 0;
                isDragonFond_1 = false;
                CancelInvoke("ExpBarUI");
            }
        }
        else
        {
            if (nowVal >= nowNeed)
            {
                // The next level starts from 0, and any exp beyond the need on this tick is
                // dropped from the display.
                nowVal = 0;
                addFondLv--;
                levelVal.text = (dragonData.nowLevel - addFondLv).ToString();
                // The ability gain is the difference between the newly shown level and the one
                // below it; it is handed to DragonMainAll before the level-up effect delegate
                // fires.
                DragonMainAll.upAddAbility = dragonData.GetAbility_int(dragonData.nowLevel - addFondLv) - dragonData.GetAbility_int(dragonData.nowLevel - addFondLv - 1);
                DragonMainAll.upEffectType = GameLogic.EDragonEffect.UpLevel;
                if (GameLogic.Delegate.Dragon_UpEffect_Prepared != null)
                {
                    GameLogic.Delegate.Dragon_UpEffect_Prepared();
                }
            }
        }


        expBar.value = (float)nowVal / (float)nowNeed;
        expVal.text = nowVal + "/" + nowNeed;
    }
    //刷新星星
    private void ReStarUI(int starNum)
    {
        int maxNum = starTexture.Length;
        for (int i = 0; i < starNum; i++)
        {
            starTexture[i].spriteName = "roiwwo (40)";
        }
        for (int i = maxNum - 1; i >= starNum; i--)
        {
            starTexture[i].spriteName = "roiwwo (41)";
        }
    }
    #region //btn
    /// <summary>
    /// Debounce for dragon switching: SetClick runs every 0.1 s, keeps isClick set, and clears it
    /// after 6 ticks, about 0.6 s.
    /// </summary>
    bool isClick = false;
    private int clickTime = 0;
    private void ChangeDragonToNext(bool isForward)
    {
        if (isClick)
        {
            return;
        }

        InvokeRepeating("SetClick", 0.1f, 0.1f);
        addFondExp = 0;
        addFondLv = 0;

        // Follows the same load path as Awake, but for the neighbouring dragon in the chosen
        // direction.
        AttributeData.GetIns.currentDragon = GameLogic.GetDragonForwardIndex(AttributeData.GetIns.currentDragon, isForward);
        dragonData = AttributeData.GetIns.GetCurrentDragon(AttributeData.GetIns.currentDragon);
        SetSkillUI();
        if (dragonData.isActivate && dragonData.fondle_times <= 0 && dragonData.getDragonFondTime <= 0)
        {
            GameLogic.Dragon_Init();
        }
        else
        {
            RefreshAllUI(isForward);
        }
    }

    void SetClick()
    {
        isClick = true;
        clickTime++;
        if (clickTime >= 6)
        {
            clickTime = 0;
            isClick = false;
            CancelInvoke("SetClick");
        }
    }
    //切换龙
    public void ButtonChangeDragonNext()
    {
        ChangeDragonToNext(true);
    }
    //切换龙
    public void ButtonChangeDragonForward()
    {
        ChangeDragonToNext(false);
    }
    //激活龙
    public void ButtonActivate()
    {
        ItemClassBase isLessOne = null;
        // When the unlock cost is not covered, CheckCostEnough reports the item that is short, and
        // its name leads the warning.
        if (!GameLogic.Client.CheckCostEnough(dragonData.propUnlockList, out isLessOne))
        {
            CPermanentUI.getPerInstance.newWarningTimeLayer(isLessOne.Name + TextClientInfo.GetIns.GetText("100001"));
            return;
        }
        // currentDragon is converted to int for the unlock call, so it must hold a numeric value.
        GameLogic.Dragon_Unlock(Convert.ToInt32(AttributeData.GetIns.currentDragon));
        
        if(NewbieGuideState.getins.showNewbie)
        {
            UI_NewbieGuide_Controller.getins.DoGuideNext(new List<ENewbieModule> { ENewbieModule.DragonUnlock});
        }
        
    }
    //忠诚
    public void ButtonFrom()
    {
        GameLogic.CreateDragonFrom();
    }
    //图鉴
    public void ButtonShow()
    {
        GameLogic.CreateDragonShow();
    }
    //属性
    public void ButtonElement()
    {
        GameLogic.CreateDragonElement();
    }
    //抚摸
    public void ButtonAnimation()
    {
        // Reloads the record, because a fondle or timer may have changed it since the last
        // refresh.
        dragonData = AttributeData.GetIns.GetCurrentDragon(AttributeData.GetIns.currentDragon);
        if (!dragonData.isActivate)
        {
            return;
        }
        // With no fondle times left and the timer running, the remaining seconds are shown as
        // hh:mm:ss, so 3725 becomes "01:02:05".
        if (dragonData.fondle_times <= 0 && dragonData.getDragonFondTime > 0)
        {
            int[] tmpTime = GetTime(dragonData.getDragonFondTime);
            string tmpStr = tmpTime[0].ToString("D2") + ":" + tmpTime[1].ToString("D2") + ":" + tmpTime[2].ToString("D2");
            CPermanentUI.getPerInstance.newWarningTimeLayer(TextClientInfo.GetIns.GetText("920009") + tmpStr);
            return;
        }

        if (isDragonFond_0 == false && isDragonFond_1 == false)
        {
            isDragonFond_0 = true;
            // The 4-second cooldown starts before either branch below, so it also covers the
            // Dragon_Init path.
            Invoke("FondleTime", 4f);
            if (dragonData.fondle_times == 0 && dragonData.getDragonFondTime == 0)
            {
                GameLogic.Dragon_Init();
                return;
            }

            // Without a loaded model there is no touch animation and no fondle request.
            if (anim)
            {
                anim.SetTrigger("Touch");
                GameLogic.Dragon_Fondle();
            }
        }
    }
    public void FondleTime()
    {
        isDragonFond_0 = false;
    }
    /// <summary>
    /// Hours are not wrapped at 24, so 90000 seconds gives 25, 0, 0.
    /// </summary>
    int[] GetTime(int second)
    {
        //hh:mm:ss
        int[] tmpStr = new int[3];
        //h
        tmpStr[0] = second / 3600;
        tmpStr[1] = (second - tmpStr[0] * 3600) / 60;
        tmpStr[2] = second - tmpStr[0] * 3600 - tmpStr[1] * 60;
        return tmpStr;
    }
    #endregion

    public void CreatePrizeCombo(bool isExp, bool isGold, bool isDiamond, bool isBox, GameLogic.ETreasureChests treasureChests)
    {
        if (dragonPrizeCombo == null)
        {
            return;
        }
        // The combo is created beside this page under its parent, with its position and scale
        // reset so it appears at the parent's origin at natural size.
        GameObject go = UnityEngine.Object.Instantiate(dragonPrizeCombo) as GameObject;
        go.transform.parent = this.gameObject.transform.parent.transform;
        go.transform.localPosition = Vector3.zero;
        go.transform.localScale = Vector3.one;
        go.GetComponent<CreatePrizeCombo>().CreatePrize(isGold, isExp, isDiamond, isBox, treasureChests);
    }

    public void FeedAnimation() 
    {
        // Does nothing until some model's Animator has been picked up.
        if (anim)
        {
            anim.SetTrigger("ToFeed");
        }
    }
}
