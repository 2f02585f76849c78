/*
 * Runs the pre-battle formation screen. CFormation lists the player's dragons in an NGUI grid,
 * either as the fighting dragon (tab 0) or as a support dragon (tab 1). It adds their power to
 * active pets and equipment, and colours the required-power label by how the total compares.
 * CFormation_ButtonIte items store themselves as the pending selection on click, and CFormation
 * applies that later through newChild_1_Data and SetSelectDragon. CFormation_friends lists other
 * players' dragons with a per-use coin cost, and CFormation_friIte toggles one as the helper. Both
 * screens block the go button while delayed Invoke calls play effects and start the battle.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;


public class CFormation : MonoBehaviour 
{
	/// <summary>
	/// Indices used below: 0 shows the summed power, 1 the level's required power (recoloured by
	/// upTxtColor), 2 is shown only when no dragon besides the equipped one exists, and 3 holds the
	/// title text set in upStopTime.
	/// </summary>
	public List<UILabel> laber_List=new List<UILabel>();
	public List<UISprite> button_Icon=new List<UISprite>();
	/// <summary>
	/// Slot 0 holds the fighting dragon's model and slot 1 the support dragon's model; every loader
	/// destroys a slot's children before adding a new one.
	/// </summary>
	public List<GameObject> obj_Dragon=new List<GameObject>();
	
	public GameObject objAtkJy;  		// 判断是否能出战角色的脚本	
	public GameObject obj_LzBob;        // 掉落的动画
	public GameObject obj_ButtonTx;   	// 按钮特效
	public GameObject obj_ButtonGoNoTx; // 按钮停用效果
	public GameObject sprHBack;  		// 左边红线
	
	public GameObject FormationItem;
	
	/// <summary>
	/// Only value 0 makes upTxtColor colour the label and set bAtkType; upAtkan treats 0 and 2
	/// alike and opens the friends panel for 1.
	/// </summary>
	public int iMapType;          // 区分是排位赛，地图 - 展开地图（0 为地图，1为排位赛,3无尽炼炼狱）
	
	public UIButton buton_Go;  // 关卡开始 / 排位赛
	public UIScrollView sView;  // 选择好友滚动界面
	public GameObject objNoKey; // 阻挡按钮触发
	
	private int iSy=20;  // 美方中间距
	private int iSDy;
	private int iHys=120;
	
	/// <summary>
	/// Set to true only by upTxtColor when the total is below iPrMax - iOfMax; upMapGo then opens a
	/// warning panel instead of starting.
	/// </summary>
	private bool bAtkType=false; // 攻击不能和任意不能
	
	/// <summary>
	/// Active tab, 0 or 1; upKeyDragonId uses it to choose which numAtk_list slot to write.
	/// </summary>
	private int iKeyId; 
	private int iPrMax;  // 最大攻击力
	private int iOfMax;  // 补充力
	
	/// <summary>
	/// One flag per model slot, so the equipped dragon's model is loaded only on the first list
	/// build; Start resets both flags.
	/// </summary>
	private bool[] bAddOne=new bool[2]{false,false};

	public UIGrid grid;

 	/// <summary>
 	/// Slot 0 is the fighting dragon's power and slot 1 the support dragon's scaled contribution;
 	/// MyAllPower adds both.
 	/// </summary>
 	private float[] numAtk_list=new float[2] ;
	
	void Start()
	{
        
        // A nonzero value is the helper role id that CFormation_friIte.OnClick left behind; its
        // dragon info is requested again once, then the id is cleared.
        if (CPermanentUI.getPerInstance.lFriendsUUID_Temp != 0)
        {
            GameLogic.FriendDragonNextGetInfo(AttributeData.GetIns.frineds_Dragon_R.lUseID, AttributeData.GetIns.frineds_Dragon_R.iDragon_ID.ToString());
            CPermanentUI.getPerInstance.lFriendsUUID_Temp = 0;
        }
        CPermanentUI.getPerInstance.mainWorld.ShowButtonBack(true);
		for (int i=0; i<bAddOne.Length; i++) bAddOne[i]=false;
		// The lists and labels are built 0.3 s later in upStopTime, not in Start.
		Invoke("upStopTime",0.3f);
		if(CLevel_menu_C.Instanse!=null)
		{
			CLevel_menu_C.Instanse.IsShowUI(false);
		}
	}
	
	
	/// <summary>
	/// Opens on the fighting tab, builds its list, applies any pending selection through
	/// newChild_1_Data, and then reads the level's required power.
	/// </summary>
	void upStopTime()
	{
		laber_List[3].text		=TextClientInfo.GetIns.GetText("300025");		
		iKeyId=0;
		upMenu(false);
		newChlid_0();
		newChild_1_Data();
		button_Icon[0].gameObject.SetActive(true);

        GameLevel item = AttributeData.GetIns.getGameLevel();

		if(item!=null){
			laber_List[1].text=item.power;
			// int.Parse throws if the level's power string is not numeric, and the steps after it
			// would not run.
			iPrMax=int.Parse(item.power);
			iOfMax=int.Parse(GameData.baseConfig["power_lack"]);
			upTxtColor();
		}
		
		// Same filter as newChlid_1: when every listed dragon is the equipped one, no support
		// dragon can be chosen, so laber_List[2] is shown.
		List<string> list_Temp=new List<string>();
		List<string> list=AttributeData.GetIns.mapDragon_UI_List;
		for(int i=0; i<list.Count; ++i)
		{
			if(list[i]!=AttributeData.GetIns.GetEquipedDragon().id)
			{
				list_Temp.Add(list[i]);
			}
		}
		
		if(list_Temp.Count==0)
		{
			laber_List[2].gameObject.SetActive(true);
		}
	}
	
	/** 
	 * @brief 刷新攻击力颜色
	 */	
	void upTxtColor()
	{
		// Example with iPrMax 1000 and iOfMax 200: a total of 1000 or more is green, 800 to 999 is
		// orange, and below 800 is red and sets bAtkType. Any other map type leaves bAtkType
		// unchanged.
		if(iMapType==0)
		{
		    bAtkType=false;
			int iVaut=MyAllPower();
			if(iVaut>=iPrMax)
			{
		        laber_List[1].color=new Color(0.0f,(87.0f/255.0f),(0.0f/255.0f));  	// 绿色
		    }else if(iVaut>=iPrMax-iOfMax){
				laber_List[1].color=new Color((255.0f/255.0f),(87.0f/255.0f),(0.0f/255.0f));  	// 橙色
			}else{
				bAtkType=true;
				laber_List[1].color=new Color((255.0f/255.0f),(0.0f/255.0f),(0.0f/255.0f));  	// 红色
				
			}
		    objAtkJy.SetActive(true);
		}		
	}
	
	/** 
	 * @brief 出战
	 */	
	public void upKey_0()
	{
		iKeyId=0;
	    newChlid_0();
	}
	/** 
	 * @brief 支援角色
     * @brief 俺们自己角色上面是出征，然后是支援，中间是角色列表，不是俺们自己选择了支援，请求了服务器，区出战的角色列表显示为支援角色
	 */	
	public void upKey_1()
	{
		iKeyId=1;
		newChlid_1();
	
	}
	
	/// <summary>
	/// Example: slots 500 and 120, pets 80 and 0, equipment 300 give 1000. Each call also makes
	/// mainWorld.upRoleAllAtk run.
	/// </summary>
	int MyAllPower()
	{
		int AllCount=0;

        int temp_1 = 0;
        int temp_2 = 0;
        // Only activePet indices 1 and 2 count; a null pet adds 0.
        if (GameData.me.activePet[1] != null)
        {
            temp_1 = GameData.me.activePet[1].petForce;
        }
        if (GameData.me.activePet[2] != null)
        {
            temp_2 = GameData.me.activePet[2].petForce;
        }

        // Convert.ToInt32 rounds the float slots to the nearest integer; the values stored there
        // are already whole numbers.
        AllCount = Convert.ToInt32(numAtk_list[0]) + Convert.ToInt32(numAtk_list[1]) + temp_1 + temp_2 + AttributeData.GetIns.useRoleData.equipmentForce;
        CPermanentUI.getPerInstance.mainWorld.upRoleAllAtk();
		return AllCount;
	}
    
	
	/** 
	 * @brief 新生成子对象(button出站)
	 */	
	void newChlid_0()
	{
	    button_Icon[0].gameObject.SetActive(true);
		button_Icon[1].gameObject.SetActive(false);
	    foreach (Transform child in grid.transform) 
		{
            // Destroy is deferred until the end of the frame, so the old items are removed before
            // the grid repositions.
            GameObject.Destroy(child.gameObject);
        }
		List<string> mapDragonList=AttributeData.GetIns.mapDragon_UI_List;
		
		for(int i=0; i<mapDragonList.Count; ++i)
		{
		    GameObject obj=NGUITools.AddChild(grid.gameObject,FormationItem);
		    obj.layer=grid.gameObject.layer;
		    CFormation_ButtonIte cT=obj.GetComponent<CFormation_ButtonIte>();
		    // Key 0 makes a click on this item equip its dragon (see
		    // CFormation_ButtonIte.OnClick).
		    cT.iKeyID=0;
		    cT.sDrID= mapDragonList[i];
		    if(mapDragonList[i]==AttributeData.GetIns.GetEquipedDragon().id)
		    {
		        DragonDataClass dday=AttributeData.GetIns.GetEquipedDragon();
		        cT.bKeyOn=true;
		        cT.laber_Name.text="Lv "+dday.nowLevel.ToString()+" "+AttributeData.GetIns.GetEquipedDragon().name; 
		        cT.laber_Sm.text=dday.ability.ToString();
		        cT.laber_Sxs.text=GameLogic.GetElementTxt(AttributeData.GetIns.GetEquipedDragon().dragon_element);
		        cT.m_dragon_icon.spriteName=dday.headId;
		        upStartOn(cT.obj_DragonSta, dday.nowStarLv);
				cT.sM_Icon=dday.modelId;
			
				cT.dragonForch = dday.ability_int;
				
				if(!bAddOne[0])
				{
					foreach (Transform child in obj_Dragon[0].transform) 
					{
			          GameObject.Destroy(child.gameObject);
			        }
					
					CPermanentUI.getPerInstance.getRes_Obj(cT.sM_Icon,obj_Dragon[0].transform);
					bAddOne[0]=true;
				}
				
				numAtk_list[0]=AttributeData.GetIns.GetEquipedDragon().ability_int;
				// With no friend dragon chosen the support contribution is reset; if one exists,
				// slot 1 keeps the value set by newChild_1_Data.
				if(AttributeData.GetIns.frineds_Dragon_L==null) numAtk_list[1]=0;
				

		    }else{
		        DragonDataClass dd=AttributeData.GetIns.GetCurrentDragon(mapDragonList[i]);
	            cT.laber_Name.text="Lv "+dd.nowLevel.ToString()+" "+dd.name; 
		        cT.laber_Sm.text=dd.ability.ToString();
		        upStartOn(cT.obj_DragonSta, dd.nowStarLv);
		       
		        
		        cT.laber_Sxs.text=GameLogic.GetElementTxt(dd.dragon_element);
		        cT.m_dragon_icon.spriteName=dd.headId;
		        cT.sM_Icon=dd.modelId;
				cT.dragonForch = dd.ability_int;
		    }
		}
		    
		 upTxtColor();
		 laber_List[0].text=MyAllPower().ToString(); 
		 
		 // The comparer puts the higher dragonForch first; the scroll view is reset one frame
		 // later.
		 grid.onCustomSort += OnFormationIteSort;
		 grid.repositionNow = true;
		 StartCoroutine (RepositionSView());
	}

	/// <summary>
	/// Returns y minus x, so the order is descending. Example: x 600 and y 900 give 300, which
	/// places x after y.
	/// </summary>
	int OnFormationIteSort(Transform x, Transform y)
	{
		CFormation_ButtonIte one = x.GetComponent<CFormation_ButtonIte>();
		CFormation_ButtonIte two = y.GetComponent<CFormation_ButtonIte>();
		return two.dragonForch - one.dragonForch;
	}
	
	/** 
	 * @brief 显示选中的龙
	 */	
	public void newChild_1_Data()
	{
		if(CPermanentUI.getPerInstance.m_SelectDragonModelId != null){
			CPermanentUI.getPerInstance.m_SelectDragonModelId.SetSelectDragon();
		}
		
        foreach (Transform child in obj_Dragon[1].transform) 
		{
            GameObject.Destroy(child.gameObject);
        }
		
		if(AttributeData.GetIns.frineds_Dragon_L!=null)
		{
			// The equipped id is a string, so it is parsed to compare it with the numeric helper
			// id; a non-numeric id throws.
			if( AttributeData.GetIns.frineds_Dragon_L.iDragon_ID!=int.Parse(AttributeData.GetIns.GetEquipedDragon().id))
		    {
		        DragonDataClass dd=AttributeData.GetIns.GetCurrentDragon(AttributeData.GetIns.frineds_Dragon_L.iDragon_ID.ToString());
				
				upKeyAn(dd.modelId, 1);
		        
		        string sU=GameData.baseConfig["extra_dragon_ratio"];
		        float fxs=dd.ability_int*float.Parse(sU);
		        
		        // The cast truncates, so 333.9 becomes 333.
		        numAtk_list[1]=(int)fxs;
		    }else{
		        AttributeData.GetIns.frineds_Dragon_L=null;
		        numAtk_list[1]=0;
		    }
		}else if(AttributeData.GetIns.frineds_Dragon_L==null)
		{
		   numAtk_list[1]=0;
		}
		
		laber_List[0].text=MyAllPower().ToString();
		
		upTxtColor();
	}
	
	
	/// <summary>
	/// Builds the support tab from every dragon except the equipped one. If none remain, it shows a
	/// warning and returns with the tab, buttons and grid unchanged, but iKeyId has already been
	/// set to 1 by upKey_1.
	/// </summary>
	void newChlid_1()
	{
		List<string> mapDragonList=AttributeData.GetIns.mapDragon_UI_List;
		List<string> list_Temp=new List<string>();
		List<string> list=mapDragonList;
		for(int i=0;i<list.Count;++i)
		{
			if(list[i]!=AttributeData.GetIns.GetEquipedDragon().id)
			{
				list_Temp.Add(list[i]);
			}
		}
		
		if(list_Temp.Count==0)
		{
			CPermanentUI.getPerInstance.newWarningTimeLayer(TextClientInfo.GetIns.GetText("300074"));
			return;
		}
		
		button_Icon[0].gameObject.SetActive(false);
		button_Icon[1].gameObject.SetActive(true);
		
		foreach (Transform child in grid.transform) 
		{
            GameObject.Destroy(child.gameObject);
        }

        // Every entry here differs from the equipped id, so items take the else branch.
        for (int i=0; i<list_Temp.Count; ++i)
		{
			GameObject obj=NGUITools.AddChild(grid.gameObject, FormationItem);
			CFormation_ButtonIte cT=obj.GetComponent<CFormation_ButtonIte>();
			cT.iKeyID=1;

		    if(list_Temp[i]==AttributeData.GetIns.GetEquipedDragon().id)
			{
				cT.bKeyOn=true;
				DragonDataClass dday=AttributeData.GetIns.GetEquipedDragon();
		        cT.laber_Name.text="Lv "+dday.nowLevel.ToString()+" "+dday.name; 
		        cT.laber_Sm.text=dday.ability.ToString();
				cT.laber_Sxs.text=GameLogic.GetElementTxt(dday.dragon_element);
				upStartOn(cT.obj_DragonSta, dday.nowStarLv);
				GameObject res=CPermanentUI.getPerInstance.getObjData(dday.headId) as GameObject;
				UITexture w=res.GetComponent<UITexture>();

		        cT.sM_Icon=dday.modelId;
				cT.dragonForch = dday.ability_int;
				
				if(!bAddOne[1])
				{
					upKeyAn(cT.sM_Icon, 1);
					bAddOne[1]=true;
				}
				
			}else{
		        DragonDataClass dd=AttributeData.GetIns.GetCurrentDragon(list_Temp[i]);
				cT.laber_Name.text="Lv "+dd.nowLevel.ToString()+" "+dd.name; 
		        cT.laber_Sm.text=dd.ability.ToString();
		        cT.laber_Sxs.text=GameLogic.GetElementTxt(dd.dragon_element);
		        
		        // On this tab sDrID comes from the dragon record instead of the list entry.
		        cT.sDrID=dd.id.ToString();
                upStartOn(cT.obj_DragonSta, dd.nowStarLv);
		        cT.m_dragon_icon.spriteName=dd.headId;
		        cT.sM_Icon=dd.modelId;
				cT.dragonForch = dd.ability_int;
				
				
				// An item is marked selected when its model id equals the name of the model now in
				// slot 1, so this relies on the loaded object being named after its model id.
				if(obj_Dragon[1].transform.childCount>0 && cT.sM_Icon==obj_Dragon[1].transform.GetChild(0).gameObject.name)
				{
					cT.bKeyOn=true;
				}
		    }
		} 
		
		grid.onCustomSort += OnFormationIteSort;
		grid.repositionNow = true;
		StartCoroutine (RepositionSView());
	}

	/// <summary>
	/// Waits one frame so ResetPosition runs after the grid has been flagged for repositioning.
	/// </summary>
	IEnumerator RepositionSView()
	{
		yield return null;
		sView.ResetPosition();
	}
		
		
		
		
		
		
	
	/** 
	 * @brief 出战地图
	 */	
	public void upMapGo()
	{
		if(bAtkType==true)
		{
		    GameObject Obj=CPermanentUI.getPerInstance.newDynamicLayer("Panel_MapAtkTps",false,null,null);
            CMapAtkTps mapAkTps=Obj.GetComponent<CMapAtkTps>();
            mapAkTps.bKeyOn=true;
		}else if(bAtkType==false){

			CPermanentUI.getPerInstance.upSound("thy");
            obj_ButtonTx.SetActive(true);
			objNoKey.SetActive(true);
            buton_Go.isEnabled=false;

			Invoke("upAtkan",0.3f);
			Invoke("upBOnTx",0.8f);
			obj_ButtonGoNoTx.SetActive(false);

			Invoke("EnableEverything", 2f);
		}
	}
	
	void upBOnTx()
	{
		obj_ButtonTx.SetActive(false);
	}
	
	/// <summary>
	/// Map types 0 and 2 start the map move; type 1 opens the friends formation panel and passes
	/// the type on; any other value does nothing.
	/// </summary>
	void upAtkan()
	{
		switch (iMapType) {
		case 0:
		case 2:
			CPermanentUI.getPerInstance.upSound ("gameAtk");
			CPermanentUI.getPerInstance.upMainMoveAtk ();
			break;
		case 1:
			GameObject Obj = CPermanentUI.getPerInstance.newDynamicLayer ("Panel_Formation_Fro", false, null, null);
			CFormation_friends cFriend = Obj.GetComponent<CFormation_friends> ();
			cFriend.iMapType = iMapType;
			break;
		}
	}

	void EnableEverything(){
		objNoKey.SetActive(false);
		buton_Go.isEnabled = true;
	}
	


	/** 
	 * @brief   没有参加游戏的角色攻击力等于零
	 * 
	 * @param sDid		为null 不进入游戏
	 */
	public void upKeyDragonId(string sDid)
	{
		if (sDid == null)
		{
			numAtk_list[iKeyId] = 0;
		}else{
			DragonDataClass dd = AttributeData.GetIns.GetCurrentDragon(sDid);
			numAtk_list[iKeyId] = dd.ability_int;
			
			if (iKeyId == 1)
			{
				numAtk_list[iKeyId] = 0;
			}
		}
		
		upTxtColor();
	}
	
	
	/** 
	 * @brief 等待时间
	 */	
	public void upMoveEnd()
	{
		obj_LzBob.SetActive(true);
		Invoke("upLzEnd",0.5f);
	}
	void upLzEnd()
	{
		GameLogic.Game_Level_Atk();
	}
	
	
	/** 
	 * @brief 更新button事件
	 */	
	public void upMapFor()
	{
		foreach (Transform child in grid.transform) 
		{
            CFormation_ButtonIte cT= child.gameObject.GetComponent<CFormation_ButtonIte>();
            cT.upAll();
        }
	}
	
	/** 
	 * @brief 刷新
	 * @param sMod
	 * @param i
	 */	
	public void upKeyAn(string sMod, int i)
	{
		// 先清除UI面板上的龙
		foreach (Transform child in obj_Dragon[i].transform) 
		{
            GameObject.Destroy(child.gameObject);
        }

		CPermanentUI.getPerInstance.getRes_Obj(sMod, obj_Dragon[i].transform);

		if(i==0 && obj_Dragon[1].transform.childCount>0 && obj_Dragon[0].transform.GetChild(0).gameObject.name==obj_Dragon[1].transform.GetChild(0).gameObject.name)
		{
			foreach (Transform child in obj_Dragon[1].transform) 
			{
	          GameObject.Destroy(child.gameObject);
	        }
		}
	}
	
	/// <summary>
	/// Empties slot i's model display without touching numAtk_list.
	/// </summary>
	public void upIsv(int i)
	{
		foreach (Transform child in obj_Dragon[i].transform) 
		{
            GameObject.Destroy(child.gameObject);
        }
    }

    void upMenu(bool bOn)
    {
        GameObject go = GameObject.FindGameObjectWithTag("MapLayer");
        if (go)
        {
            CLevel_menu_C _CTroll_1=go.GetComponent<CLevel_menu_C>();
        }
    }
	
	
	/// <summary>
	/// 升星点亮，龙的星级
	/// </summary>
	private void upStartOn(GameObject obj,int iStID)
	{
		foreach (Transform child in obj.transform)
		{
			//获取能用的下标，绿色
			string[] e = child.name.Split('_');
			int ls = int.Parse(e[1]);
			
			if(ls<iStID)
			{
				child.gameObject.SetActive(true);
			}
		}
	}

	// Clear the selected dragon when exit the formation layer
	void OnDestroy(){
		CPermanentUI.getPerInstance.m_SelectDragonModelId = null;
	}
}













