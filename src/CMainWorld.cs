using UnityEngine;
using System;

/// <summary>
/// Main-city HUD. Registers on Awake with CPermanentUI as its mainWorld, builds the city scene, and
/// keeps the portrait, experience bar, stamina, currencies and VIP badges in step with role data
/// through delegate subscriptions that DeletThis removes.
/// </summary>
public class CMainWorld : MonoBehaviour {
    public UISprite spr_QQ;
    public UISprite m_weixinIcon;
    public UISprite m_Youke;

    private bool bAddEnd = false;

    private RaycastHit hitInfo;

    private GameObject objKeyDown = null;

    [SerializeField] private TweenAlpha bgCastle;
    [SerializeField] private BoxCollider bgcolider;
    /// <summary>
    /// True whenever the castle backdrop tween's alpha is above zero, so it already reads true
    /// while the fade-in is still running.
    /// </summary>
    [HideInInspector] public bool bCastleBGShow {
        get {
            return bgCastle.value == 0 ? false : true;
        }
    }

    void Start() {
        // The main city is up: money refreshes (RefreshMoney) now redraw its role labels.
        CTool.bGameMain = true;

        //角色形象替换
        GameLogic.Delegate.RefreshMoney += upRoleData;
        GameLogic.Delegate.Equip_Operate_Response += upRoleAllAtk;
        GameLogic.Delegate.Dragon_UpEffect_Prepared += upRoleAllAtk;
        GameLogic.Delegate.Dragon_UI_Prepared += upRoleAllAtk;
        GameLogic.Delegate.OnSetPetSkillResponse += upRoleAllAtk;
        GameLogic.Delegate.OnSetPetStrengthResponse += upRoleAllAtk;
        GameLogic.Delegate.OnPetLevelUpEffectShow += upRoleAllAtk;

        AttributeData.GetIns.OnRoleBaseValueChange += upRoleAllAtk;
        AttributeData.GetIns.OnRoleBaseValueChange += newRoleAllData;
        // Run once by hand because the event subscription only covers later changes, not the state
        // already loaded.
        newRoleAllData();

        // The static flag keeps the SDK floating button from being shown again each time this
        // screen is rebuilt.
        if (!CTool.HadShowFloatView)
        {
            SDKInstance.Instance.CallFunction_ShowFloatBtnView();
            CTool.HadShowFloatView = true;
        }

        obj_WarKey.SetActive(false);
        BGMPlayer.instance.PlayUIMusic();
    }

    void upAddBox() {
    }

    void Awake() {
        CPermanentUI.getPerInstance.mainWorld = this;

        CreateCityMod();

        // Returns screen dimming to the device's own setting when the city screen opens.
        Screen.sleepTimeout = SleepTimeout.SystemSetting;
    }

    void Update() {


        // backKey  input:(Escape)
        if (Input.GetKeyDown(KeyCode.Escape)) {
            // The Escape key handles only one level per press: an open warning first, then a
            // special layer, then the quit prompt on the main menu, and otherwise the top layer is
            // closed.
            if (CPermanentUI.getPerInstance.WarningBackDelegate != null) {
                CPermanentUI.getPerInstance.WarningBackDelegate();
                return;
            }

            if (CPermanentUI.getPerInstance.SpecialLayerBackDelegate != null) {
                CPermanentUI.getPerInstance.SpecialLayerBackDelegate();
                return;
            }

            if (CPermanentUI.getPerInstance.InMainMenuPanel) {
                // Closes any web view first so that it does not cover the quit prompt.
                WebViewTest.Singleton.forceCloseWebview();
                MessageManager.instance.MessageBox(TextClientInfo.GetIns.GetText("300044"),
                    TextClientInfo.GetIns.GetText("110088"),
                    TextClientInfo.GetIns.GetText("300018"),
                    TextClientInfo.GetIns.GetText("110004"),
                    Application.Quit, null);
            }
            else {
                CPermanentUI.getPerInstance.backDeletLayer();
            }

        }
    }

