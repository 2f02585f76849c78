/*
 * Drives the main menu screen. At wake it shows or hides menu buttons according to feature unlocks
 * and platform flags. At start it sets the label texts, caches the Animators of the tagged 3D menu
 * models in CPermanentUI's shared dictionary, and arms the delayed sign-in check, the mission
 * timers and two looping spokesperson coroutines. Press and release handlers animate those cached
 * models by name, and the click handlers either open a panel or show a level warning. Mission
 * countdowns run under GameTimer keys and are copied back into AttributeData each second, where
 * the spokes states are set.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class CPDataUp : MonoBehaviour
{

    public GameObject objPhb;

    public GameObject personMark;
    public List<UILabel> lbaer_Top_list = new List<UILabel>();
    public GameObject BuildingLabel;
    private bool showMark;
    /// <summary>
    /// Set by OnSpokesGuideClick; while the panel it holds still exists, CheckSpokesPersonTask
    /// keeps the spokesperson mark hidden.
    /// </summary>
    private GameObject spokePanel;
    public GameObject OneBuyPanel;
    public GameObject NoticeButton;
    public GameObject m_BtnFriend;
    public List<GameObject> objMenu_List = new List<GameObject>();
    
    // 其他按钮
    public GameObject otherBtnPanel;

    public GameObject btntribute;           //贡献值
    public GameObject btnOfficiclWeb;       //官网
    public GameObject btnOther;             //其他
    public GameObject btnFAQ;               //常见问题
    public GameObject btnFans;              //加入粉丝

    void Awake()
    {
        upSetChild();
        upMenuLevel();
        this.showMark = false;
        // upMenuLevel runs once above and again on every role level change, so buttons appear as
        // features unlock without reopening the menu.
        AttributeData.GetIns.OnRoleLevelChange += upMenuLevel;
        // The back-menu hook is added only if the newbie guide is showing at this moment, and
        // OnDestroy removes it under the same test.
        if (NewbieGuideState.getins.showNewbie)
        {
            CPermanentUI.getPerInstance.onBackMenuEvent += this.CheckMainMenuOnly;
        }
    }

    void Start()
    {
        //上贡设置
        ActivitySetSpokes();

        MissionSetSpokes();

		GameLogic.DragonRedPoint();

        CPermanentUI.getPerInstance.iMapToEnDoCwID = 0;

        // Delayed half a second; upStSign sets CTool.bMainRess and decides whether to open the
        // sign-in panel or the web notice.
        Invoke("upStSign", 0.5f);
		GameLogic.setMailPrompt ();


		// Fills slots 0 to 3 and 5 of lbaer_Top_list and leaves slot 4 as set up, so the list
		// needs at least six entries.
		lbaer_Top_list [0].text = TextClientInfo.GetIns.GetText("300076");
		lbaer_Top_list [1].text = TextClientInfo.GetIns.GetText("300077");
		lbaer_Top_list [2].text = TextClientInfo.GetIns.GetText("300078");
		lbaer_Top_list [3].text = TextClientInfo.GetIns.GetText("300079");
		lbaer_Top_list [5].text = TextClientInfo.GetIns.GetText("300080");
		// The Animator cache lives on CPermanentUI and is filled only while it is empty, so a
		// later main menu reuses the first set. Duplicate object names overwrite rather than add.
		// ClickBaseMethod looks these entries up by object name.
		if (CPermanentUI.getPerInstance.main3DMod_List.Count <= 0)
		{
			GameObject[] objsp = GameObject.FindGameObjectsWithTag("Main3DMod");
			for (int i = 0; i < objsp.Length; i++)
			{
				Animator animationMain = objsp[i].GetComponent<Animator>();
				if (CPermanentUI.getPerInstance.main3DMod_List.ContainsKey(objsp[i].name))
				{
					CPermanentUI.getPerInstance.main3DMod_List[objsp[i].name] = animationMain;
				}
				else
				{
					CPermanentUI.getPerInstance.main3DMod_List.Add(objsp[i].name, animationMain);
				}
			}
		}

        // The mark starts hidden; after its first second, CheckSpokesPersonTask sets it every
        // frame.
        personMark.SetActive(false);
        StartCoroutine(RefreshSpokesPersonGuide());
        StartCoroutine(CheckSpokesPersonTask());
        // Sent with DontRequireReceiver, so a main camera without a RegisterBuildingLabel handler
        // is skipped without error.
        Camera.main.gameObject.SendMessage("RegisterBuildingLabel", BuildingLabel, SendMessageOptions.DontRequireReceiver);

        // Starts the guide poll once here; later back-menu events restart it through the same
        // method.
        CheckMainMenuOnly(null);

        // OneBuyPanel shows only when isBuyOneYuan is 1 and platform share is enabled;
        // OnOneBuyResponse later hides it and clears the flag.
        if (AttributeData.GetIns.isBuyOneYuan == 1 && CTool.EnablePlatformShare)
        {
            this.OneBuyPanel.SetActive(true);
        }
        else
        {
            this.OneBuyPanel.SetActive(false);
        }
    }

    private void upStSign()
    {
        CTool.bMainRess = true;
        // CTool.iStiPyID is shared. The sign-in branch runs only while it is 0, and setting it to
        // 1 or 2 stops later main menus from repeating it.
        int tempID = CTool.iStiPyID;
        if (tempID == 0)
        {
            #region 签到
            bool bLvBol = true;
            // Any newbie guide entry keyed from 10001 to 19999 blocks sign-in. It is also skipped
            // while the guide controller object is active.
            foreach (KeyValuePair<int, List<NewbieGuideDataClass>> key in AttributeData.GetIns.newbieGuideDataDic)
            {
                if (key.Key < 20000 && key.Key > 10000)
                {
                    bLvBol = false;
                    break;
                }
            }
            if (bLvBol && !UI_NewbieGuide_Controller.getins.Objthis.activeSelf)
            {
                if (AttributeData.GetIns.todayhadSigned == false)
                {
                    CPermanentUI.getPerInstance.newDynamicLayer("SignPanel", false, null, null);
                    CTool.iStiPyID = 1;
                }
                else
                {
                    CTool.iStiPyID = 2;
                    if (GameLogic.ChargeInternetReachability())
                    {
                        int tempServerTag = GameData.selectedZone.id;
                        // Keeps the last three digits of the zone id by integer division: zone
                        // 2888 gives 2888 - 1000 * 2 = 888. Zones ending in 888 or 889 get no web
                        // notice.
                        int tempDifTag = tempServerTag - 1000 * (tempServerTag / 1000);
                        if (tempDifTag != 888 && tempDifTag != 889)
                        {
                            WebViewTest.Singleton.WebNotice(GameData.active_notice_url, 3);
                        }
                    }
                }
            }
            #endregion
        }

        // When the live shop list count differs from the stored one, the resident shop is rebuilt
        // and both shop prompts are removed.
        if (GameLogic.GetNowShopList() != AttributeData.GetIns.NowShopListCount)
        {
            GameLogic.ShopResident_Init();
            CPermanentUI.getPerInstance.deletPromt(Prompt_ID.shop_type_2);
            CPermanentUI.getPerInstance.deletPromt(Prompt_ID.shopAll);
        }
    }

    /// <summary>
    /// A button is shown when upGoToLayer returns true (its layer is open) and hidden otherwise;
    /// names not listed in the switch are left unchanged.
    /// </summary>
    private void upMenuLevel()
    {
        for (int i = 0; i < objMenu_List.Count; i++)
        {
            // thisBol is reset for each button, but only the names handled below act on it.
            bool thisBol = false;
            switch (objMenu_List[i].name)
            {
                case "Button_0_Equipment":
                    thisBol = CPermanentUI.getPerInstance.upGoToLayer(GoToLayerID.bagpack);
                    objMenu_List[i].SetActive(thisBol);
                    break;

                case "10Promt_profab_Bagpack":
                case "Button_4_Wish":
                case "Button_6_Note":
                    break;

                case "Button_2_Shop":
                    thisBol = CPermanentUI.getPerInstance.upGoToLayer(GoToLayerID.shopping);
                    objMenu_List[i].SetActive(thisBol);
                    break;

                case "Button_3_Dragon":
                    thisBol = CPermanentUI.getPerInstance.upGoToLayer(GoToLayerID.dragonNest);
                    objMenu_List[i].SetActive(thisBol);
                    break;

                case "Button_5_Pet":
                    thisBol = CPermanentUI.getPerInstance.upGoToLayer(GoToLayerID.squadron);
                    objMenu_List[i].SetActive(thisBol);
                    break;

                case "Button_8_Adventure":
                    thisBol = CPermanentUI.getPerInstance.upGoToLayer(GoToLayerID.wheelDisk);
                    objMenu_List[i].SetActive(thisBol);
                    break;

                case "Button_9_Expedition":
                    thisBol = CPermanentUI.getPerInstance.upGoToLayer(GoToLayerID.orderOfSlayer);
                    objMenu_List[i].SetActive(thisBol);
                    break;
            }
        }
    }

	void upSetChild()
	{
        // upSetChild runs once in Awake, so later changes to the ranking or rolling-message flags
        // take effect only on a new main menu.
        if (AttributeData.GetIns.is_show_ranking == 1)
        {
            objPhb.SetActive(true);
        }
        else
        {
            objPhb.SetActive(false);
        }

        // With rolling messages enabled, only the notice button on platform "5" is hidden. With
        // them disabled four buttons are hidden, and btnFAQ and btnFans are left as they are.
        if (CTool.EnableRollingMessage)
        {
            if (GameData.platform == "5")
            {
                NoticeButton.SetActive(false);
            }
        }
        else
        {
            btntribute.SetActive(false);//贡献值
            btnOfficiclWeb.SetActive(false);//官网
            NoticeButton.SetActive(false);//公告
            btnOther.SetActive(false);//其他
        }
	}

	void OnDestroy(){
        // Clears the flag upStSign set and drops the same handlers Awake added, using the same
        // newbie test.
        CTool.bMainRess = false;
        
        AttributeData.GetIns.OnRoleLevelChange -= upMenuLevel;
        if (NewbieGuideState.getins.showNewbie)
        {
            CPermanentUI.getPerInstance.onBackMenuEvent -= this.CheckMainMenuOnly;
        }
        SDKInstance.Instance.CallFuntion_HideRollNotice();
	}

    void upSLZD()
    {
    }

    public void upGoDragonMission()
    {
        // The click flag is set before the level test, so it is true even when the warning is
        // shown instead of the request.
        AttributeData.GetIns.m_isClickDragonMissionBtn = true;
        // The required level is read from baseConfig on each click; int.Parse throws if the entry
        // is not a number.
        if (AttributeData.GetIns.useRoleData.iLevel >= int.Parse(GameData.baseConfig["dragon_risk_level"]))
        {
            GameLogic.DragonMission_RequestData();
        }
        else
        {
            CPermanentUI.getPerInstance.newWarningTimeLayer(TextClientInfo.GetIns.GetText("600013"));
        }
    }

    public void upGoWj()
    {
        bool thisBol = false;
        thisBol = CPermanentUI.getPerInstance.upGoToLayer(GoToLayerID.wuJin);
        // Panel_WjNum opens only when upGoToLayer allows GoToLayerID.wuJin. Otherwise the
        // configured opening level is formatted into the warning text.
        if (thisBol)
        {
            CPermanentUI.getPerInstance.newDynamicLayer("Panel_WjNum", false, null, null);
        }
        else
        {
            int thisLv = int.Parse(GameData.baseConfig["open_condition_endless_level"]);
            CPermanentUI.getPerInstance.newWarningLayer(string.Format(TextClientInfo.GetIns.GetText("300125"), thisLv),
                 WarningLayerID.Determine);
        }
    }

    public void upSLMap()
    {
        bool thisBol = false;
        thisBol = CPermanentUI.getPerInstance.upGoToLayer(GoToLayerID.activeBattle);
        // Same pattern as upGoWj, but for GoToLayerID.activeBattle and its own config key.
        if (thisBol)
        {
            CPermanentUI.getPerInstance.upActHouDon();
        }
        else
        {
            int thisLv = int.Parse(GameData.baseConfig["open_condition_combatactive_level"]);
            CPermanentUI.getPerInstance.newWarningLayer(string.Format(TextClientInfo.GetIns.GetText("300126"), thisLv),
                 WarningLayerID.Determine);
        }
    }

	public void upMapGo(){
        // Needs at least one entry in mapDragon_UI_List. The chapter id, the used key and the back
        // chapter are zeroed before Panel_LevelBack opens.
        if (AttributeData.GetIns.mapDragon_UI_List.Count > 0)
        {
            CPermanentUI.getPerInstance.iGameChapterID = 0;
            AttributeData.GetIns.iLevel_UseKey = 0;
            AttributeData.GetIns.m_BackMapChapId = 0;
            CPermanentUI.getPerInstance.newDynamicLayer("Panel_LevelBack", false, "BackUp", "RUNBACK");
        }
        else
        {
            CPermanentUI.getPerInstance.newWarningTimeLayer(TextClientInfo.GetIns.GetText("300129"));
        }
	}

    bool CheckMainMenuOnly(string s)
    {
        // Stops any running poll before starting a new one, so repeated back-menu events keep at
        // most one poll alive. The string argument is not read.
        if (this.newbieCor != null)
        {
            StopCoroutine(this.newbieCor);
        }
        newbieCor = StartCoroutine(CheckMainMenuOnly());
        return true;
    }

    private Coroutine newbieCor;
    System.Collections.IEnumerator CheckMainMenuOnly()
    {
        // Checks once per frame, starting one frame after the call. It calls CheckGuide(1) a
        // single time once the guide is showing and the main menu panel is current, then ends.
        while (true)
        {
            yield return null;
            if (NewbieGuideState.getins.showNewbie && CPermanentUI.getPerInstance.InMainMenuPanel)
            {
                UI_NewbieGuide_Controller.getins.CheckGuide(1);
                break;
            }
        }
    }
    System.Collections.IEnumerator CheckSpokesPersonTask()
    {
        // After a one-second wait, recomputes the mark every frame. The mark is hidden while the
        // spokes panel is open; otherwise it shows when TaskIdList has entries or when any
        // LinkList module gets a CheckSpokesByModule result above -1.
        yield return new WaitForSeconds(1f);
        bool showMark = false;
        while (true)
        {
            if (!spokePanel)
            {
                if (AttributeData.GetIns.spokesPersonData.TaskIdList.Count > 0)//委托代言任务奖励领取
                {
                    showMark = true;
                }
                else
                {
                    showMark = false;
                }
                if (!showMark)
                {
                    if (AttributeData.GetIns.spokesPersonData.LinkList.Count > 0)//其他任务
                    {
                        showMark = false;
                        for (int i = 0; i < AttributeData.GetIns.spokesPersonData.LinkList.Count; ++i)
                        {
                            if (AttributeData.GetIns.CheckSpokesByModule(AttributeData.GetIns.spokesPersonData.LinkList[i]) > -1)
                            {
                                showMark = true;
                                break;
                            }
                        }
                        // When no linked module qualifies, the list is emptied, which lets
                        // RefreshSpokesPersonGuide ask for new entries on its next pass.
                        if (!showMark)
                        {
                            AttributeData.GetIns.spokesPersonData.LinkList.Clear();
                        }
                    }
                    else
                    {
                        showMark = false;
                    }
                }
            }
            else
            {
                showMark = false;
            }

            this.personMark.SetActive(showMark);

            yield return null;
        }
    }
    
    System.Collections.IEnumerator RefreshSpokesPersonGuide()
    {
        // Runs once straight away and then every 300 seconds, asking the client for other spokes
        // entries only while LinkList is empty.
        while (true)
        {
            if (AttributeData.GetIns.spokesPersonData.LinkList.Count <= 0)
            {
                GameLogic.Client.SpokesCheckOther();
            }
            yield return new WaitForSeconds(300f);
        }
    }
    public void OnEquipmentPress()
    {
        this.ClickBaseMethod("zc_tjp_men", true);
    }

    public void OnEquipmentRelease()
    {
        this.ClickBaseMethod("zc_tjp_men", false);
    }

    public void OnCangkuPress()
    {
        this.ClickBaseMethod("zc_ck_men", true);
    }

    public void OnCangkuRelease()
    {
        this.ClickBaseMethod("zc_ck_men", false);
    }

    public void OnShopPress()
    {
        this.ClickBaseMethod("zc_sd_men", true);
    }

    public void OnShopRelease()
    {
        this.ClickBaseMethod("zc_sd_men", false);
    }

    public void OnPetPress()
    {
        this.ClickBaseMethod("zc_jjc_men", true);
    }

    public void OnPetRelease()
    {
        this.ClickBaseMethod("zc_jjc_men", false);
    }

    public void OnDragonNestPress()
    {
        this.ClickBaseMethod("zc_lx_men", true);
    }

    public void OnDragonNestRelease()
    {
        this.ClickBaseMethod("zc_lx_men", false);
        // While the newbie guide is showing, releasing the dragon nest button advances the guide
        // for the four dragon modules.
        if (NewbieGuideState.getins.showNewbie)
        {
            UI_NewbieGuide_Controller.getins.DoGuideNext(new List<ENewbieModule> { ENewbieModule.DragonLvUp, ENewbieModule.DragonUnlock,
                ENewbieModule.DragonStarUp, ENewbieModule.DragonFeel
            });
        }
    }

    public void OnWishPoolPress()
    {
        this.ClickBaseMethod("zc_xyc_men", true);
    }

    public void OnWishPoolRelease()
    {
        this.ClickBaseMethod("zc_xyc_men", false);
    }

    public void OnNotePress()
    {
        this.ClickBaseMethod("zc_cb_men", true);
    }

    public void OnNoteRelease()
    {
        this.ClickBaseMethod("zc_cb_men", false);
    }

    /// <summary>
    /// 主界面3D按钮鼠标按下处理.
    /// </summary>
    /// <param name="_3dmodName"> 3Dmod名字 </param>
    /// <param name="pressed"> 是否按下 </param>
    private void ClickBaseMethod( string _3dmodName, bool pressed )
    {
        // Pressing also hides all UI; releasing only clears isPressed, and this method does not
        // restore the UI.
        if( pressed == true )
        {
            CPermanentUI.getPerInstance.upHiddenAllUI();
            // The name must be a key cached in Start from an object tagged Main3DMod.
            CPermanentUI.getPerInstance.main3DMod_List[_3dmodName].SetBool("isPressed", true);
        }
        else
        {
            CPermanentUI.getPerInstance.main3DMod_List[_3dmodName].SetBool("isPressed", false);
        }
    }
    public void OnSpokesGuideClick()
    {
        // Keeps the returned panel so CheckSpokesPersonTask can hide the mark while the panel
        // exists.
        spokePanel = CPermanentUI.getPerInstance.newDynamicLayer("Panel_Spokes", false, null, null);
    }

    public void OnOneBuyClick()
    {
        CPermanentUI.getPerInstance.newWaringLayerObj("OneBuyPanel");
    }

    void OnOneBuyResponse()
    {
        OneBuyPanel.active = false;
        // Clearing isBuyOneYuan keeps the panel hidden by the test in Start on a later main menu.
        AttributeData.GetIns.isBuyOneYuan = 0;
    }

    //点击其他
    public void OnOtherPanelClick()
    {
        this.otherBtnPanel.SetActive(true);
    }
    void OnEnable()
    {
        // The other-buttons panel closes each time this component is enabled, and the one-buy
        // response handler is attached only while the component is enabled.
        this.otherBtnPanel.SetActive(false);
        GameLogic.Delegate.OnOneBuyResponse += OnOneBuyResponse;
    }
    void OnDisable()
    {
        GameLogic.Delegate.OnOneBuyResponse -= OnOneBuyResponse;
    }
    // 设置任务状态
    public void MissionSetSpokes()
    {
        // Starts the shared refresh countdown from g_refresh_time with one-second steps;
        // MissionRefreshTimes copies the remaining seconds back into g_refresh_time.
        GameTimer.GetIns.TimerStart("missionRefresh",AttributeData.GetIns.g_refresh_time,1.0f, null);
        StartCoroutine(MissionRefreshTimes());

        //遍历状态
        foreach (DragonMissionInfoData m_missionData in AttributeData.GetIns.DragonMissionInfoList.Values)
        {
            // One unlocked mission with no running time is enough to set the award spokes state.
            if (m_missionData.m_TaskStateus == (int)DragonMissionStatus.OnUnlocked && m_missionData.m_times == 0)
            {
                AttributeData.GetIns.SetSpokesState(SpokesModule.DragonTaskAward, 0);
                break;
            }
        }

        // 遍历计时
        int m_num = 0;
        foreach (DragonMissionInfoData m_missionData in AttributeData.GetIns.DragonMissionInfoList.Values)
        {
            // Each mission with time left gets its own GameTimer key, "RefreshTaskItem" plus the
            // task id, and its own coroutine; m_num counts these missions.
            if (m_missionData.m_times > 0)
            {
                m_num++;
                GameTimer.GetIns.TimerStart("RefreshTaskItem" + m_missionData.m_TaskId, (int)m_missionData.m_times, 1.0f, null);
                StartCoroutine(RefreshTaskItem(m_missionData.m_TaskId));
            }
        }

        // Refresh spokes are set only when the refresh countdown is already at or below zero and
        // fewer than five missions are running.
        if (AttributeData.GetIns.g_refresh_time <= 0 && m_num < 5)
        {
            AttributeData.GetIns.SetSpokesState(SpokesModule.DragonTaskRefresh, 0);
        }
    }

    public void ActivitySetSpokes()
    {
        bool thisBol = CPermanentUI.getPerInstance.upGoToLayer(GoToLayerID.activeBattle);
        if( thisBol == true )
        {
            bool heBol = false;
            for (int i = 0; i < AttributeData.GetIns.sActivity_List.Count; i++)
            {
                if (AttributeData.GetIns.sActivity_List[i].last_count > 0 && AttributeData.GetIns.sActivity_List[i].open)
                {
                    heBol = true;
                    break;
                }
            }
            if (heBol)
            {
                AttributeData.GetIns.SetSpokesState(SpokesModule.ResourceBattle, 0);
            }
            else
            {
                AttributeData.GetIns.SetSpokesState(SpokesModule.ResourceBattle, -1);
            }
        }
    }

    IEnumerator MissionRefreshTimes()
    {
        // Reads the timer once per second. The closing step runs only when the timer reads exactly
        // zero.
        while (GameTimer.GetIns.time["missionRefresh"] > 0)
        {
            var totalsecond = (int)GameTimer.GetIns.time["missionRefresh"];
            AttributeData.GetIns.g_refresh_time = totalsecond;
            yield return new WaitForSeconds(1f);
        }
        if (GameTimer.GetIns.time["missionRefresh"] == 0)
        {
            AttributeData.GetIns.g_refresh_time = 0;
            AttributeData.GetIns.SetSpokesState(SpokesModule.DragonTaskRefresh, 0);
        }
    }

    IEnumerator RefreshTaskItem(string missionId)
    {
        // int.Parse throws for a non-numeric task id. The string id stays the timer key, and the
        // parsed id indexes DragonMissionInfoList.
        int m_ID = int.Parse(missionId);
        while (GameTimer.GetIns.time["RefreshTaskItem" + missionId] > 0)
        {
            var totalsecond = (int)GameTimer.GetIns.time["RefreshTaskItem" + missionId];
            
            // Remaining seconds are written back each second so other code sees the live
            // countdown. A mission removed mid-count is skipped.
            if (AttributeData.GetIns.DragonMissionInfoList.ContainsKey(m_ID))
            {
                AttributeData.GetIns.DragonMissionInfoList[m_ID].m_times = totalsecond;
            }

            yield return new WaitForSeconds(1f);
        }
        if (GameTimer.GetIns.time["RefreshTaskItem" + missionId] == 0)
        {
            // On expiry, every dragon assigned to the mission has its adventure flag cleared, a
            // mission that is not finished returns to unlocked, and its time is zeroed.
            if (AttributeData.GetIns.DragonMissionInfoList.ContainsKey(m_ID))
            {
                //过期没领取奖励就返回已解锁;
                DragonMissionInfoData m_selectTaskData = AttributeData.GetIns.DragonMissionInfoList[m_ID];
                //帐户龙事件状态
                for (int i = 0; i < m_selectTaskData.m_dragonId.Count; i++)
                {
                    // Looks up myDragons by each assigned dragon id.
                    if (AttributeData.GetIns.myDragons.ContainsKey(m_selectTaskData.m_dragonId[i].ToString()))
                    {
                        AttributeData.GetIns.myDragons[m_selectTaskData.m_dragonId[i].ToString()].adventure_status = false;
                    }
                }
                if (m_selectTaskData.m_TaskStateus != (int)DragonMissionStatus.OnFinished)
                {
                    AttributeData.GetIns.DragonMissionInfoList[m_ID].m_TaskStateus = (int)DragonMissionStatus.OnUnlocked;
                }
                //龙事件剩余时间
                AttributeData.GetIns.DragonMissionInfoList[m_ID].m_times = 0;


            }

            // Runs even when the mission is no longer in the list.
            AttributeData.GetIns.SetSpokesState(SpokesModule.DragonTaskAward, 0);
        }
    }

}