/***********button*******/
/***********button*******/
/***********button*******/
/***********button*******/
/***********button*******/
/***********button*******/
/***********button*******/
/***********button*******/
/***********button*******/
/***********button*******/
/***********button*******/
/***********button*******/
/***********button*******/
/***********button*******/
/***********button*******/
/***********button*******/
/***********button*******/



public class CFormation_ButtonIte : MonoBehaviour
{
   	/// <summary>
   	/// 0 for the fighting list and 1 for the support list; CFormation sets it when it creates the
   	/// item.
   	/// </summary>
   	public int iKeyID;
   	
   	public long role_Id;
	public string qq_Id;
	public string sDrID;
	public UISprite m_dragon_icon;  // 龙的头像
	
    public string sM_Icon;
    public UISprite spr_Out;
	public UILabel laber_Name;
	public UILabel laber_Sm;
	public UILabel laber_Sxs;
	public string spr_Name;
	/// <summary>
	/// Selected state; Start shows the spr_Out highlight when the creator set it.
	/// </summary>
	public bool  bKeyOn;
	public GameObject obj_DragonSta;  // 龙的星级
	public int dragonForch;  // 龙的战斗力，用于排序
	
	private CFormation formation;

	/// <summary>
	/// The owning CFormation is found exactly five parents up; a different hierarchy depth leaves
	/// it null, and OnClick then does nothing.
	/// </summary>
	void Start()
	{
		formation = transform.parent.gameObject.transform.parent.gameObject.transform.parent.gameObject.transform.parent.gameObject.transform.parent.gameObject.GetComponent<CFormation>();

		if(bKeyOn==true)
		{
		    spr_Out.gameObject.SetActive(true);
		}
	}

