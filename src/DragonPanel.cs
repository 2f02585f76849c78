/*
 * Displays the currently selected dragon: its name, stars, level, stats and cost bar, one entry
 * per skill, and its 3D model. Button clicks are passed on to GameLogic. Awake subscribes
 * RefreshAllUI and SuccessEffectStart to GameLogic.Delegate, builds the skill entries and fills
 * the UI, and Start then loads the model. Every refresh re-reads the dragon from
 * AttributeData.GetIns by its currentDragon index. Switching dragons therefore means changing that
 * index, then rebuilding the skills, refreshing and reloading the model, in that order. Close and
 * OnDestroy both unsubscribe the delegates.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class DragonPanel : MonoBehaviour
{
    //基本属性UI
    [SerializeField]
    private UILabel dragonName;
    [SerializeField]
    private UISprite elementIcon;
    [SerializeField]
    private UISprite[] starTexture;
    [SerializeField]
    private UILabel levelVal;
    [SerializeField]
    private UILabel abilityVal;
    [SerializeField]
    private UILabel elementType;

    //按钮组
    [SerializeField]
    private GameObject unlock;
    [SerializeField]
    private UISprite unlockBtn;
    [SerializeField]
    private UISprite redPoint_Unlock;
    [SerializeField]
    private UISprite starBtn;
    [SerializeField]
    private UISprite redPoint_UpStar;
    [SerializeField]
    private UISprite starMaxBtn;
    [SerializeField]
    private UISprite levelUpBtn;
    [SerializeField]
    private UISprite redPoint_UpLv;
    [SerializeField]
    private UISprite levelUpMaxBtn;
    [SerializeField]
    private UISprite qualityUpBtn;
    [SerializeField]
    private UISprite redPoint_UpQt;

    //资源
    [SerializeField]
    private UISlider costBar;
    [SerializeField]
    private UILabel costVal;
    [SerializeField]
    private UISprite IconBack;
    [SerializeField]
    private UISprite costIcon;

    //隶属数值显示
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
    private UISlider bar_Atk;
    [SerializeField]
    private UISlider bar_Defense;
    [SerializeField]
    private UISlider bar_element;

    //技能
    [SerializeField]
    private DragonSkillItem itemPrefabs;
    [SerializeField]
    private UIGrid grid;
    /// <summary>
    /// Model slots. upDragonMode activates only the slot whose name matches the current viewId
    /// without its last character, and hides the others.
    /// </summary>
    public List<GameObject> objDragon_List = new List<GameObject>();

    [SerializeField]
    private GameObject levelUpEffect;
    [SerializeField]
    private GameObject qtUpEffect;

    /// <summary>
    /// Shown or hidden by up3DMaxOn.
    /// </summary>
    public GameObject addObj3DMax;
    private List<GameObject> skillList;
    /// <summary>
    /// Owned count of the first cost item. It is set only when a cost list exists, so otherwise the
    /// value from the previous refresh stays.
    /// </summary>
    private int nowResVal;
    /// <summary>
    /// Required count of the first cost entry. Like nowResVal, it keeps its old value when the
    /// dragon's cost list is empty.
    /// </summary>
    private int needResVal;

    /// <summary>
    /// Static, so it must be set before Dragon_UpEffect_Prepared fires. SuccessEffectStart and
    /// effOver both read it, and any value other than 1 or 2 plays no effect.
    /// </summary>
    public static int upEffectType;//提升类型， 1：等级提升、2：品质提升

    private DragonDataClass dragonData;
    private static bool isNewGuide;

    /// <summary>
    /// 控制动画
    /// </summary>
    private Animator anim;

    /// <summary>
    /// Subscriptions come first. SetSkillUI must run before RefreshAllUI, because the refresh calls
    /// RefreshUI on every entry in skillList.
    /// </summary>
    public void Awake()
    {
        skillList = new List<GameObject>();
        RegisteDelegate();
        SetSkillUI();
        RefreshAllUI();
    }

    // Use this for initialization
    void Start()
    {
        isNewGuide = false;
        // Runs after Awake has set dragonData, which the model lookup needs.
        upDragonMode();
    }

    /// <summary>
    /// Destroys every child of every slot, then keeps only the slot named after viewId minus its
    /// last character. For example, a 5-character viewId matches a slot named with its first 4
    /// characters. The full viewId resource is loaded under that slot, and its Animator is kept for
    /// ButtonAnimation.
    /// </summary>
    public void upDragonMode()
    {
        for(int i=0;i<objDragon_List.Count;i++){
            foreach (Transform item in objDragon_List[i].transform)
            {
                Destroy(item.gameObject);
            }
        }
		// An empty viewId makes Substring throw, because the length argument would be -1.
		string tmpDvID = dragonData.viewId.Substring(0, dragonData.viewId.Length - 1);
		for(int i=0;i<objDragon_List.Count;i++){
            if(objDragon_List[i].name!=tmpDvID){
				objDragon_List[i].SetActive(false);
                continue;
			}
			else{
				objDragon_List[i].SetActive(true);
			}
            // If several slots share the matching name, each gets a model and anim ends up as the
            // last one's Animator.
            GameObject objDrogan = CPermanentUI.getPerInstance.getRes_Obj(dragonData.viewId, objDragon_List[i].transform);
            anim = objDrogan.GetComponent<Animator>();
		}
    }
    /// <summary>
    /// 刷新全体UI组件
    /// </summary>
    private void RefreshAllUI()
    {
        // Also publishes the dragon as dragon_UI so other screens read the same object.
        dragonData = AttributeData.GetIns.GetCurrentDragon(AttributeData.GetIns.currentDragon);

        //属性
        AttributeData.GetIns.dragon_UI = dragonData;
        // A nonzero quality level is appended to the name, so quality 2 shows as name+2.
        if (dragonData.nowQtLv != 0)
        {
            dragonName.text = dragonData.name + "+" + dragonData.nowQtLv;
        }
        else
        {
            dragonName.text = dragonData.name;
        }
        elementIcon.spriteName = dragonData.element_icon;
        ReStarUI(dragonData.nowStarLv);
        levelVal.text = dragonData.nowLevel.ToString();
        abilityVal.text = dragonData.ability.ToString();
        elementType.text = GameLogic.GetElementTxt(dragonData.dragon_element);

        //资源
        List<costClass> csList = null;
        // An inactive dragon shows its unlock cost, and an active one its food cost. Only the
        // first entry's id and count are used for the bar.
        if (!dragonData.isActivate)
        {
            if (dragonData.propUnlockList.Count > 0)
            {
                csList = dragonData.propUnlockList;
                needResVal = dragonData.propUnlockList[0].count;
            }
        }
        else
        {
            if (dragonData.propFoodList.Count > 0)
            {
                csList = dragonData.propFoodList;
                needResVal = dragonData.propFoodList[0].count;
            }
        }

        //资源展开公用部分
        if (csList != null)
        {
            // The icon, border and atlas all come from the first cost item.
            List<ItemClassBase> foodList = AttributeData.GetIns.GetItemClassByCostStr(csList);
            string icon = foodList[0].Icon;
            IconBack.spriteName = foodList[0].Border;
            UISprite sprite = costIcon.GetComponent<UISprite>();
            sprite.atlas = CPermanentUI.getPerInstance.getAtlas(icon);
            sprite.spriteName = icon;

            //所有属性值
            hpVal.text = dragonData.hp.ToString();
            atkVal.text = dragonData.atk.ToString();
            defenseVal.text = dragonData.defense.ToString();
            elementVal.text = dragonData.element.ToString();

            int foodResId = csList[0].id;
            // A null bag entry means none are owned, which counts as 0.
            BagItemBase foodItem = AttributeData.GetIns.Bag[foodResId];
            if (foodItem != null)
            {
                nowResVal = foodItem.Count;
            }
            else
            {
                nowResVal = 0;
            }
        }

        //资源文字花费显示
        if (dragonData.isActivate && dragonData.nowStarLv != 0 && dragonData.nowStarLv >= dragonData.maxStarLv)
        {
            costVal.text = nowResVal + "/" + 0;
            costBar.value = 1;
        }
        else
        {
            costVal.text = nowResVal + "/" + needResVal;
            // The ratio is clamped to 1. For example, 3 of 10 gives 0.3 and 15 of 10 gives 1.
            float cost = (float)nowResVal / (float)needResVal;
            costBar.value = cost >= 1 ? 1 : cost;
        }

        //按钮
        SetBtnUI();



        // Relies on SetSkillUI having built these entries for the same dragon.
        for (int i = 0; i < skillList.Count; i++)
        {
            skillList[i].GetComponent<DragonSkillItem>().RefreshUI();
        }
    }
    /// <summary>
    /// 设置技能UI
    /// </summary>
    private void SetSkillUI()
    {
        // Destroys the previous entries and creates one per element of skillId. Each item's id is
        // its index into that list.
        dragonData = AttributeData.GetIns.GetCurrentDragon(AttributeData.GetIns.currentDragon);

        //先删除上个界面的UI
        for (int i = 0; i < skillList.Count; i++)
        {
            Destroy(skillList[i]);
        }
        skillList.Clear();

        for (int i = 0; i < dragonData.skillId.Count; i++)
        {
            GameObject go = NGUITools.AddChild(grid.gameObject, itemPrefabs.gameObject);

            DragonSkillItem item = go.GetComponent<DragonSkillItem>();
            item.id = i;

            //好刷新
            go.name = string.Empty + (i / 1000.0F);
            skillList.Add(go);
        }

        // Destroy is deferred to the end of the frame, so the reposition waits briefly until the
        // old entries are really gone.
        Invoke("SortGrid", 0.1F);
    }
    /// <summary>
    /// 刷新grid
    /// </summary>
    private void SortGrid()
    {
        grid.repositionNow = true;
    }
    /// <summary>
    /// 按钮恢复
    /// </summary>
    private void InitBtnUI()
    {
        NGUITools.SetActive(unlock, false);
        NGUITools.SetActive(unlockBtn.gameObject, false);
        NGUITools.SetActive(redPoint_Unlock.gameObject, false);
        NGUITools.SetActive(starBtn.gameObject, false);
        NGUITools.SetActive(redPoint_UpStar.gameObject, false);
        NGUITools.SetActive(starMaxBtn.gameObject, false);
        NGUITools.SetActive(levelUpBtn.gameObject, false);
        NGUITools.SetActive(levelUpMaxBtn.gameObject, false);
        NGUITools.SetActive(redPoint_UpLv.gameObject, false);
        NGUITools.SetActive(qualityUpBtn.gameObject, false);
        NGUITools.SetActive(redPoint_UpQt.gameObject, false);
    }
    /// <summary>
    /// 设置按钮组UI
    /// </summary>
    private void SetBtnUI()
    {
        InitBtnUI();

        // An inactive dragon only gets the unlock button and group. An active one gets a star
        // button and one of three level buttons.
        if (!dragonData.isActivate)
        {
            NGUITools.SetActive(unlockBtn.gameObject, true);
            NGUITools.SetActive(unlock, true);
        }
        else
        {
            //升星   给判断条件
            if (dragonData.nowStarLv < dragonData.maxStarLv)
            {
                NGUITools.SetActive(starBtn.gameObject, true);
            }
            else
            {
                NGUITools.SetActive(starMaxBtn.gameObject, true);
            }

            //升级
            if (dragonData.nowLevel >= dragonData.maxLevel)
            {
                NGUITools.SetActive(levelUpMaxBtn.gameObject, true);
            }
            else if (dragonData.nowLevel >= dragonData.maxNowQtLevel)
            {
                NGUITools.SetActive(qualityUpBtn.gameObject, true);
            }
            else
            {
                NGUITools.SetActive(levelUpBtn.gameObject, true);
            }
        }
    }
    /// <summary>
    /// 星星等级UI
    /// </summary>
    /// <param name="starNum"></param>
    private void ReStarUI(int starNum)
    {
        int total = starTexture.Length;
        for (int i = 0; i < starNum; i++)
        {
            starTexture[i].spriteName = "roiwwo (40)";
        }
        for (int i = total - 1; i >= starNum; i--)
        {
            starTexture[i].spriteName = "roiwwo (41)";
        }
    }
    /// <summary>
    /// 升级成功提示特效
    /// </summary>
    private void SuccessEffectStart()
    {
        // The case value selects which effect object plays, together with a shared sound.
        switch (upEffectType)
        {
            case 1:
                SetObjUpEffect(levelUpEffect);
                break;
            case 2:
                SetObjUpEffect(qtUpEffect);
                break;
        }
    }

    private void SetObjUpEffect(GameObject objName)
    {
        CPermanentUI.getPerInstance.upSound("dragon_Level_1");
        NGUITools.SetActive(objName, true);
        // Hides the effect after 1.2 seconds. effOver picks the object from upEffectType at that
        // moment.
        Invoke("effOver", 1.2f);
    }

    private void effOver()
    {
        GameObject tmpObj = null;
        switch (upEffectType)
        {
            case 1:
                tmpObj = levelUpEffect;
                break;
            case 2:
                tmpObj = qtUpEffect;
                break;
        }

        NGUITools.SetActive(tmpObj, false);
    }

    /// <summary>
    /// 前后左右---龙切换
    /// </summary>
    private void ChangeDragonToNext(bool isForward)
    {
        //切换龙的序号为下一个或者上一个
        AttributeData.GetIns.currentDragon = GameLogic.GetDragonForwardIndex(AttributeData.GetIns.currentDragon, isForward);

        //当前面板信息也要跟着改变
        AttributeData.GetIns.dragon_UI = AttributeData.GetIns.GetCurrentDragon(AttributeData.GetIns.currentDragon);
        SetSkillUI();
        RefreshAllUI();
        upDragonMode();
    }
    /// <summary>
    /// 换龙按钮点击
    /// </summary>
    public void ButtonChangeDragonNext()
    {
        ChangeDragonToNext(true);
    }
    /// <summary>
    /// 换龙按钮点击
    /// </summary>
    public void ButtonChangeDragonForward()
    {
        ChangeDragonToNext(false);
    }
    /// <summary>
    /// 升级按钮
    /// </summary>
    public void ButtonLevel()
    {
        // At max level only a warning text is shown. Otherwise GameLogic opens the level-up
        // screen.
        if (dragonData.nowLevel >= dragonData.maxLevel)
        {
            //提示等级达到升级限制  提升品阶
            CPermanentUI.getPerInstance.newWarningTimeLayer(TextClientInfo.GetIns.GetText("200005"));
        }
        else {
            GameLogic.CreateDragonLevel();
        }
    }
    /// <summary>
    /// 潜能按钮
    /// </summary>
    public void ButtonQuality()
    {
        GameLogic.CreateDragonQuality();
    }
    /// <summary>
    /// 解锁按钮
    /// </summary>
    public void ButtonActivate()
    {
    }
    /// <summary>
    /// 升星按钮
    /// </summary>
    public void ButtonStar()
    {
        GameLogic.CreateDragonStar();
    }
    /// <summary>
    /// 展资源对话
    /// </summary>
    public void ButtonFrom()
    {
        GameLogic.CreateDragonFrom();
    }
    /// <summary>
    /// 展现按钮
    /// </summary>
    public void ButtonShow()
    {
        GameLogic.CreateDragonShow();
    }
    /// <summary>
    /// 进化
    /// </summary>
    public void ButtonElement()
    {
        GameLogic.CreateDragonElement();     
    }


    //动画
    public void ButtonAnimation()
    {
        // anim stays null until upDragonMode loads a model that has an Animator.
        if (anim)
        {
            anim.SetTrigger("stopToAct_0");
        }
    }

    /// <summary>
    /// 注册委托
    /// </summary>
    private void RegisteDelegate()
    {
        // Each += must be matched by a -=. Both Close and OnDestroy do this, and removing a
        // handler that is not subscribed does nothing.
        GameLogic.Delegate.Dragon_UI_Prepared += RefreshAllUI;
        GameLogic.Delegate.Dragon_UpEffect_Prepared += SuccessEffectStart;
    }
    /// <summary>
    /// 反注册委托
    /// </summary>
    private void DeleteDelegate()
    {
        GameLogic.Delegate.Dragon_UI_Prepared -= RefreshAllUI;
        GameLogic.Delegate.Dragon_UpEffect_Prepared -= SuccessEffectStart;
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

    void up3DMaxOn(string sNum)
    {
        // Only the exact string 1 shows the object; any other value hides it.
        if(sNum=="1")
        {
            addObj3DMax.SetActive(true);
        }
        else
        {
            addObj3DMax.SetActive(false);
        }
    }
}
