using System.Collections.Generic;
using proto_file.game.dragon;
using UnityEngine;
using Object = UnityEngine.Object;

/// <summary>
/// The persistent UI manager. It lives across scenes, keeps the stack of open layers under the UI
/// root, opens warnings and text popups, loads views and art by name, and holds the state that
/// screens hand on to each other.
/// </summary>
public partial class CPermanentUI : MonoBehaviour
{
    private static CPermanentUI instance;

    /// <summary>
    /// The single instance. After DeletThis the login screen asks for it again, so a fresh one is
    /// made when none is alive.
    /// </summary>
    public static CPermanentUI getPerInstance
    {
        get
        {
            if (instance == null)
            {
                GameObject obj = new GameObject("CPermanentUI");
                instance = obj.AddComponent<CPermanentUI>();
            }
            return instance;
        }
    }

    /// <summary>
    /// Layers upGoToLayer can bring back to the top, by their view name.
    /// </summary>
    public enum useLayType
    {
        DragonMain,
    }

    // Parent of every layer; the object itself when no UI root was set.
    public GameObject Ngui_uiLayer;

    // Open layers, bottom first.
    private List<GameObject> layer_List = new List<GameObject>();
    // Timed text popups from newWarningTimeLayer and newWarningUpLayer.
    private List<GameObject> txt_List = new List<GameObject>();
    private List<GameObject> timeTxt_List = new List<GameObject>();
    // Prompts (red dots) that are waiting to be seen.
    private List<Prompt_ID> prompt_List = new List<Prompt_ID>();

    public useSceneName SceneName;
    public CMainWorld mainWorld;

    public GameLogic.GameLogicDelegateNoPam WarningBackDelegate;
    public GameLogic.GameLogicDelegateNoPam SpecialLayerBackDelegate;
    public GameLogic.GameLogicDelegateNoPam OnShareImgShoreOverHandler;
    public System.Func<string, bool> onBackMenuEvent;

    public bool bOneGameStart;
    public bool bActRunTime;
    public bool bMapAtkRun;
    public bool bGoodOn;
    public bool bRunNext;
    public bool bMapGoNext;
    public bool bMainRew;
    public bool bRankingOn;
    public bool bDontGoBack;

    public int iGameChapterID;
    public int iMain3DModID;
    public int iDragonTempID;
    public int iRoleTyhTempCount;
    public int iPhyTypeID;
    public int iUI_SocketID;
    public int iUIPanelChildNum;
    public int iUIPanelChildCount;
    public int iUILayerNumCount;
    public int iMapToEnDoCwID;
    public int iPhbAtkTemp;
    public int iPhbRunNumTemp;
    public int iRewardCount;
    public int iReawrdNumTemp;
    public int iSeng_GameID;
    public int iActivitiesTypeID;
    public long lFriendsUUID_Temp;
    public int uNum;
    public string platforminstall;

    public CFormation_ButtonIte m_SelectDragonModelId;
    public CFriends_detailedData fr_DataTemp;
    public RankingInfo ranking_Use;
    public GameLevel UIGameLevelTemp;
    public TaskType task_show_achieve;
    public Texture shareTexture;

    public List<List<CReward_Data>> rData_List = new List<List<CReward_Data>>();
    public List<CFriends_HttpData> rankingWorld_List = new List<CFriends_HttpData>();
    public List<RankingInfo> rankingAllData_List = new List<RankingInfo>();
    public Dictionary<string, Animator> main3DMod_List = new Dictionary<string, Animator>();

    void Awake()
    {
        instance = this;
        if (Ngui_uiLayer == null)
            Ngui_uiLayer = gameObject;
        DontDestroyOnLoad(gameObject);
    }

    void OnDestroy()
    {
        if (instance == this)
            instance = null;
    }

    #region 界面层
    /// <summary>
    /// Opens the view as a new top layer. With bUseKey an open layer of that name is rebuilt: it
    /// and the layers above it close first. sBack1 and sBack2 go to the layer's CPaneLayer, and
    /// sBack1 names a method of the layer's scripts that is called with sBack2 (if it has one).
    /// </summary>
    public GameObject newDynamicLayer(string sName, bool bUseKey = false, string sBack1 = null, string sBack2 = null)
    {
        if (bUseKey && getObj_NameLayer(sName) != null)
            deletLayerFrom(layer_List.IndexOf(getObj_NameLayer(sName)));
        GameObject obj = getRes_Obj(sName, Ngui_uiLayer.transform);
        obj.name = sName;
        CPaneLayer pl = obj.GetComponent<CPaneLayer>();
        if (pl != null)
        {
            pl.sThisObj_Name = sName;
            pl.iLayer_Num = layer_List.Count;
            pl.sBack_Name1 = sBack1;
            pl.sBack_Name2 = sBack2;
        }
        layer_List.Add(obj);
        if (!string.IsNullOrEmpty(sBack1))
            obj.SendMessage(sBack1, sBack2, SendMessageOptions.DontRequireReceiver);
        return obj;
    }