	/// <summary>
	/// Stores this item as the pending selection and flips m_isClickFriendItem on every click. On
	/// the fighting tab an unselected item requests dragon info with temp id 5 and equips itself.
	/// On the support tab both states request info with id 7. The visual change comes later, when
	/// CFormation.newChild_1_Data calls SetSelectDragon.
	/// </summary>
	void OnClick()
	{ 
		if(formation!=null)
		{
			CPermanentUI.getPerInstance.m_SelectDragonModelId = this;

 			AttributeData.GetIns.m_isClickFriendItem = !AttributeData.GetIns.m_isClickFriendItem;

	        switch (iKeyID)
	        {
	            case 0:
			        if(bKeyOn==true)
			        {
			            return;
			        }else{
			            if(bKeyOn==false)
			            {
			            	CPermanentUI.getPerInstance.iDragonTempID=5;
			            	// sDrID must be numeric; it is assigned in newChlid_0 or newChlid_1.
			            	GameLogic.DragonNextInfo(int.Parse(this.sDrID));	

							GameLogic.Equiped(this.sDrID);
			            }
			             
			        }
	                break;
	                 
	            case 1:
	                if(bKeyOn==false)
			        {
						CPermanentUI.getPerInstance.iDragonTempID=7;
						GameLogic.DragonNextInfo(int.Parse(this.sDrID));	
			        }else{
						CPermanentUI.getPerInstance.iDragonTempID=7;
						GameLogic.DragonNextInfo(int.Parse(this.sDrID));
			        }
	                break;

			}
		}
	}
	
