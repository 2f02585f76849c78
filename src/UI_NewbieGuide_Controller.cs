/*
 * Runs the menu tutorial as a list of steps loaded from AttributeData.newbieGuideDataDic. Its keys
 * pack a player level, a module and an order as level * 10000 + module * 100 + order, with a sign
 * that CheckGuide matches against its type. CheckGuide picks one key and asks CheckModuleCanGuide
 * whether its module applies; ReadyToGuide then loads that key's steps and DoGuideNext walks them.
 * Each step either shows dialog text through UI_NewbieGuide_Message or points at a scene object
 * through UI_NewbieGuide_Hander. Both call back into DoGuideNext through the static getins when
 * their step completes.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class UI_NewbieGuide_Controller : MonoBehaviour 
{
    [SerializeField]
    private UI_NewbieGuide_Message msgScript;
    [SerializeField]
    private UI_NewbieGuide_Hander handScript;

    private GameObject _objthis;
    public GameObject Objthis
    {
        get
		{
			if(!_objthis)
				_objthis = gameObject;
            return _objthis;
		}
    }

    public static UI_NewbieGuide_Controller getins;

    private List<NewbieGuideDataClass> guideList = new List<NewbieGuideDataClass>();

    /// <summary>
    /// Index of the shown step in guideList: -1 before the first step, and equal to guideList.Count
    /// once every step is done.
    /// </summary>
    private int currentIndex = -1;
    /// <summary>
    /// Dictionary key of the running guide, or -1; DoGuideNext reports completion to the server
    /// only when it is set.
    /// </summary>
    private int guideStage = -1;
    private bool isCompulsory = false;
    /// <summary>
    /// Module of the running guide; DoGuideNext ignores requests naming other modules, and the
    /// module returns to None when the list ends.
    /// </summary>
    public ENewbieModule guideModule = ENewbieModule.None;

    void Awake()
    {
        getins = this;
        // The guide root stays hidden until ReadyToGuide has steps to show.
        Objthis.SetActive(false);
    }

    void OnDestroy()
    {
        getins = null;
    }

    private void GetGuideData(int guideNum)
    {
        // Extracts the module from the key: 10305 gives 3, and -10305 also gives 3 through Abs.
        guideModule = (ENewbieModule)(Mathf.Abs(guideNum % 10000 / 100));
        // Modules already in newbieGuideList are finished and are not guided again.
        if (AttributeData.GetIns.newbieGuideList.Contains(guideModule))
            return;
        ReadyToGuide(AttributeData.GetIns.newbieGuideDataDic[guideNum]);
    }

    private void ReadyToGuide(List<NewbieGuideDataClass> data)
    {
        // An empty step list leaves the current guide untouched.
        if (data.Count <= 0)
            return;

        guideList.Clear();
        // Resetting to -1 makes the DoGuideNext call below land on step 0.
        currentIndex = -1;
        guideList.AddRange(data);
        Objthis.SetActive(true);
        DoGuideNext();
    }
    
    //首次引导
    public void GetGuideData(ENewbieModule module)
    {
        // Picks the first dictionary entry whose key holds this module, in the dictionary's
        // iteration order.
        if (!NewbieGuideState.getins.showNewbie || AttributeData.GetIns.newbieGuideList.Contains(module)) return;
        guideModule = module;
        foreach (var data in AttributeData.GetIns.newbieGuideDataDic)
        {
            int key = Mathf.Abs(data.Key % 10000 / 100);
            if (key == (int)module)
            {
                guideStage = data.Key;
                ReadyToGuide(data.Value);
                break;
            }
        }
    }


    /// <summary>
    /// 引导进行下一步
    /// </summary>
    public void DoGuideNext()
    {
        List<ENewbieModule> m = new List<ENewbieModule>();
        m.Add(guideModule);
        DoGuideNext(m);
    }

    public void DoGuideNext(List<ENewbieModule> module)
    {
        if (Objthis.activeSelf)
        {
            if (module.Count > 0)
            {
                // An empty list, or one without the running module, is ignored, so a trigger meant
                // for another module cannot advance this guide.
                if (!module.Contains(guideModule))
                    return;
            }
            else
                return;

            if (currentIndex > -1)
            {

                NewbieGuideDataClass check = guideList[currentIndex];
                // Leaving a step flagged Part_finish reports the guide's module as done through
                // SetNewbieSchedule before the next step shows.
                if (check.Part_finish && guideStage != -1)
                {
                    int tar = (guideStage % 10000 / 100);
                    GameLogic.SetNewbieSchedule(Mathf.Abs(tar));
                }
            }

            ++currentIndex;
            UpdateGuideUI();
        }
    }

    public void DoGuideBack()
    {
        if (Objthis.activeSelf)
        {
            // Searches backwards for the latest dialog step, one whose Role_name is neither 0 nor
            // 1, stopping above index 0. If none is found, currentIndex stays as it was and the
            // same step is redrawn.
            for (int i = currentIndex; i > 0; --i)
            {
                NewbieGuideDataClass check = guideList[i];
                if (check.Role_name != "0" && check.Role_name != "1")
                {
                    currentIndex = i;
                    break;
                }
            }
            UpdateGuideUI();
        }
    }
    private void OnPanelBack(string pan)
    {
        // The panel name is ignored.
        DoGuideBack();
    }
    private void UpdateGuideUI()
    {
        // Past the last step, both helpers and the root are hidden and the module is cleared.
        if (currentIndex >= guideList.Count)
        {
            msgScript.Objthis.SetActive(false);
            handScript.Objthis.SetActive(false);
            Objthis.SetActive(false);
            guideModule = ENewbieModule.None;
            return;
        }

        NewbieGuideDataClass guider = guideList[currentIndex];
        // Role_name 0 or 1 marks a hand step: Role_name is parsed as the hand type, 0 for click
        // and 1 for drag, and Button_name is the scene object's name. Any other value is the
        // speaker's name for a dialog step.
        if (guider.Role_name != "0" && guider.Role_name != "1")
        {
            handScript.Objthis.SetActive(false);
            msgScript.UpdateUI(guider.Role_name, guider.Content);
        }
        else
        {
            msgScript.Objthis.SetActive(false);
            handScript.UpdateUI(guider.Button_name,int.Parse(guider.Role_name));
            handScript.SetCollider(guider.Compulsory);
        }
        if (!Objthis.activeSelf)
        {
            Objthis.SetActive(true);
        }
    }

    /// <summary>
    /// 检测引导启动
    /// </summary>
    /// <param name="type">0为进主界面，1为检测引导继续</param>
    public void CheckGuide(int type)
    {
        if (!NewbieGuideState.getins.showNewbie) return;
        if (AttributeData.GetIns.newbieGuideDataDic.Count <= 0)
            return;

        guideStage = -1;
        guideModule = ENewbieModule.None;
        int okey = -1;
        int check = 9999;
        int mustCheck = 9999;
        foreach (var item in AttributeData.GetIns.newbieGuideDataDic)
        {
            // Keeps only keys with the same sign as type, such as positive keys for type 1.
            if (item.Key * type <= 0)
                continue;
            int key = Mathf.Abs(item.Key);
            // Splits the absolute key: 120204 gives level 12, module 2 and order 4.
            int level= key / 10000;
            if (level == 0)//所属系统模块为0,不应显示
                continue;
            int mustdo = key % 100;
            int module = key % 10000 / 100;

            // A level 1 entry outranks all higher levels: the first one replaces whatever was
            // picked, and later ones replace it only with a lower order.
            if (level == 1)
            {
                if (okey != 1 || mustdo < mustCheck)
                {
                    check = item.Key;
                    mustCheck = mustdo;
                }
                okey = level;
            }
            else
            {
                // Higher levels count only while no level 1 entry is picked, the player's level
                // reaches them, and they are not below the level already picked. A higher level
                // replaces the pick; an equal level needs a lower order. With player level 20,
                // keys 50102 and 150301 are both eligible, and 150301 ends picked whatever the
                // iteration order.
                if (okey != 1 && AttributeData.GetIns.useRoleData.iLevel >= level && level >= okey)
                {
                    if (level == okey)
                    {
                        if (mustdo < mustCheck)
                        {
                            check = item.Key;
                            mustCheck = mustdo;
                        }
                    }
                    else
                    {
                        check = item.Key;
                        mustCheck = mustdo;
                    }
                    okey = level;
                }
                continue;
            }
        }
        if (okey > -1)
        {
            int module = (check % 10000 / 100);
            // 0 starts the guide. A positive result marks the module done on the server and runs
            // CheckGuide(1) again once the server answers. A negative result does nothing further.
            int canGuide = CheckModuleCanGuide((ENewbieModule)module);
            if (canGuide == 0)
            {
                guideStage = check;
                GetGuideData(check);
            }
            else if (canGuide > 0)
            {
                GameLogic.SetNewbieSchedule(module);
                // The handler unsubscribes itself in OnNewbieDoneOverBefore, so each subscription
                // here triggers one recheck.
                GameLogic.Delegate.OnSetNewbieResponse += OnNewbieDoneOverBefore;
            }
        }
    }

    private void OnNewbieDoneOverBefore()
    {
        GameLogic.Delegate.OnSetNewbieResponse -= OnNewbieDoneOverBefore;
        CheckGuide(1);
    }

    /// <summary>
    /// 某模块是否可以引导
    /// </summary>
    /// <returns>0表示可以引导,-1表示不需要引导,1表示该引导已经做过</returns>
    private int CheckModuleCanGuide(ENewbieModule moduleId)
    {
        // DragonAdv and DragonAdvOver always return -1, and modules with no case return 0.
        switch (moduleId)
        {
            case ENewbieModule.DragonUnlock:
                return 0;
            case ENewbieModule.BattleInLevel_01:
                return AttributeData.GetIns.NewBieGuiDeEnableLevel(101001);
            case ENewbieModule.BattleInLevel_02:
                return AttributeData.GetIns.NewBieGuiDeEnableLevel(101002);
            case ENewbieModule.BattleInLevel_03:
                return AttributeData.GetIns.NewBieGuiDeEnableLevel(101003);
            case ENewbieModule.BattleInLevel_04:
                return AttributeData.GetIns.NewBieGuiDeEnableLevel(101004);
            case ENewbieModule.BattleInLevel_2_1:
                return AttributeData.GetIns.NewBieGuiDeEnableLevel(102001);
            case ENewbieModule.BattleInAdv:
                return AttributeData.GetIns.NewBieGuiDeEnableLevel(15);
            case ENewbieModule.DragonMission:
                return AttributeData.GetIns.IsStartMissionEnable();
            case ENewbieModule.DragonStarUp:
                return GameLogic.IsDragonCanUpStar();
            case ENewbieModule.Pet:
                return AttributeData.JugePetNewbieGuide();
            case ENewbieModule.DragonAdv:
                return -1;
            case ENewbieModule.DragonAdvOver:
                return -1;
            case ENewbieModule.Achievement:
                // Sets which task tab opens, as a side effect, before allowing the guide.
                CPermanentUI.getPerInstance.task_show_achieve = TaskType.Sidy;
                return 0;
            case ENewbieModule.DragonFeel:
                return GameLogic.IsDragonCanFondle();
			case ENewbieModule.Equipment:
				return GameLogic.Client.CheckEquipmentNewbieGuide ();
			case ENewbieModule.BattleChallenge:
				return AttributeData.GetIns.IsHasChallenge();
            default:
                return 0;
        }
    }
}
