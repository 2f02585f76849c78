/*
 * Drives the battle result panel. Start adapts the star sprites for level key 2, clears the four
 * share flags, disables one button, plays the failure sound, and fills the text, stage score and
 * battle score labels. Buttons then go back to the menu (upMenu_0), retry for cost[1] stamina
 * (upMenu_1), or share, where upFx hides objToHide until the share-over event shows it again.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using System.Linq;

public class CReward_AtkEndSb : MonoBehaviour {
	/// <summary>
	/// 关卡名称
	/// </summary>
	public UILabel laber_AllName;
	//每场战斗获得的分数，暂时一场战斗的分数都放在这里
	public UILabel laber_Num_0;//一场战斗的分数
	public UILabel laber_Num_1;
	public UILabel laber_Num_2;
	public UILabel laber_Num_4;
	public UILabel laber_Num_5;
	public UILabel laber_Num_6;
	public List<UISprite> spr_XingList = new List<UISprite>();
	public List<GameObject> obj_List= new List<GameObject>();
	public UILabel laber_suggest;
	private int iExpCount = 0;
	private int iExpMax = 0;
	private int iExpAddCount = 0;
	private int iCount = 0;
	private int iCountMax = 5;
	public UISprite m_weixin;
	public UILabel m_labweixinTxt;
	public UISprite m_youke;
	public UILabel m_labYoukeTxt;
	public UILabel laber_UI_0;
	public UILabel laber_UI_1;
	public UILabel laber_UI_2;
	public UILabel laber_UI_3;
	public UISprite m_28MapAtlas;//28寸地图的Atlas
	public UISprite m_Game34Atlas;
	public UILabel m_shareText;
	GameObject obj_this = null;
	void Awake()
	{
		obj_this = this.gameObject;
	}
	void Start () {
		//根据不同的游戏id 设置不同的图片
		if (  AttributeData.GetIns.iLevel_UseKey == 2)
		{
			// For level key 2, every star sprite switches to the atlas of m_28MapAtlas;
			// SetXingListSprName later moves earned stars to m_Game34Atlas in the same mode.
			for (int i = 0; i < spr_XingList.Count; i++)
			{
				spr_XingList[i].atlas = m_28MapAtlas.atlas;
				spr_XingList[i].spriteName = "duigou1";
			}
		}
		AttributeData.GetIns.m_IsClickRightShare = false;
		AttributeData.GetIns.m_IsRightShareSuccess = false;
		AttributeData.GetIns.m_IsLeftShareSuccess = false;
		AttributeData.GetIns.m_IsClickLeftShare = false;
		// objToHide must hold at least two entries, with a UIButton on the second; that button
		// starts disabled with its normal sprite replaced.
		objToHide[1].GetComponent<UIButton>().isEnabled = false;
        objToHide[1].GetComponent<UIButton>().normalSprite = "backmenu (2)";

        m_shareText.effectColor = new Color(128.0f / 255.0f, 128.0f / 255.0f, 128.0f / 255.0f);
        m_shareText.color = new Color(39.0f / 255.0f, 39.0f / 255.0f, 39.0f / 255.0f);


		CPermanentUI.getPerInstance.upSound("atk_Failure");
		laber_UI_0.text = TextClientInfo.GetIns.GetText("300055");
		laber_UI_1.text = TextClientInfo.GetIns.GetText("300056");
		laber_UI_2.text = TextClientInfo.GetIns.GetText("300057");
		laber_UI_3.text = TextClientInfo.GetIns.GetText("300058");
		laber_suggest.text = TextClientInfo.GetIns.GetText("300060");
		newAddEqu();
	}

	public void upActEnd()
	{
		for (int i = 0; i < obj_List.Count; i++ )
		{
			obj_List[i].SetActive(true);
		}
	}

	//查看获得了多少星
	void upSSS(int iNum)
	{
        var stage_Data = AttributeData.GetIns.getGameLevel();
        // Each child of a star sprite must carry a UILabel, and stage_score needs at least as many
        // entries as spr_XingList, or this loop throws.
        for (int i = 0; i < spr_XingList.Count; i++)
        {
            foreach (Transform trans in spr_XingList[i].transform)
            {
                UILabel temp = trans.GetComponent<UILabel>();
                temp.text = stage_Data.stage_score[i];
            }
        }


			// list holds one flag per check. When every flag is 1, and also when list is empty
			// since 0 >= 0, all stars are marked.
			List<int> list = CPermanentUI.getPerInstance.get3SNum_List(iNum);
			{
				int i_Ture = 0;
				for (int i = 0; i < list.Count; i++)
				{
					if (list[i] == 1)
					{
						i_Ture++;
					}
				}
				if (i_Ture >= list.Count)
				{
					for (int i = 0; i < spr_XingList.Count; i++)
					{
						SetXingListSprName(spr_XingList[i]);
					}
				}
				else
				{
					// Otherwise flags at index 1 to 3 mark stars 0 to 2 and index 0 is ignored;
					// for example, [1,1,0,1] marks stars 0 and 2.
					for (int i = 0; i < list.Count; i++)
					{
						switch (i)
						{
							case 1:
								{
									if (list[i] == 1)
									{
										SetXingListSprName(spr_XingList[0]);
									}
								}
								break;
							case 2:
								{
									if (list[i] == 1)
									{
										SetXingListSprName(spr_XingList[1]);
									}
								}
								break;
							case 3:
								{
									if (list[i] == 1)
									{
										SetXingListSprName(spr_XingList[2]);
									}
								}
								break;
						}
					}
				}
			}
	}

	/// <summary>
	/// 设置星星状态
	/// </summary>
	/// <param name="item"></param>
	public void SetXingListSprName(UISprite item)
	{
		if ( AttributeData.GetIns.iLevel_UseKey == 2)
		{
			item.spriteName = "duigou";
			item.atlas = m_Game34Atlas.atlas;
		}
		else
		{
			item.spriteName = "roiwwo (40)";
		}
	}

	/// <summary>
	/// 新奖励结算
	/// </summary>
	void newAddEqu()
	{
        GameLevel data = AttributeData.GetIns.getGameLevel();

        // This loop runs over stage_score, so spr_XingList needs at least that many entries, and
        // each filled star is also made visible.
        for (int i = 0; i < data.stage_score.Count; i++)
        {
            foreach (Transform trans in spr_XingList[i].transform)
            {
                UILabel temp = trans.GetComponent<UILabel>();
                temp.text = data.stage_score[i];
            }
            spr_XingList[i].gameObject.SetActive(true);
        }


		// The total, fight score and labels 1 and 2 are written only when bMapGoNext is false;
		// labels 4 to 6 are zeroed in every case.
		if (!CPermanentUI.getPerInstance.bMapGoNext)
		{
			laber_AllName.text = BattleDataClass.awardData.score.ToString();
			laber_Num_0.text = BattleDataClass.playerData.fightScore.ToString();
			laber_Num_1.text = "0";
			laber_Num_2.text = "0";
		}
		laber_Num_4.text = "0";
		laber_Num_5.text = "0";
		laber_Num_6.text = "0";
	}

	public void upMenu_0()
	{
		// The tagged map panel is looked up after upMapToUI. bMapAtkRun is set and the panel
		// destroyed only if it exists, and upPanelAllBack(1) runs either way.
		CPermanentUI.getPerInstance.upMapToUI();
		GameObject mapCheck = GameObject.FindGameObjectWithTag("MapToUIPanel");
		if (mapCheck)
		{
			CPermanentUI.getPerInstance.bMapAtkRun = true;
			GameObject[] girds = GameObject.FindGameObjectsWithTag("MapMenu");
			Destroy(mapCheck);
		}
		CPermanentUI.getPerInstance.upPanelAllBack(1);
	}

	public void upMenu_1()
	{
        GameLevel data = AttributeData.GetIns.getGameLevel();
        // The retry price is cost[1], so the stage's cost list needs at least two entries; the
        // price is stored in iRoleTyhTempCount before deletAllData runs.
        if (AttributeData.GetIns.useRoleData.iUse_Physical >= data.cost[1])
		{
			CPermanentUI.getPerInstance.iRoleTyhTempCount = data.cost[1];
            // CancelInvoke and Invoke use method names as strings, so renaming upCountExp or
            // upDeletThis silently stops them.
            CancelInvoke("upCountExp");
			CPermanentUI.getPerInstance.bMapAtkRun = true;
			CPermanentUI.getPerInstance.deletAllData();
			CPermanentUI.getPerInstance.newDynamicLayer("Panel_LevelBack", false, "BackUp", "RUNBACK");
			if (CLevel_menu_C.Instanse != null)
			{
				CPermanentUI.getPerInstance.newDynamicLayer("Panel_Formation", false, "BackUp", "RUNBACK");
				CLevel_menu_C.Instanse.m_Jy_Button.gameObject.SetActive(false);
			}
            // upDeletThis runs 0.1 s later, after the layers above are opened. It removes the
            // tagged map panel if it is still present and opens Panel_Reward.
            Invoke("upDeletThis", 0.1f);
		}
		else
		{
			CPermanentUI.getPerInstance.newWarningLayer(TextClientInfo.GetIns.GetText("300020"), WarningLayerID.Determine, null, null, null);
		}
	}
	/// <summary>
	/// 切换到冲锋选择页面
	/// </summary>
    public void upMapToType()
    {
        CPermanentUI.getPerInstance.getRes_Obj("Panel_MapAtkTps_End", obj_this.transform);
    }

	void upDeletThis()
	{
		GameObject mapCheck = GameObject.FindGameObjectWithTag("MapToUIPanel");
		if (mapCheck)
		{
			Destroy(mapCheck);
		}
		CPermanentUI.getPerInstance.newDynamicLayer("Panel_Reward", false, "BackUp", null);
	}
	/// <summary>
	/// 分享
	/// </summary>
    [SerializeField]
    private GameObject[] objToHide;
	public void upFx()
	{
		// The handler is added before hiding so the share-over event can show objToHide again;
		// ShowObjForShare then removes itself, pairing each share with one restore.
		CPermanentUI.getPerInstance.OnShareImgShoreOverHandler += ShowObjForShare;
		for (int i = 0; i < objToHide.Length; i++)
		{
			objToHide[i].SetActive(false);
		}

		CPermanentUI.getPerInstance.upShareNum(ShareID.atkRun);
	}
	public void ShowObjForShare()
	{
		for (int i = 0; i < objToHide.Length; i++)
		{
			objToHide[i].SetActive(true);
		}
		CPermanentUI.getPerInstance.OnShareImgShoreOverHandler -= ShowObjForShare;
	}


	private void SetWeixinShowUI()
	{
        if (AttributeData.GetIns.weixin_vip != 0)
        {
            string stringtext = GameData.baseConfig["qip_gold_extend"];

            string[] qip_infoarray = stringtext.Split(';');
            string[] qip_info = qip_infoarray[2].Split('|');
            // Reads the third ';'-separated entry of qip_gold_extend and scales its second '|'
            // field to a percentage: with the entry "x|0.1", the label shows 10.
            float weixintQipAdd = float.Parse(qip_info[1]) * 100;

            m_labweixinTxt.text = string.Format(TextClientInfo.GetIns.GetText("100050"), weixintQipAdd);
            m_weixin.gameObject.SetActive(true);
        }
	}


	private void SetYoukeShowUI()
	{
		if (GameData.platform == "5")
		{
			string qipstring = GameData.baseConfig["qip_gold_extend"];
			string[] qip_infoarray = qipstring.Split(';');
            string[] qip_info = qip_infoarray[3].Split('|');
			float youketQipAdd = float.Parse(qip_info[1]) * 100;

			
			m_labYoukeTxt.text = string.Format(TextClientInfo.GetIns.GetText("300150"), youketQipAdd);
			m_youke.gameObject.SetActive(true);
		}
	}
}