	/// <summary>
	/// Drops the selection and hides the highlight; called for every item by CFormation.upMapFor.
	/// </summary>
	public void upAll()
	{
		bKeyOn=false;
		spr_Out.gameObject.SetActive(false);
	}

	/// <summary>
	/// On tab 0 only an unselected item acts: it sets its power, clears the other highlights, loads
	/// its model into slot 0 and highlights itself. On tab 1 it toggles: selecting loads slot 1,
	/// and deselecting passes null so the active slot's power becomes 0 and slot 1 is emptied.
	/// </summary>
	public void SetSelectDragon(){
		
		switch (iKeyID)
		{
			case 0:
				if(bKeyOn==true)
				{
					return;
				}else{
					if(bKeyOn==false)
					{
						formation.upKeyDragonId(this.sDrID);
						formation.upMapFor();
						bKeyOn=true;
						formation.upKeyAn(this.sM_Icon, iKeyID);
						spr_Out.gameObject.SetActive(bKeyOn);
					}
				}
				break;
				
			case 1:
				if(bKeyOn==false)
				{
					formation.upKeyDragonId(this.sDrID);
					
					formation.upMapFor();
					
					bKeyOn=true;

					formation.upKeyAn(this.sM_Icon, iKeyID);
					spr_Out.gameObject.SetActive(bKeyOn);
				}else{
					formation.upKeyDragonId(null);
					bKeyOn=false;
					formation.upIsv(iKeyID);
					spr_Out.gameObject.SetActive(bKeyOn);
				}
				break;
		}
	}
}