    /// <summary>
    /// Closes the top layer and shows the one under it; one whose CPaneLayer keeps its name is built
    /// again with its back method, as it opened. onBackMenuEvent hears the name of the layer that is now on top.
    /// </summary>
    public void backDeletLayer()
    {
        if (layer_List.Count == 0)
            return;
        GameObject obj = layer_List[layer_List.Count - 1];
        layer_List.RemoveAt(layer_List.Count - 1);
        Destroy(obj);
        GameObject top = getObj_Layer();
        CPaneLayer pl = top != null ? top.GetComponent<CPaneLayer>() : null;
        if (pl != null && !string.IsNullOrEmpty(pl.sThisObj_Name))
        {
            deletBack_Path(top);
            top = newDynamicLayer(pl.sThisObj_Name, false, pl.sBack_Name1, pl.sBack_Name2);
        }
        if (top != null)
        {
            top.SetActive(true);
            if (onBackMenuEvent != null)
                onBackMenuEvent(top.name);
        }
    }

    private void deletLayerAll()
    {
        deletLayerFrom(0);
    }

    // Closes the layer at index and every layer above it.
    private void deletLayerFrom(int index)
    {
        for (int i = layer_List.Count - 1; i >= index; i--)
        {
            if (layer_List[i] != null)
                Destroy(layer_List[i]);
            layer_List.RemoveAt(i);
        }
    }

    public GameObject getObj_Layer()
    {
        if (layer_List.Count == 0)
            return null;
        return layer_List[layer_List.Count - 1];
    }

    public GameObject getObj_NameLayer(string sName)
    {
        for (int i = layer_List.Count - 1; i >= 0; i--)
        {
            if (layer_List[i] != null && layer_List[i].name == sName)
                return layer_List[i];
        }
        return null;
    }

    public bool InMainMenuPanel
    {
        get
        {
            GameObject top = getObj_Layer();
            return top != null && top.name == "MainMenuPanelUI";
        }
    }

    /// <summary>
    /// Brings an open layer back to the top, closing the layers above it. False when it is not
    /// open.
    /// </summary>
    public bool upGoToLayer(useLayType type)
    {
        GameObject obj = getObj_NameLayer(type.ToString());
        if (obj == null)
            return false;
        while (getObj_Layer() != obj)
            backDeletLayer();
        obj.SetActive(true);
        return true;
    }

    public bool upGoToLayer(GoToLayerID id)
    {
        return upGoToLayer((int)id);
    }

    /// <summary>
    /// True when the role has reached the level that opens the module. Only the endless mode and
    /// the activity battle have an opening level in the base config; the others are always open.
    /// </summary>
    public bool upGoToLayer(int id)
    {
        string sKey = null;
        switch (id)
        {
            case (int)GoToLayerID.wuJin:
                sKey = "open_condition_endless_level";
                break;
            case (int)GoToLayerID.activeBattle:
                sKey = "open_condition_combatactive_level";
                break;
        }
        if (sKey == null)
            return true;
        return AttributeData.GetIns.useRoleData.iLevel >= int.Parse(GameData.baseConfig[sKey]);
    }

    /// <summary>
    /// Opens a layer from a "kind|stage" link: stage kinds (below 4, and 7) open the stage, kind 5 the
    /// dragon nest ("5|id" at that dragon), kind 6 the tasks, kind 8 the wish panel, kind 9 the mail, kind 10
    /// the activities (as the main menu's entry opens them), kind 11 stamina buying and kind 13 the VIP (recharge) panel.
    /// </summary>
    public void upLayerUp(string sLink)
    {
        string[] s = sLink.Split('|');
        int iKind = int.Parse(s[0]);
        if ((iKind < 4 || iKind == 7) && s.Length > 1)
        {
            AttributeData.GetIns.sLevel_UseKey = s[1];
            newDynamicLayer("Panel_Reward", false, "BackUp", null);
        }
        else if (iKind == 5 && s.Length > 1)   // the dragon nest (GoToLayerID.dragonNest), at the named dragon
            GameLogic.OpenDesignatedDragon(s[1]);
        else if (iKind == 5)
            GameLogic.OpenDragon(GameLogic.EDragonOpenType.DragonCommon);
        else if (iKind == 6)
            newDynamicLayer("Panel_TaskNew");
        else if (iKind == 8)
            newDynamicLayer("UI_Wish_Panel");
        else if (iKind == 9)
            newDynamicLayer("MailPanel");
        else if (iKind == 10 && AttributeData.GetIns.activesViewInfoDic.ContainsKey(21))
        {
            ActivesTopInfo top = AttributeData.GetIns.activesViewInfoDic[21];
            newDynamicLayer(top.templet).GetComponent<UI_Activity_TempletBase>().UpdateUI(top.id);
        }
        else if (iKind == 11)
            GameLogic.OpenBuyPhysical();
        else if (iKind == 13)
            GameLogic.OpenVipPanel();
        else
            Debuger.LogWarning("upLayerUp: no layer for " + sLink);
    }

