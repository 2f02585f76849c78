/*
 * Runs the expedition formation screen, which has two dragon slots. obj_Dragon[0] holds the
 * equipped dragon's model and obj_Dragon[1] holds the friend or second dragon. Start waits 0.3 s
 * and then builds the slot-0 dragon list, fills slot 1 from frineds_Dragon_L and reads the level's
 * required power. numAtk_list keeps each slot's power contribution, and MyAllPower adds pets and
 * equipment to it for the total label. iKeyId records which tab the grid is showing, and
 * upKeyDragonId writes into that tab's slot. upMapGo checks the power flag and then plays a chain
 * of timed Invoke calls that ends in Game_Level_Atk.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
public class ExpeditionDragon : MonoBehaviour
{

    public List<UILabel> laber_List = new List<UILabel>();
    public List<UISprite> button_Icon = new List<UISprite>();
    public GameObject objAtkJy;

    public List<GameObject> obj_Dragon = new List<GameObject>();
    int iSy = 20, iHys = 120;
    public GameObject obj_LzBob;
    /// <summary>
    /// One flag per slot, set once a model has been placed. The shown code reads and writes only
    /// index 0.
    /// </summary>
    bool[] bAddOne = new bool[2];
    public GameObject obj_ButtonTx, obj_ButtonGoNoTx, sprHBack;
    public GameObject FormationItem;
    public int iMapType;
    public UIButton buton_Go;
    public UIScrollView sView;

    public GameObject objNoKey;
    /// <summary>
    /// Power contributed by slot 0 and slot 1. MyAllPower rounds each value to an int before
    /// adding.
    /// </summary>
    float[] numAtk_list = new float[2];
    int iSDy;
    /// <summary>
    /// Set by upTxtColor when the total power falls below the lower band. upMapGo then shows a
    /// warning panel instead of starting the battle.
    /// </summary>
    bool bAtkType;

    int iKeyId;
    /// <summary>
    /// iPrMax is the level's required power. iOfMax is the margin below it that still counts as
    /// close enough.
    /// </summary>
    int iPrMax, iOfMax;
    public UIGrid grid;
    public static ExpeditionDragon Instanse;

    public bool m_IsDragonEnableAtk;
    public ExpeditionDragonItem m_FirstDragonPreItem;
    public ExpeditionDragonItem m_SecondDragonPreItem;
    void Start()
    {
        // A single static reference is used by other screens. OnDestroy clears it again.
        Instanse = this;
        CPermanentUI.getPerInstance.mainWorld.ShowButtonBack(true);
        for (int i = 0; i < bAddOne.Length; i++)
		{
			bAddOne[i] = false;
		}
		// The delay is an Invoke by method name. upStopTime builds the whole list, so nothing is
		// shown for the first 0.3 s.
		Invoke("upStopTime",0.3f);
        if (CLevel_menu_C.Instanse != null)
        {
            CLevel_menu_C.Instanse.IsShowUI(false);
        }
    }

    void upStopTime()
    {
        laber_List[3].text = TextClientInfo.GetIns.GetText("300025");
		iKeyId = 0;
        // The grid is built before newChild_1_Data runs, so slot 0 and numAtk_list[0] are filled
        // before slot 1 is added to the total.
        upMenu(false);
        newChlid_0();
        newChild_1_Data();
        (button_Icon[0] as UIWidget).gameObject.SetActive(true);
        GameLevel levelData = AttributeData.GetIns.getGameLevel();
        if(levelData != null)
        {
            laber_List[1].text = levelData.power;
            iPrMax = int.Parse(levelData.power);
            int iwc = int.Parse(GameData.baseConfig["power_lack"]);
            // Example: power_lack 100, power 5000 and suppress_val 10000 give 100 * (1 + 0.5) =
            // 150. The margin grows as the required power grows.
            iOfMax = (int)(iwc * (1 + (iPrMax / float.Parse(GameData.baseConfig["suppress_val"]))));
        }
        // When only the equipped dragon is available there is nothing for slot 1, so laber_List[2]
        // is shown.
        List<string> strList = new List<string>();
        List<string> mapList = AttributeData.GetIns.mapDragon_UI_List;
        for(int i =0 ; i< mapList.Count;i++)
        {
            if(mapList[i] != AttributeData.GetIns.GetEquipedDragon().id)
            {
                strList.Add(mapList[i]);
            }
        }
        if (strList.Count == 0)
        {
            (laber_List[2] as UIWidget).gameObject.SetActive(true);
        }


    }
	

    /// <summary>
    /// This applies only on map type 0. The label gets one of three colour bands: at or above the
    /// required power, within iOfMax of it, or below that. Example with 5000 and 150: 5000 or more,
    /// 4850 to 4999, and under 4850, where bAtkType is set.
    /// </summary>
    void upTxtColor()
    {
        if (iMapType == 0)
        {
            bAtkType = false;
            int iHc = MyAllPower();
            if (iHc >= iPrMax)
            {
                laber_List[1].color = new Color(0, 87, 0);
            }
            else if (iHc >= iPrMax - iOfMax)
            {
                laber_List[1].color = new Color(255, 87, 0);
            }
            else
            {
                bAtkType = true;
                laber_List[1].color = new Color(255, 0, 0);
            }
            objAtkJy.SetActive(true);
        }
    }
    public void upKey_0()
    {
        iKeyId = 0;
        newChlid_0();
    }

    public void upKey_1()
    {
        // Slot 1 can be chosen only after slot 0 holds a model.
        if (obj_Dragon[0].transform.childCount<=0)
        {
            CPermanentUI.getPerInstance.newWarningTimeLayer(TextClientInfo.GetIns.GetText("300025"));
            return;
        }
        iKeyId = 1;
        newChlid_1();
    }

    /// <summary>
    /// Pet slots 1 and 2 are added only when they are set. Equipment force is always included.
    /// </summary>
    int MyAllPower()
    {
        int iAllNu = 0;
        int chongwuAtkNum = 0;
        int petNum = 0;
        if(GameData.me.activePet[1] != null)
        {
            chongwuAtkNum = GameData.me.activePet[1].petForce;
        }
        if (GameData.me.activePet[2] != null)
        {
            petNum = GameData.me.activePet[2].petForce;
        }
        iAllNu = System.Convert.ToInt32(numAtk_list[0]) + System.Convert.ToInt32(numAtk_list[1]) + chongwuAtkNum + petNum + AttributeData.GetIns.useRoleData.equipmentForce;
        // This refreshes the main world's role attack as a side effect of every total computation.
        CPermanentUI.getPerInstance.mainWorld.upRoleAllAtk();
        return iAllNu;
    }

    void newChlid_0()
    {
        (button_Icon[0] as UIWidget).gameObject.SetActive(true);
        (button_Icon[1] as UIWidget).gameObject.SetActive(false);
		// Destroy is deferred, so the old items are removed at the end of the frame, after the new
		// ones are added.
		foreach(Transform child__i  in grid.transform ){
			Destroy(child__i.gameObject);
		}
        List<string> aList = AttributeData.GetIns.mapDragon_UI_List;

		for( int i = 0 ; i< aList.Count; i++)
        {
			GameObject _Obj = NGUITools.AddChild( grid.gameObject , FormationItem);
            _Obj.layer = grid.gameObject.layer;
			ExpeditionDragonItem aiMeItem = _Obj.GetComponent<ExpeditionDragonItem>();
            aiMeItem.iKeyID = 0;
			aiMeItem.sDrID = aList[i] ;
			DragonDataClass sDta = AttributeData.GetIns.GetEquipedDragon();
            // The equipped dragon's item is marked as selected and kept as m_FirstDragonPreItem.
            if (aList[i] == sDta.id)
            {
                m_FirstDragonPreItem = aiMeItem;
                DragonDataClass aDta = AttributeData.GetIns.GetEquipedDragon();
                aiMeItem.bKeyOn = true;
                aiMeItem.laber_Name.text = "Lv " + aDta.nowLevel.ToString() + " " + sDta.name;
                aiMeItem.m_DragonName = sDta.name;
                aiMeItem.laber_Sm.text = aDta.ability.ToString();
                aiMeItem.laber_Sxs.text = GameLogic.GetElementTxt(sDta.dragon_element);
                aiMeItem.m_dragon_icon.spriteName = aDta.headId;
                upStartOn(aiMeItem.obj_DragonSta, aDta.nowStarLv);
                aiMeItem.sM_Icon = aDta.modelId;
                aiMeItem.dragonForch = aDta.ability_int;
                aiMeItem.ShowSliderHp(int.Parse(aDta.id),true);
                // The model is placed into slot 0 only while bAddOne[0] is false, which makes this
                // a one-time step per screen. m_IsDragonDead is set only inside this branch.
                if (bAddOne[0] == false)
                {
                    int dragonId = int.Parse(aList[i]);
                    if (!IsDragonDead(dragonId))
                    {
						bool isDragonOn = false;
						// A living dragon that is stationed at any garrison shows its garrison
						// state instead of being placed in slot 0.
						foreach( StationInfo stationItem in AttributeData.GetIns.expeditionNetInfo.stationed_dic.Values)
						{
							if(stationItem.dragon_id== dragonId)
							{
								isDragonOn=true;
								break;
							}
						}
						if(isDragonOn ){
							aiMeItem.SetGarrisonShow(dragonId);
						}
						else{
	                        foreach (Transform child in obj_Dragon[0].transform)
	                        {
	                            Destroy(child.gameObject);
	                        }
	                        CPermanentUI.getPerInstance.getRes_Obj(aiMeItem.sM_Icon, obj_Dragon[0].transform);
	                        bAddOne[0] = true;
							(aiMeItem.spr_Out as UIWidget).gameObject.SetActive(true);
							aiMeItem.m_IsDragonDead= false;
						}
                    }
                    else
                    {
						// A dead equipped dragon is flagged so that the sort moves it down. Its
						// out marker is hidden.
						aiMeItem.m_IsDragonDead= true;
						(aiMeItem.spr_Out as UIWidget).gameObject.SetActive(false);
                    }
                }
                // The equipped dragon's power always counts for slot 0. Slot 1 is cleared here
                // only when there is no friend dragon.
                numAtk_list[0] = sDta.ability_int;
                if (AttributeData.GetIns.frineds_Dragon_L == null)
                {
                    numAtk_list[1] = 0;
                }
                
            }
            else
            {
                // Every other dragon is shown for information only, with its HP slider and
                // garrison state.
                DragonDataClass daTa2 = AttributeData.GetIns.GetCurrentDragon(aList[i]);
                aiMeItem.laber_Name.text = "Lv " + daTa2.nowLevel.ToString() + " " + daTa2.name;
                aiMeItem.m_DragonName = daTa2.name;
                aiMeItem.laber_Sm.text = daTa2.ability.ToString();
                upStartOn(aiMeItem.obj_DragonSta, daTa2.nowStarLv);
                aiMeItem.laber_Sxs.text = GameLogic.GetElementTxt(daTa2.dragon_element);
                aiMeItem.m_dragon_icon.spriteName = daTa2.headId;
                aiMeItem.sM_Icon = daTa2.modelId;
                aiMeItem.dragonForch = daTa2.ability_int;
                int dragonId = int.Parse(daTa2.id);
                aiMeItem.ShowSliderHp(dragonId,false);
                aiMeItem.SetGarrisonShow(dragonId);

            }

        }
        laber_List[0].text = MyAllPower().ToString();
		// The custom sort puts living dragons before dead ones, then orders by power.
		grid.onCustomSort += OnFormationIteSort;
        grid.repositionNow = true;
        // The scroll view is reset one frame later, after the grid has repositioned.
        StartCoroutine(RepositionSView());
    }

    /// <summary>
    /// A dragon missing from dragon_dic counts as alive.
    /// </summary>
    bool IsDragonDead(int DragonId)
    {
        bool isDragonDead = false;
        if (AttributeData.GetIns.expeditionNetInfo.dragon_dic.ContainsKey(DragonId))
        {
            HPbyIDDragon hp = AttributeData.GetIns.expeditionNetInfo.dragon_dic[DragonId];
     
            // Only cur_hp 0 with a non-zero max_hp gives exactly 0. When max_hp is 0 the ratio is
            // NaN or infinity, so the dragon does not count as dead.
            float currentHP = (float)(hp.cur_hp)/((float)hp.max_hp);

            if (currentHP == 0)
            {
                isDragonDead = true;
            }
        }
        return isDragonDead;
    }

    int OnFormationIteSort(Transform x, Transform y)
    {
		ExpeditionDragonItem itemX = x.GetComponent<ExpeditionDragonItem>();
		ExpeditionDragonItem itemY = y.GetComponent<ExpeditionDragonItem>();

		// false sorts before true, so living dragons come first.
		int result = itemX.m_IsDragonDead.CompareTo ( itemY.m_IsDragonDead );
		if(result ==0){
			// Higher power sorts first. Example: x at 300 and y at 500 return 200, which places y
			// ahead of x.
			return itemY.dragonForch-itemX.dragonForch;
		}
		return result;
    }
    public void newChild_1_Data()
    {
		// Any current selection marker is cleared before slot 1 is rebuilt.
		if (CPermanentUI.getPerInstance.m_SelectDragonModelId != null) {
			CPermanentUI.getPerInstance.m_SelectDragonModelId.SetSelectDragon();
		}
        foreach ( Transform aSd in obj_Dragon[1].transform)
		{
            Destroy(aSd.gameObject);
		}
        if ( AttributeData.GetIns.frineds_Dragon_L != null)
        {
            // A friend dragon that is the same dragon as the equipped one is dropped, which
            // prevents one dragon from filling both slots.
            if (AttributeData.GetIns.frineds_Dragon_L.iDragon_ID != int.Parse(AttributeData.GetIns.GetEquipedDragon().id))
            {
                DragonDataClass aDta1 = AttributeData.GetIns.GetCurrentDragon(AttributeData.GetIns.frineds_Dragon_L.iDragon_ID.ToString());
                if (!IsDragonDead(int.Parse(aDta1.id)))
                {
                    bool isDragonOn = false;
                    DragonDataClass sDta = AttributeData.GetIns.GetEquipedDragon();
                    // The loop checks whether the equipped dragon, not the friend dragon, is
                    // stationed at a garrison.
                    foreach (StationInfo stationItem in AttributeData.GetIns.expeditionNetInfo.stationed_dic.Values)
                    {
                        if (stationItem.dragon_id == int.Parse(sDta.id))
                        {
                            isDragonOn = true;
                            break;
                        }
                    }
                    if (!isDragonOn)
                    {
                        upKeyAn(aDta1.modelId, 1);
                        string dragongPara = GameData.baseConfig["extra_dragon_ratio"];
                        // Slot 1 contributes only a fraction of its power. Example: ability 2000
                        // with extra_dragon_ratio 0.3 gives 600.
                        float atkf1 = aDta1.ability_int * float.Parse(dragongPara);
                        numAtk_list[1] = (int)atkf1;

                    }
                    else
                    {
                        // Dead or blocked cases set the temporary id to 7 and hand the friend
                        // dragon to DragonNextInfo.
                        CPermanentUI.getPerInstance.iDragonTempID = 7;
                        GameLogic.DragonNextInfo(AttributeData.GetIns.frineds_Dragon_L.iDragon_ID);
                    }
                }
                else
                {
                    CPermanentUI.getPerInstance.iDragonTempID = 7;
                    GameLogic.DragonNextInfo(AttributeData.GetIns.frineds_Dragon_L.iDragon_ID);
                }

            }
            else
            {
                AttributeData.GetIns.frineds_Dragon_L = null;
                numAtk_list[1] = 0;
            }

        }
        else  if( AttributeData.GetIns.frineds_Dragon_L == null)
        {
            // With no friend dragon, the second dragon id is reset to "0" and slot 1 contributes
            // nothing.
            AttributeData.GetIns.secondDragonId = "0";
            numAtk_list[1] = 0;
        }
        laber_List[0].text = MyAllPower().ToString();
    }
    void newChlid_1()
    {
        // If the slot-1 tab is already showing, it is not rebuilt.
        if ((button_Icon[1] as UIWidget).gameObject.activeSelf==true)
        {
            return;
        }
        List<string> aList = new List<string>();
        List<string> aList2 = AttributeData.GetIns.mapDragon_UI_List;
        // Candidates are all non-equipped dragons. The equipped dragon is added only when it is
        // dead.
        for (int i = 0; i < aList2.Count; i++)
        {
            if (aList2[i] != AttributeData.GetIns.GetEquipedDragon().id)
            {
                aList.Add(aList2[i]);
            }else if(IsDragonDead(int.Parse(aList2[i])))
            {
				aList.Add(aList2[i]);
			}
        }

        // With no candidates the tab is not switched, and only a warning is shown.
        if (aList.Count == 0)
        {
            CPermanentUI.getPerInstance.newWarningTimeLayer(TextClientInfo.GetIns.GetText("300074"));
            return;
        }
        (button_Icon[0] as UIWidget).gameObject.SetActive(false);
        (button_Icon[1] as UIWidget).gameObject.SetActive(true);
        foreach (Transform child in grid.transform)
        {
            Destroy(child.gameObject);
        }
        for (int j = 0; j < aList.Count; j++)
        {
            GameObject _Obj = NGUITools.AddChild(grid.gameObject, FormationItem);
            _Obj.name = "ExpeditionDragonItem" + j;
            ExpeditionDragonItem expeditionDragonItem = _Obj.GetComponent<ExpeditionDragonItem>();
            expeditionDragonItem.iKeyID = 1;
            DragonDataClass dragonData_2 = AttributeData.GetIns.GetCurrentDragon(aList[j]);
            expeditionDragonItem.laber_Name.text = "Lv " + dragonData_2.nowLevel.ToString() + " " + dragonData_2.name;
            expeditionDragonItem.m_DragonName = dragonData_2.name;
            expeditionDragonItem.laber_Sm.text = dragonData_2.ability.ToString();
            expeditionDragonItem.laber_Sxs.text = GameLogic.GetElementTxt(dragonData_2.dragon_element);
            expeditionDragonItem.sDrID = dragonData_2.id.ToString();


            upStartOn(expeditionDragonItem.obj_DragonSta, dragonData_2.nowStarLv);
            expeditionDragonItem.m_dragon_icon.spriteName = dragonData_2.headId;
            expeditionDragonItem.sM_Icon = dragonData_2.modelId;
            expeditionDragonItem.dragonForch = dragonData_2.ability_int;
            int dragonId = int.Parse(dragonData_2.id);
            expeditionDragonItem.ShowSliderHp(dragonId,false);
            expeditionDragonItem.SetGarrisonShow(dragonId);
            // An item is marked selected when its model id equals the name of the model object
            // currently in slot 1, so the match is made by object name.
            if (obj_Dragon[1].transform.childCount > 0 && expeditionDragonItem.sM_Icon == obj_Dragon[1].transform.GetChild(0).gameObject.name)
            {
                expeditionDragonItem.bKeyOn = true;
            }
            if (AttributeData.GetIns.frineds_Dragon_L != null)
            {
				
                // The item for the friend dragon is kept as m_SecondDragonPreItem.
                if (aList[j] == AttributeData.GetIns.frineds_Dragon_L.iDragon_ID.ToString()){
                    m_SecondDragonPreItem = expeditionDragonItem;
                }

                int chose_ID = AttributeData.GetIns.frineds_Dragon_L.iDragon_ID;
                // The same checks as in newChild_1_Data decide between showing this item's out
                // marker and calling DragonNextInfo with temp id 7.
                if (chose_ID != int.Parse(AttributeData.GetIns.GetEquipedDragon().id))
                {
                    if (chose_ID == int.Parse(aList[j]))
                    {
						if(!IsDragonDead(chose_ID))
						{
							bool isDragonOn = false;
							DragonDataClass sDta = AttributeData.GetIns.GetEquipedDragon();
							foreach( StationInfo stationItem in AttributeData.GetIns.expeditionNetInfo.stationed_dic.Values)
							{
								if(stationItem.dragon_id== int.Parse(sDta.id))
								{
									isDragonOn=true;
									break;
								}
							}
							if(!isDragonOn)
	                        {
	                            (expeditionDragonItem.spr_Out as UIWidget).gameObject.SetActive(true);
								expeditionDragonItem.SetGarrisonShow(dragonId);
	                        }
	                        else
	                        {
	                            CPermanentUI.getPerInstance.iDragonTempID = 7;
	                            GameLogic.DragonNextInfo(chose_ID);
	                        }

						}
						else
						{
							CPermanentUI.getPerInstance.iDragonTempID = 7;
							GameLogic.DragonNextInfo(chose_ID);
						}
					
                    }
                }
            }
        }
		// The delegate is reset before subscribing, so only one sort handler is attached.
		grid.onCustomSort = null;
        grid.onCustomSort += OnFormationIteSort;
        grid.repositionNow = true;
        StartCoroutine(RepositionSView());
    }

    /// <summary>
    /// Waits one frame so the grid's reposition is applied before the scroll view recomputes its
    /// bounds.
    /// </summary>
    IEnumerator RepositionSView()
    {
		yield return null;
        sView.ResetPosition();
    }
    public void upMapGo()
    {
        if(obj_Dragon[0].transform.childCount > 0)
        {
            // When the power is too low, a warning panel opens and the sequence below is skipped.
            if (bAtkType)
            {
                GameObject _Obj = CPermanentUI.getPerInstance.newDynamicLayer("Panel_MapAtkTps", false);
                CMapAtkTps aMAt = _Obj.GetComponent<CMapAtkTps>();
                aMAt.bKeyOn = true;
            }
            else
            {
                CPermanentUI.getPerInstance.upSound("thy");
                obj_ButtonTx.SetActive(true);
                objNoKey.SetActive(true);
                // objNoKey and the disabled button block input for the whole sequence. The
                // timeline is: upAtkan at 0.3 s, the button effect hidden at 0.8 s, and input
                // restored at 2 s.
                buton_Go.isEnabled = false; 
                Invoke("upAtkan", 0.30f);
                Invoke("upBOnTx", 0.80f);
                obj_ButtonGoNoTx.SetActive(false);
                Invoke("EnableEverything", 2f);
            }
        }else{
			CPermanentUI.getPerInstance.newWarningTimeLayer(TextClientInfo.GetIns.GetText("300025"));
		}
    }
    void upBOnTx()
    {
        obj_ButtonTx.SetActive(false);
    }
    void upAtkan()
    {
        switch (iMapType)
        {
            // Map types 0 and 2 start the level 0.5 s after the sound, at about 0.8 s after Go is
            // pressed.
            case 0:
            case 2:
                CPermanentUI.getPerInstance.upSound("gameAtk");
                Invoke("upLzEnd", 0.5f);
                break;
            // Map type 1 opens the friend formation panel instead of starting the level, and
            // passes the map type on.
            case 1:
                GameObject _Obj = CPermanentUI.getPerInstance.newDynamicLayer("Panel_Formation_Fro", false);
                CFormation_friends aFf = _Obj.GetComponent<CFormation_friends>();
                aFf.iMapType = iMapType;
                break;
        }
    }

    void EnableEverything()
    {
        objNoKey.SetActive(false);
        buton_Go.isEnabled = true;
    }
    /// <summary>
    /// Writes the power for the tab given by iKeyId. A null id clears it.
    /// </summary>
    public void upKeyDragonId(string sDid)
    {
        if (sDid == null)
        {
            numAtk_list[iKeyId] = 0;
        }
        else
        {
            DragonDataClass dragonData = AttributeData.GetIns.GetCurrentDragon(sDid);
            numAtk_list[iKeyId] = dragonData.ability_int;
            // On tab 1 the value ends at 0, so choosing a second dragon here leaves slot 1's total
            // unchanged.
            if (iKeyId == 1)
            {
				numAtk_list[iKeyId] = 0.0f;
            }
        }
    }
    /// <summary>
    /// Shows obj_LzBob, then starts the level 0.5 s later.
    /// </summary>
    public void upMoveEnd()
    {
        obj_LzBob.SetActive(true);
		Invoke("upLzEnd",0.5f);
    }

    void upLzEnd()
    {
        GameLogic.Game_Level_Atk();
    }

    /// <summary>
    /// Every grid child must carry an ExpeditionDragonItem, or the upAll call fails.
    /// </summary>
    public void upMapFor()
    {
        foreach (Transform child in grid.transform)
        {
            ExpeditionDragonItem asB = child.gameObject.GetComponent<ExpeditionDragonItem>();
            asB.upAll();
        }
    }
    /// <summary>
    /// Replaces the model in slot i. When slot 0 now holds a model whose object name matches slot
    /// 1's, slot 1 is emptied so that the same dragon does not appear in both.
    /// </summary>
    public void upKeyAn(string sMod,int i)
    {
        foreach (Transform child in obj_Dragon[i].transform)
        {
            Destroy(child.gameObject);
        }
        CPermanentUI.getPerInstance.getRes_Obj(sMod, obj_Dragon[i].transform);
        if (i == 0 && obj_Dragon[1].transform.childCount > 0)
        {
            if (obj_Dragon[0].transform.GetChild(0).gameObject.name == obj_Dragon[1].transform.GetChild(0).gameObject.name)
            {
                foreach (Transform child in obj_Dragon[1].transform)
                {
                    Destroy(child.gameObject);
                }
            }
        }
    }
    /// <summary>
    /// Empties slot i without placing a new model.
    /// </summary>
    public void upIsv(int i)
    {
        foreach (Transform child in obj_Dragon[i].transform)
        {
            Destroy(child.gameObject);
        }
    }

    void upMenu(bool bOn)
    {
        GameObject ShengjiLayer = GameObject.FindGameObjectWithTag("MapLayer");
        if (ShengjiLayer)
        {
            CLevel_menu_C ac_C = ShengjiLayer.GetComponent<CLevel_menu_C>();
        }
    }

    /// <summary>
    /// Each child name must contain '_' followed by an integer star index. Children whose index is
    /// below the star level are switched on, and the others are left as they are. Example: at star
    /// level 3, the children named with _0, _1 and _2 are shown.
    /// </summary>
    void upStartOn(GameObject obj, int iStID)
    {
        foreach (Transform child in obj.transform)
        {
            string[] sArray = child.name.Split(new char[] { '_' });
            int iST = int.Parse(sArray[1]);
            if (iST < iStID)
            {
                child.gameObject.SetActive(true);
            }
        }
    }
   /// <summary>
   /// The static reference is cleared so that no destroyed instance stays reachable.
   /// </summary>
   void OnDestroy()
    {
        Instanse = null;
    }
}