/***********button*******/
/***********button*******/
/***********button*******/
/***********button*******/
/***********button*******/
/***********button*******/
/***********button*******/
/***********button*******/
/***********button*******/
/***********button*******/
/***********button*******/
/***********button*******/
/***********button*******/
/***********button*******/
/***********button*******/
/***********button*******/
/***********button*******/

/***********button*******/
/***********button*******/
/***********button*******/
/***********button*******/
/***********button*******/
/***********button*******/
/***********button*******/
/***********button*******/
/***********button*******/
/***********button*******/
/***********button*******/
/***********button*******/
/***********button*******/
/***********button*******/
/***********button*******/
/***********button*******/
/***********button*******/
/***********button*******/
/***********button*******/

public class CFormation_friIte : MonoBehaviour
{

	public long role_Id;
	public string qq_Id;
	public string sDrID;
	public UISprite spr_MoneyH;
	public UILabel laber_Num;
	public string sM_Icon;

	public UISprite spr_TopK;
	public UISprite spr_QQ;  // QQ会员头像
	public UISprite m_weixinIcon;  // weixin头像
	public UITexture texture_Icon;
	public UISprite m_dragon_icon;  // 龙的头像
    public UISprite spr_Out;
	public UILabel laber_Name;
	public UILabel laber_Sm;
	