    /// <summary>
    /// Hides every layer but the top one (0), or closes the layers under the top one but the first
    /// iType (above 0: the main menu stays under a battle's result (2) and the map it goes back to (1)).
    /// </summary>
    public void upPanelAllBack(int iType)
    {
        for (int i = iType; i < layer_List.Count - 1; i++)
        {
            if (iType == 0)
                layer_List[i].SetActive(false);
            else
                Destroy(layer_List[i]);
        }
        if (iType != 0 && layer_List.Count > iType + 1)
            layer_List.RemoveRange(iType, layer_List.Count - 1 - iType);
    }

    public void upHiddenAllUI()
    {
        for (int i = 0; i < layer_List.Count; i++)
            layer_List[i].SetActive(false);
    }

    public void upHiddenEquUI(GameObject obj)
    {
        if (getObj_Layer() == obj)
            backDeletLayer();
    }

    public void ShowLastPanelLayerContain()
    {
        GameObject top = getObj_Layer();
        if (top == null)
            return;
        CPaneLayer pl = top.GetComponent<CPaneLayer>();
        if (pl != null)
            pl.ShowPanelContain();
    }

    /// <summary>
    /// Hides (0) or shows again (1) the named layer while a screen covers it.
    /// </summary>
    public void upUsGameObjDes(int iType, string sName)
    {
        GameObject obj = getObj_NameLayer(sName);
        if (obj != null)
            obj.SetActive(iType != 0);
    }

    public void deletePrefabMainInit()
    {
        deletLayerAll();
    }

    public void deletBack_Path(GameObject obj)
    {
        layer_List.Remove(obj);
        Destroy(obj);
    }

    /// <summary>
    /// Ends the session (logout, SDK logout, forced quit): the persistent UI goes with all its
    /// layers and the login scene opens, which asks for a fresh one.
    /// </summary>
    public void DeletThis()
    {
        deletLayerAll();
        AttributeData.GetIns.bOneGameStart = false; // logged out: the next login is a first login, with its initial loading
        CTool.bSocketOneDragon = false;             // and the next role asks for its dragons (11201)
        Destroy(this);
        Application.LoadLevel("Login");
    }

    /// <summary>
    /// Back to login: removes every layer and popup, keeping the manager itself, and loads the
    /// login scene.
    /// </summary>
    public void DeletChildThis()
    {
        deletLayerAll();
        foreach (Transform child in Ngui_uiLayer.transform)
            Destroy(child.gameObject);
        txt_List.Clear();
        timeTxt_List.Clear();
        Application.LoadLevel("Login");
    }

    public void upLocal(string sName)
    {
        newDynamicLayer(sName);
    }
    #endregion

    #region 提示框
    public void newWarningLayer(string sTxtName, WarningLayerID wID, EventDelegate.Callback funcEnter = null, EventDelegate.Callback funcCanel = null, List<List<CReward_Data>> sNextPanelName = null)
    {
        GameObject obj = getRes_Obj("Panel_Warning", Ngui_uiLayer.transform);
        obj.GetComponent<CWarning>().newWarningLayer(sTxtName, wID, sNextPanelName, funcEnter, funcCanel);
    }

    /// <summary>
    /// Opens a view by name above the layers, outside the layer stack.
    /// </summary>
    public void newWaringLayerObj(string sName)
    {
        GameObject obj = getRes_Obj(sName, Ngui_uiLayer.transform);
        obj.name = sName;
    }

    public void newWarningTimeLayer(string sName)
    {
        GameObject obj = getRes_Obj("Panel_WarningTime", Ngui_uiLayer.transform);
        obj.GetComponent<CWarning_TimeTxt>().sName = sName;
        txt_List.Add(obj);
    }