    void newRoleAllData() {
        RoleData roleData = AttributeData.GetIns.useRoleData;

        // Needs a loaded "<head_id>_01_show" asset that has a UITexture; a platform mugshot takes
        // its place when one is present.
        GameObject asset = CPermanentUI.getPerInstance.getObjData( roleData.head_id + "_01_show") as GameObject;
        UITexture uitex = asset.GetComponent<UITexture>();
        if (AttributeData.GetIns.mugshotPic == null){
            texture_RoleTopIcon.mainTexture = uitex.mainTexture;
            Debuger.Log("Platform Mugshot Didn't Found.");
        }else{
            texture_RoleTopIcon.mainTexture = AttributeData.GetIns.mugshotPic;
        }

        UIButton roletop_button = texture_RoleTopIcon.GetComponent<UIButton>();
        roletop_button.normalSprite = roleData.head_id;

        int iLevelExp = roleData.iRole_Exp;
        int iLevelUp = 0;
        // Looks for the first threshold at or above the current experience, starting from the
        // entry for the current level. If none is found, iLevelUp stays 0 and the bar is measured
        // against exp_List[0].
        for (int i = roleData.iLevel - 1; i < roleData.exp_List.Count; i++) {
            if (roleData.iRole_Exp <= roleData.exp_List[i]) {
                iLevelUp = i;
                break;
            }
        }
        int iLvExpBack = 0;
        // The bar is filled relative to the previous threshold. With thresholds 100 and 250 and
        // 180 exp, it shows (180-100)/(250-100) = 0.53.
        int iLvExpUp = roleData.exp_List[iLevelUp];
        if (iLevelUp > 0) {
            iLvExpBack = roleData.exp_List[iLevelUp - 1];
            iLevelExp = iLevelExp - iLvExpBack;
            iLvExpUp = iLvExpUp - iLvExpBack;
        }

        // Guards against division by zero when two thresholds are equal; upRoleData has no such
        // guard.
        if(iLvExpUp==0){
            iLvExpUp=1;
        }

        float i_All = (float)iLevelExp/(float)iLvExpUp;
        spr_RoleExp.fillAmount = i_All;

        laber_Name.text = AttributeData.GetIns.playerName;
        laber_AllAtk.text = AttributeData.GetIns.MaxAllAbility.ToString();

        //文本框体力值更新
        int iMaxPH = roleData.iUse_PhysicalMax + roleData.iRole_MaxPhy;
        // Stamina is drawn green when the Vitality coin count goes above the combined cap.
        if (GameData.me.Coins[CoinType.Vitality].Count > iMaxPH){
            laber_Physical.text = "[77e100]" + roleData.iUse_Physical + "[ffffff]/" + iMaxPH;
        }else{
            laber_Physical.text = "[ffffff]" + roleData.iUse_Physical + "/" + iMaxPH;
        }

        laber_Money.text = GameData.me.Coins[CoinType.Gold].Count.ToString();
        laber_RMB.text = GameData.me.Coins[CoinType.Diamond].Count.ToString();

        laber_Level.text =  AttributeData.GetIns.useRoleData.iLevel.ToString();
        if (AttributeData.GetIns.VipLevel == 0){
            //关闭数字
            laber_VIP.gameObject.SetActive(false);
        }else{
            sprTop_VIP.spriteName = AttributeData.GetIns.GetVipDic(AttributeData.GetIns.VipLevel).vip_head;

            spr_VIP.spriteName = AttributeData.GetIns.GetVipDic(AttributeData.GetIns.VipLevel).vip_icon;
            spr_VIP.MakePixelPerfect();
            spr_VIP.gameObject.SetActive(true);

            UIButton vipButton = spr_VIP.GetComponent<UIButton>();
            vipButton.normalSprite = spr_VIP.spriteName;

            //开启数字
            laber_VIP.text = AttributeData.GetIns.VipLevel.ToString();
            laber_VIP.gameObject.SetActive(true);
        }
        // The QQ badge sprite depends on qq_vip. Value 5 shows the m_Youke icon only on platform
        // "5", and other values leave the badges as they are.
        switch (AttributeData.GetIns.qq_vip)
        {
            case 0:
                spr_QQ.gameObject.SetActive(false);
                break;
            case 1:
                spr_QQ.spriteName = "QQ_Icon";
                spr_QQ.gameObject.SetActive(true);
                break;
            case 16:
                spr_QQ.spriteName = "QQCJ_Icon";
                spr_QQ.gameObject.SetActive(true);
                break;
            case 5:
                if (GameData.platform == "5")
                {
                    m_Youke.gameObject.SetActive(true);
                }
                break;
        }

        //微信
        if (GameData.platform == "1" && AttributeData.GetIns.weixin_vip != 0)
        {
            m_weixinIcon.spriteName = "weixin_Icon";
            m_weixinIcon.gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// 刷新角色信息
    /// </summary>
    public void upRoleData() {
        // Does nothing until CTool.bGameMain is set.
        if (!CTool.bGameMain) return;

        RoleData roleData = AttributeData.GetIns.useRoleData;

        int iLevelExp = roleData.iRole_Exp;
        int iLevel = 0;
        int len = 0;
        // Unlike newRoleAllData, this search starts at index 0 rather than at the current level.
        // len is counted but never read here.
        for (int i = 0; i < roleData.exp_List.Count; i++) {
            if (roleData.iRole_Exp <= roleData.exp_List[i]) {
                iLevel = i;
                break;
            }
            len++;
        }
        int iLvExpBack = 0;
        int iLvExpUp = roleData.exp_List[iLevel];
        if (iLevel > 0) {
            iLvExpBack = roleData.exp_List[iLevel - 1];
            iLevelExp = iLevelExp - iLvExpBack;
            iLvExpUp = iLvExpUp - iLvExpBack;
        }
        float i_All = (float)iLevelExp / (float)iLvExpUp;
        spr_RoleExp.fillAmount = i_All;

        //文本框体力值更新
        int iMaxPH = roleData.iUse_PhysicalMax + roleData.iRole_MaxPhy;
        if (GameData.me.Coins[CoinType.Vitality].Count > iMaxPH) {
            laber_Physical.text = "[77e100]" + roleData.iUse_Physical + "[ffffff]/" + iMaxPH;
        } else {
            laber_Physical.text = "[ffffff]" + roleData.iUse_Physical + "/" + iMaxPH;
        }

        int gold = GameData.me.Coins[CoinType.Gold].Count;
        // Integer division keeps one decimal place: 1,234,567,890 / 10,000,000 = 123, then /10f
        // gives 12.3 with the "100020" suffix.
        if (gold >= 100000000) {
            //1亿以上的钱，变成文本
            laber_Money.text = (gold / 10000000 / 10f) + TextClientInfo.GetIns.GetText("100020");//亿
        } else {
            laber_Money.text = GameData.me.Coins[CoinType.Gold].Count.ToString();
        }

        int diamond = GameData.me.Coins[CoinType.Diamond].Count;
        // Diamonds switch to the "100020" suffix at 10,000,000 and to "100021" at 1,000,000.
        // 2,500,000 shows as 2 because of integer division.
        if (diamond >= 10000000) {
            //1000万以上的钻石，变成文本
            laber_RMB.text = (diamond / 10000000 / 10f) + TextClientInfo.GetIns.GetText("100020");//亿
        } else if (diamond >= 1000000) {
            //100万以上的钻石，变成文本
            laber_RMB.text = (diamond / 1000000) + TextClientInfo.GetIns.GetText("100021");//百万
        } else {
            laber_RMB.text = GameData.me.Coins[CoinType.Diamond].Count.ToString();
        }

        laber_Level.text = AttributeData.GetIns.useRoleData.iLevel.ToString();
        if (AttributeData.GetIns.VipLevel == 0) {
            //关闭数字
            laber_VIP.gameObject.SetActive(false);
        } else {
            sprTop_VIP.spriteName = AttributeData.GetIns.GetVipDic(AttributeData.GetIns.VipLevel).vip_head;

            spr_VIP.spriteName = AttributeData.GetIns.GetVipDic(AttributeData.GetIns.VipLevel).vip_icon;
            spr_VIP.MakePixelPerfect();
            spr_VIP.gameObject.SetActive(true);

            UIButton vipButton = spr_VIP.GetComponent<UIButton>();
            vipButton.normalSprite = spr_VIP.spriteName;

            //开启数字
            laber_VIP.text = AttributeData.GetIns.VipLevel.ToString();
            laber_VIP.gameObject.SetActive(true);
        }

        switch (AttributeData.GetIns.qq_vip)
        {
            case 0:
                spr_QQ.gameObject.SetActive(false);
                break;
            case 1:
                spr_QQ.spriteName = "QQ_Icon";
                spr_QQ.gameObject.SetActive(true);
                break;
            case 16:
                spr_QQ.spriteName = "QQCJ_Icon";
                spr_QQ.gameObject.SetActive(true);
                break;
            case 5:
                if (GameData.platform == "5")
                {
                    m_Youke.gameObject.SetActive(true);
                }
                break;
        }
    }

    public void upRoleAllAtk() {
        int iAtk = AttributeData.GetIns.MaxAllAbility;
        // Copies the combined ability into the role data before passing it on to the friends view.
        AttributeData.GetIns.useRoleData.iRole_Atk = iAtk;
        laber_AllAtk.text = iAtk.ToString();

        CPermanentUI.getPerInstance.upFriendsUse(iAtk, 1);//更新战力
    }

    /// <summary>
    /// 来到VIP界面
    /// </summary>
    public void upGoVIP() {
        GameObject vipPanel = CPermanentUI.getPerInstance.newDynamicLayer("VipPanel");
        VipPanel vp = vipPanel.GetComponent<VipPanel>();
        vp.ShowPrivilege();
    }

    /// <summary>
    /// 无尽
    /// </summary>
    public void upGoWj() {
        // Returns false when the level gate is not met. The warning then reads the required level
        // from baseConfig, which must hold a parsable integer.
        bool i = CPermanentUI.getPerInstance.upGoToLayer(0);
        if (i) {
            CPermanentUI.getPerInstance.newDynamicLayer("Panel_WjNum");
        } else {
            int iLevel2 = int.Parse(GameData.baseConfig["open_condition_endless_level"]);
            CPermanentUI.getPerInstance.newWarningLayer(string.Format(TextClientInfo.GetIns.GetText("300125"), iLevel2), WarningLayerID.Determine);
        }
    }

    /// <summary>
    /// 时空地图
    /// </summary>
    public void upSLMap() {
        bool i = CPermanentUI.getPerInstance.upGoToLayer(1);
        if (i) {
            CPermanentUI.getPerInstance.upActHouDon();
        } else {
            int iLevel2 = int.Parse(GameData.baseConfig["open_condition_combatactive_level"]);
            CPermanentUI.getPerInstance.newWarningLayer(string.Format(TextClientInfo.GetIns.GetText("300126"), iLevel2), WarningLayerID.Determine);
        }
    }

    /// <summary>
    /// 角色详细信息
    /// </summary>
    public void upRess() {
        if (CTool.bMainRess) {
            CPermanentUI.getPerInstance.newDynamicLayer("Panel_Steup_Role_iOS");
        }
    }

    public void UpDiamond() {
        GameLogic.OpenVipPanel();
    }

    public GameObject obj_WarKey;
    public GameObject obj_Loading;
    public GameObject obj_LoadingBack;

    public GameObject objGoBack;
    public GameObject objGoHome;
    public void ShowButtonBack(bool bShow) {
        objGoBack.SetActive(bShow);
        objGoHome.SetActive(bShow);
    }

    /// <summary>
    /// 商城钱
    /// </summary>
    public void upShopMoney() {
        GameObject gf = CPermanentUI.getPerInstance.newDynamicLayer("BuyGoldPanel");
    }
    //商城购买钱的回调
    private void upShopMoneyKey() {
        GameLogic.Shop_Net_BuyGold();
    }

    public void AddHp() {
        GameLogic.OpenBuyPhysical();
    }

    public GameObject obj_Tl;
    void upMapAtkMoveEnd() {
        obj_Tl.SetActive(false);
        GameObject obj_Layer = CPermanentUI.getPerInstance.getObj_Layer();
        if (obj_Layer) {
            obj_Layer.SendMessage("upMoveEnd", this, SendMessageOptions.DontRequireReceiver);
        }

    }

    public void upMainBack() {
        CPermanentUI.getPerInstance.backDeletLayer();
    }

    public void upMainAllBack() {
        // Frees unused assets before the main menu layer is rebuilt.
        Resources.UnloadUnusedAssets();
        
        CPermanentUI.getPerInstance.newDynamicLayer("MainMenuPanelUI", true);
    }

    public void SetTriggerCastle(bool show) {
        if (show) {
            if (!bCastleBGShow) {
                // Clears the frame to black before the backdrop fades in. The collider is switched
                // on at the start of the fade and off only when a fade-out finishes.
                GL.Clear(true, true, Color.black);
                bgCastle.PlayForward();
                bgcolider.enabled = true;
            }
        } else {
            if (bCastleBGShow) {
                bgCastle.PlayReverse();
            }
        }
    }

    /// <summary>
    /// 背景切换动画结束的回调函数
    /// </summary>
    public void OnTriggerAnimationFinish() {
        // Called when either tween direction finishes; it disables the collider only if the
        // backdrop ended up hidden.
        CPermanentUI.getPerInstance.ShowLastPanelLayerContain();
        if (bCastleBGShow) {
        } else {
            bgcolider.enabled = false;
        }
    }

    public UITexture castleBGTexture;

    private void CreateCityMod() {
        System.DateTime DT = GameLogic.GetServerTime();

        // Builds an "MMDD" key such as "0315" for 15 March. Scene ranges are matched by string
        // order, with startTime included and endTime excluded, and the first match wins. A range
        // that wraps past year end never matches.
        string month = DT.Month.ToString("D2");
        string day = DT.Day.ToString("D2");
        string curday = month + day;//今天日期

        string _dayMod = null;
        string _nightMod = null;

        for (int i = 0; i < AttributeData.GetIns.citySceneList.Count; i++){
            CitySceneInfoDataClass tempDC = AttributeData.GetIns.citySceneList[i];

            if(curday.CompareTo(tempDC.startTime)>=0&& curday.CompareTo(tempDC.endTime)<0){
                _dayMod = tempDC.dayModie;
                _nightMod = tempDC.nightModie;

                break;
            }
        }

        // If either name is missing, both fall back to the default pair so that day and night stay
        // matched.
        if(string.IsNullOrEmpty(_dayMod) || string.IsNullOrEmpty(_nightMod)){
            _dayMod = "3DModie_day";
            _nightMod = "3DModie_night";
        }

        int nowTimeHour = GameLogic.GetServerTime().Hour;

        UnityEngine.Object _CityMod = null;

        // Hours 6 to 17 of server time count as day. Each pick falls back to the default model
        // when the seasonal asset fails to load.
        if (nowTimeHour > 5 && nowTimeHour < 18)
        {
            _CityMod = AssetsGetter.Instance.getUIAsset(_dayMod);
            if(_CityMod == null){
                _CityMod = AssetsGetter.Instance.getUIAsset("3DModie_day");                
            }
        }
        else
        {
            _CityMod = AssetsGetter.Instance.getUIAsset(_nightMod);
            if(_CityMod == null){
                _CityMod = AssetsGetter.Instance.getUIAsset("3DModie_night");
            }
        }

        if (_CityMod != null)
        {
            Instantiate(_CityMod);
        }

        // The background always comes from the day model name with a "_bg" suffix, even at night.
        UnityEngine.Object _cityBG = AssetsGetter.Instance.getUIAsset(_dayMod + "_bg");
        if (_cityBG != null)
        {
            Texture bgTex = _cityBG as Texture;
            if (bgTex)
            {
                castleBGTexture.mainTexture = bgTex;
            }
        }
    }

    void OnDestroy() {
        DeletThis();
    }

    /// <summary>
    /// Must mirror the subscriptions made in Start. Any handler left attached would keep calling
    /// into this destroyed object.
    /// </summary>
    public void DeletThis() {

        //角色形象替换
        GameLogic.Delegate.RefreshMoney -= upRoleData;
        GameLogic.Delegate.Equip_Operate_Response -= upRoleAllAtk;
        GameLogic.Delegate.Dragon_UI_Prepared -= upRoleAllAtk;
        GameLogic.Delegate.OnSetPetPosResponse -= upRoleAllAtk;

        GameLogic.Delegate.Dragon_UpEffect_Prepared -= upRoleAllAtk;
        GameLogic.Delegate.OnSetPetSkillResponse -= upRoleAllAtk;
        GameLogic.Delegate.OnSetPetStrengthResponse -= upRoleAllAtk;
        GameLogic.Delegate.OnPetLevelUpEffectShow -= upRoleAllAtk;

        AttributeData.GetIns.OnRoleBaseValueChange -= newRoleAllData;
        AttributeData.GetIns.OnRoleBaseValueChange -= upRoleAllAtk;
    }

    public UITexture texture_RoleTopIcon;

    public UISprite spr_RoleExp;

    public UILabel laber_Name;
    public UILabel laber_AllAtk;
    public UILabel laber_Physical;
    public UILabel laber_Money;
    public UILabel laber_RMB;
    public UILabel laber_VIP;
    public UILabel laber_Level;
    public UISprite spr_VIP;
    public UISprite sprTop_VIP;
}