	/// <summary>
	/// Set by CFormation_friends.newChlid from the cost entry for this friend's use count.
	/// </summary>
	public CoinType iMoneyType;
	public string spr_Name;
	public bool  bKeyOn=false;
	
	private CFormation_friends formation;

	/// <summary>
	/// The owning CFormation_friends is found exactly four parents up. The cost sprite shows only
	/// when bFriendsOutAtk returns a positive value, and its child named "Sprite" takes the coin
	/// icon.
	/// </summary>
	void Start()
	{
		formation = transform.parent.gameObject.transform.parent.gameObject.transform.parent.gameObject.transform.parent.gameObject.GetComponent<CFormation_friends>();
		
		int bGetCoin=CPermanentUI.getPerInstance.bFriendsOutAtk(role_Id);
		bool aa=false;
		if(bGetCoin>0) aa=true;
		spr_MoneyH.gameObject.SetActive(aa);
		
		foreach (Transform child in spr_MoneyH.transform)
		{
			if(child.name=="Sprite")
			{
				UISprite p=child.GetComponent<UISprite>();
				p.spriteName=spr_Name;
				break;
			}
		}
	}
	
	
	/// <summary>
	/// When a cost is shown, a positive price is copied into the panel. If the balance of that coin
	/// type is below the price, a warning is shown and the click ends without selecting. Example:
	/// price 50 and balance 30 warn. Otherwise the item toggles between selected and cleared, and
	/// lFriendsUUID_Temp records or clears the helper role id.
	/// </summary>
	void OnClick()
	{
		if (spr_MoneyH.isActiveAndEnabled)
        {
            if (int.Parse(laber_Num.text) > 0)
            {
                formation.m_MoneySprite.gameObject.SetActive(true);
                formation.m_MoneySprite.GetComponent<UISprite>().enabled = true;
                formation.m_friendTip.text = TextClientInfo.GetIns.GetText("300128");
                formation.m_laber_Num.gameObject.SetActive(true);
                formation.m_laber_Num.text = "x" + int.Parse(laber_Num.text);
            }
			// The price is checked against the balance of the coin type the item uses. iMoneyType
			// also chooses which message is shown.
			if(GameData.me.Coins[iMoneyType].Count < int.Parse(laber_Num.text)){
				
				// Stays null for coin types other than the two handled.
				string content = null;
				switch(iMoneyType){
				case CoinType.Gold:
					content = TextClientInfo.GetIns.GetText("100003");
					break;
				case CoinType.Diamond:
					content = TextClientInfo.GetIns.GetText("100004");
					break;
				}
				CPermanentUI.getPerInstance.newWarningLayer(content,WarningLayerID.Determine);
				return;
			}
        }
        else
        {
            formation.m_MoneySprite.gameObject.SetActive(true);
            formation.m_MoneySprite.GetComponent<UISprite>().enabled = false;
            formation.m_friendTip.text = TextClientInfo.GetIns.GetText("300127");
            formation.m_laber_Num.gameObject.SetActive(false);            
        }
		if(bKeyOn==false)
		{

			formation.upMapFor();
			bKeyOn=true;
			formation.upKeyAn(this.sM_Icon);
			spr_Out.gameObject.SetActive(bKeyOn);
			
			GameLogic.FriendDragonNextGetInfo(this.role_Id,this.qq_Id);
			// CFormation.Start reads this id, requests the friend's dragon again, and resets it to
			// 0.
			CPermanentUI.getPerInstance.lFriendsUUID_Temp=this.role_Id;
			
		}else{
			bKeyOn=false;
			formation.upIsv();
			spr_Out.gameObject.SetActive(bKeyOn);
			
			GameLogic.FriendDragonNextGetInfo(this.role_Id,this.qq_Id);
			CPermanentUI.getPerInstance.lFriendsUUID_Temp=0;
            formation.m_MoneySprite.gameObject.SetActive(false);
		}
	}
	