    public void newWarningUpLayer(string sName)
    {
        GameObject obj = getRes_Obj("Panel_WarningUp", Ngui_uiLayer.transform);
        obj.GetComponent<CWarning_TimeUp>().sName = sName;
        timeTxt_List.Add(obj);
    }

    public void upDeletTxtList(GameObject obj)
    {
        txt_List.Remove(obj);
        obj.GetComponent<CWarning_TimeTxt>().DestroyObj();
    }

    public void upDeletTimeTxtList(GameObject obj)
    {
        timeTxt_List.Remove(obj);
        Destroy(obj);
    }
    #endregion

    #region 资源
    /// <summary>
    /// Instantiates the named view under the parent, keeping the view's local placement.
    /// </summary>
    public GameObject getRes_Obj(string sName, Transform parent)
    {
        GameObject res = getObjData(sName) as GameObject;
        GameObject obj = Instantiate(res);
        obj.name = res.name;
        obj.transform.parent = parent;
        obj.transform.localPosition = res.transform.localPosition;
        obj.transform.localScale = res.transform.localScale;
        return obj;
    }

    public Object getObjData(string sName)
    {
        return Resources.Load(sName);
    }

    /// <summary>
    /// Hands the named asset to the callback on the next frame.
    /// </summary>
    public void getRes_ObjAsync(string sName, AssetsGetter.CallBack_LoadAssetAsync callback)
    {
        StartCoroutine(LoadAsync(sName, callback));
    }

    private System.Collections.IEnumerator LoadAsync(string sName, AssetsGetter.CallBack_LoadAssetAsync callback)
    {
        yield return null;
        callback(getObjData(sName));
    }

    /// <summary>
    /// The atlas view an icon names: the part before '/' in "atlas/sprite", else the whole name.
    /// </summary>
    public UIAtlas getAtlas(string sIcon)
    {
        int i = sIcon.IndexOf('/');
        return Resources.Load<UIAtlas>(i < 0 ? sIcon : sIcon.Substring(0, i));
    }

    public string getSprName(string sIcon)
    {
        return sIcon.Substring(sIcon.IndexOf('/') + 1);
    }

    public void upSound(string sName)
    {
        AudioClip clip = Resources.Load<AudioClip>(sName);
        if (clip == null)
            return;
        GameObject obj = new GameObject(sName);
        AudioSource source = obj.AddComponent<AudioSource>();
        obj.AddComponent<CSound>();
        source.clip = clip;
        source.Play();
    }

    public int getWidth()
    {
        return Mathf.Max(0, (Screen.width - Screen.height * 1136 / 640) / 2);
    }

    public string sGetPathIcon()
    {
        return Application.persistentDataPath + "/";
    }

    public Texture2D getGameUI_Texture2D(Rect rect)
    {
        Texture2D texture = new Texture2D((int)rect.width, (int)rect.height, TextureFormat.RGB24, false);
        texture.ReadPixels(rect, 0, 0);
        texture.Apply();
        return texture;
    }
    #endregion

    #region 场景
    /// <summary>
    /// Goes to a scene through the LoadToMain loading scene, which then loads SceneName; the
    /// battle loading scene is loaded directly, and an earlier result's screen panel (next level
    /// from a result) goes, as the battle brings its own.
    /// </summary>
    public void goTo_Level(useSceneName sName)
    {
        SceneName = sName;
        deletLayerAll();
        if (sName == useSceneName.LoadingScene_Battle)
        {
            GameObject mapToUI = GameObject.FindGameObjectWithTag(CTool.MapToUIPanel);
            if (mapToUI)
                Destroy(mapToUI);
            Application.LoadLevel(sName.ToString());
        }
        else
        {
            AttributeData.GetIns.iSceneLoadEndID = sName == useSceneName.CreateRoleScene ? 1 : 2;
            Application.LoadLevel(useSceneName.LoadToMain.ToString());
        }
    }

    /// <summary>
    /// The login screen opens: nothing of an earlier session stays.
    /// </summary>
    public void FirstLogin()
    {
        deletLayerAll();
        CTool.bSenOf = false; // the next login loads the main scene again
        AttributeData.GetIns.iGameOverID = EBattleLevelOverStage.Null; // no battle of the earlier session is settled
        upNewData();
    }

    /// <summary>
    /// Logs out: the persistent UI goes and the login scene opens.
    /// </summary>
    public void upStopGame()
    {
        GameLogic.GameLogoutAndSDKLogout();
        Application.LoadLevel("Login");
    }
    #endregion
}