	public void upAll()
	{
		bKeyOn=false;
		spr_Out.gameObject.SetActive(false);
	}
}


/***********button*******/
/***********button*******/
/***********button*******/
/***********button*******/
/***********button*******/
/***********button*******/
/***********button*******/
/***********button*******/
/***********button*******/
/***********button*******/
/***********button*******/
/***********button*******/
/***********button*******/
/***********button*******/
/***********button*******/
/***********button*******/
/***********button*******/


public class CFormation_friends : MonoBehaviour 
{
	public List<UILabel> lbaer_Top_list=new List<UILabel>();
	
	public GameObject sprHBack;  // 左边红线
	public GameObject obj_LzBob;        // 掉落的动画
    /// <summary>
    /// Only 0, 1 and 2 are handled by upAtkan.
    /// </summary>
    public int iMapType;  // 0 为地图，1为排位 ,3为无尽炼狱

    public UIButton buton_Go;  // button
    public GameObject obj_ButtonTx;   // 按钮特效
    public GameObject obj_ButtonGoNoTx; // 按钮停用效果


	
	public UIScrollView sView;  // 选择好友滚动界面
	public GameObject obj_Dragon;  // 选择龙显示这里
	
	/// <summary>
	/// newChlid sets this to the last listed friend whose bKeySjUse is true, 0.3 s after Start has
	/// already used it for the cost-sprite check.
	/// </summary>
	public long role_Id;
	public GameObject objNoKey; // 阻挡按钮触发
    private int iSy=1;  // 美方中间距
	private int iSDy;
	private int iHys;
	
	public UILabel m_friendMoney;  // 选择好友，火晶石数量标签
    /// <summary>
    /// CFormation_friIte.OnClick shows or hides this and fills m_friendTip and m_laber_Num for the
    /// clicked friend.
    /// </summary>
    public UISprite m_MoneySprite;  // 选择好友，消耗火晶石
    public UILabel m_friendTip;
    public UILabel m_laber_Num;
	// Use this for initialization
	void Start () 
	{
		int bGetCoin=CPermanentUI.getPerInstance.bFriendsOutAtk(role_Id);
		if (bGetCoin > 0)
		{
			m_MoneySprite.GetComponent<UISprite>().enabled=false;
		}else{
			m_MoneySprite.GetComponent<UISprite>().enabled=true;
		}
		
		CPermanentUI.getPerInstance.mainWorld.ShowButtonBack(true);
		
        lbaer_Top_list[0].text=TextClientInfo.GetIns.GetText("300026");
		lbaer_Top_list[1].text=TextClientInfo.GetIns.GetText("300043");
		Invoke("newChlid",0.3f);
	}
	
	// 初始化显示排位赛龙
	void newChlid()
	{
		List<CFriends_HttpData> c4 = new List<CFriends_HttpData>();
		List<CFriends_HttpData> c=CPermanentUI.getPerInstance.rankingWorld_List;
		for (int i = 0; i < c.Count; i++)
		{
			if (c[i].uid != AttributeData.GetIns.iUIID)
			{
				c4.Add(c[i]);
			}
		}

        // Entries are separated by ';', and each splits on '|' into a coin type at index 1 and an
        // amount at index 2.
        string[] m_friend_cost = GameData.baseConfig["friend_help_cost"].Split(';');
		Debuger.Log("好友龙：" + c4.Count);
		for (int i = 0; i < c4.Count; ++i)
		{
			GameObject obj = CPermanentUI.getPerInstance.getRes_Obj("Formation_ButtonFrIte",sView.transform);
			BoxCollider box = obj.GetComponent<BoxCollider>();
			float y = (box.size.y) * i;
			obj.transform.localPosition = new Vector3(0, -y, 0);
			CFormation_friIte cfi = obj.GetComponent<CFormation_friIte>();
			if(c4[i].bKeySjUse)
			{
				role_Id = c4[i].uid;
			}
			cfi.role_Id=c4[i].uid;
			cfi.qq_Id=c4[i].openid;
			cfi.sDrID=c4[i].dragon_id.ToString();

			// Badge sprites are set only when platform sharing is enabled, and are chosen by the
			// qq_vip value and GameData.platform.
			if (CTool.EnablePlatformShare){
				if (c4[i].qq_vip == 1){
					cfi.spr_QQ.spriteName = "QQ_Icon";
					cfi.spr_QQ.gameObject.SetActive(true);
				}
                else if (c4[i].qq_vip == 16)
                {
                    cfi.spr_QQ.spriteName = "QQCJ_Icon";
                    cfi.spr_QQ.gameObject.SetActive(true);
                }
				
                // Support weixin
                if (c4[i].qq_vip == 3)
                {
                    if (GameData.platform == "1")
                    {
                        cfi.m_weixinIcon.spriteName = "weixin_Icon";
                        cfi.m_weixinIcon.gameObject.SetActive(true);
                    }
                }
			}

			// The use count picks the cost entry and is clamped to the last one. Example with 3
			// entries: use_times 1 picks index 1, and 5 picks index 2.
			int i_Temp=0;
			if(c4[i].use_times>=m_friend_cost.Length)
			{
				i_Temp=(m_friend_cost.Length-1);
			}else{
				i_Temp=c4[i].use_times;
			}
			
			cfi.spr_TopK.spriteName = AttributeData.GetIns.GetVipDic(c4[i].vip_level).vip_head;
			
			// 火晶石 
			string new_newStr=m_friend_cost[i_Temp];
			string[] new_newStr_1 = new_newStr.Split('|');
            cfi.iMoneyType = (CoinType)int.Parse(new_newStr_1[1]);
			cfi.spr_Name=GameData.me.Coins[(CoinType)int.Parse(new_newStr_1[1])].Icon;
			cfi.laber_Num.text=new_newStr_1[2];
            
			DragonDataClass dd = AttributeData.GetIns.GetCurrentDragon(c4[i].dragon_id.ToString());
			
			// 龙头像
			cfi.m_dragon_icon.spriteName= dd.headId;
			
			// 默认角色名
			cfi.laber_Name.text = c4[i].nickname_game;
			
			// 综合属性值
            cfi.laber_Sm.text = c4[i].fighting_capacity.ToString();
			
			cfi.texture_Icon.mainTexture=c4[i].texture_Unity3D;

			cfi.sM_Icon=dd.modelId;
		}
	}
	
	/// <summary>
	/// Finds the first item whose role id matches the response and sets its icon sprite name to the
	/// dragon id as text.
	/// </summary>
	public void upTopDragonIcon(proto_file.game.dragon.FriendDragonResponse data)
	{
		foreach (Transform child in sView.transform) 
		{
            CFormation_friIte cfi=child.GetComponent<CFormation_friIte>();
            if(cfi.role_Id==data.friend_uid)
            {
                cfi.m_dragon_icon.spriteName=data.dragon_id+"";
				break;
			}
        }
	}
	
	/** 
	 * @brief 出战地图
	 */	
	public void upMapGo()
	{
		string useConsume = GameData.baseConfig["endless_consume"];
		int iUseCount = int.Parse(useConsume);
		
		if (AttributeData.GetIns.useRoleData.iUse_Physical < iUseCount)
		{
			CPermanentUI.getPerInstance.newWarningTimeLayer(TextClientInfo.GetIns.GetText("300020"));
			return;
		}
		CPermanentUI.getPerInstance.upSound("thy");
        CPermanentUI.getPerInstance.upSound("gameAtk");

		CPermanentUI.getPerInstance.iRoleTyhTempCount=iUseCount;
        obj_ButtonTx.SetActive(true);
        buton_Go.isEnabled = false;
		objNoKey.SetActive(true);
        Invoke("upAtkan", 0.3f);
        Invoke("upBOnTx", 0.8f);
        obj_ButtonGoNoTx.SetActive(false);
	}

	public void cancelBlock(){
		buton_Go.isEnabled = true;
		objNoKey.SetActive(false);
		obj_ButtonGoNoTx.SetActive(true);
	}
	
	void upBOnTx()
	{
        obj_ButtonTx.SetActive(false);
	}
	
	/// <summary>
	/// Type 1 sets the pass flags and the level key before the move; types 0 and 2 only move, and
	/// any other value just hides the effect.
	/// </summary>
	void upAtkan()
	{
        obj_ButtonTx.SetActive(false);
        switch (iMapType)
        {
            case 0:
			case 2:
                CPermanentUI.getPerInstance.upMainMoveAtk();
                break;
            case 1:
                CPermanentUI.getPerInstance.bGoodOn = false;
                CPermanentUI.getPerInstance.bRunNext = true;
                AttributeData.GetIns.sLevel_UseKey = "999";
                CPermanentUI.getPerInstance.upMainMoveAtk(); 
                break;
        }
	}
	
	
	/** 
	 * @brief 等待时间
	 */	
	public void upMoveEnd()
	{
		obj_LzBob.SetActive(true);
		Invoke("upLzEnd",0.5f);
	}
	
	void upLzEnd()
	{
		GameLogic.Game_Level_Atk();
	}
	
	// 更新button事件
    public void upMapFor()
	{
        foreach (Transform child in sView.transform) 
		{
            CFormation_friIte cT= child.gameObject.GetComponent<CFormation_friIte>();
            cT.upAll();
        }
	}
	
	/** 
	 * @brief 刷新选择的龙
	 */	
    public void upKeyAn(string sMod)
    {
        // 先清除UI面板上的龙
        foreach (Transform child in obj_Dragon.transform) 
		{
            GameObject.Destroy(child.gameObject);
        }
		
        GameObject re=CPermanentUI.getPerInstance.getRes_Obj(sMod,obj_Dragon.transform);
    }
    
    /// <summary>
    /// Removes the displayed helper model when a friend item is deselected.
    /// </summary>
    public void upIsv()
	{
       foreach (Transform child in obj_Dragon.transform) 
		{
           GameObject.Destroy(child.gameObject);
       }
    }
}
