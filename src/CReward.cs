/*
 * Fills and drives a stage-detail popup for the level currently selected in AttributeData. At
 * Start it reads the stage's progress from CPermanentUI.getMapSeLevel and the level definition
 * from AttributeData.getGameLevel, then fills labels, star sprites, the boss portrait and a row of
 * reward buttons. Challenge levels get other titles, check-mark stars and a flip-card reward
 * button in place of the sweep counter. The public button handlers check stamina, sweep results
 * and VIP allowances, then start a battle, a 1-time or N-time sweep, a daily-attempt refresh or a
 * challenge reward claim, mostly through confirmation dialogs. iTyMax and bAtkNumOn are set during
 * setup and read later by these handlers.
 */
using UnityEngine;
using System.Collections.Generic;
using proto_file.game.dragon;
using System.Text;

public class CReward : MonoBehaviour
{
	// Use this for initialization
	void Awake ()
	{
		// Awake runs before Start, so anim is cached before upChlid or upAtkan can need it.
		obj_this = this.gameObject;
		anim = obj_this.GetComponent<Animator>();
	}

	void Start ()
	{
		upChlid();
	}

	/// <summary>
	/// Repeats the whole panel setup by calling upChlid again.
	/// </summary>
	void upStopTime()
	{
		upChlid();
	}

	/// <summary>
	/// Builds every visible part of the panel. It rereads stage and level data on each call and
	/// keeps only iTyMax and bAtkNumOn for later handlers.
	/// </summary>
	void upChlid()
	{
		CPermanentUI.getPerInstance.newEqu_SwNum();

		// 扫荡的次数
		StageInfo game = CPermanentUI.getPerInstance.getMapSeLevel(null);

		if(AttributeData.GetIns.iLevel_UseKey == (int)ELEVELTYPE.CHALLENGE_LEVEL)
		{
			for (int i = 0; i < spr_XingList.Count; i++)
			{
				// Every star is first given m_28MapAtlas's atlas and this fixed sprite. upSSS,
				// called further down, may then swap earned stars through SetXingListSprName.
				spr_XingList[i].atlas = m_28MapAtlas.atlas;
				spr_XingList[i].spriteName = "duigou1";
			}

			// 设置翻牌按钮的显示状态
			if(AttributeData.GetIns.m_IsGetChallengePerfectReward)
			{
				// The flip-card button appears only while the perfect reward is unclaimed. Once it
				// has been claimed, the label takes its place.
				m_ChallengeRewardBtn.SetActive(false);
				m_ChallengeRewardBtnLab.gameObject.SetActive(true);
			}
			else
			{
				m_ChallengeRewardBtn.SetActive(true);
				m_ChallengeRewardBtnLab.gameObject.SetActive(false);
			}

			// 设置扫荡次数的隐藏
			m_FightCountUI.SetActive(false);
			m_title1.spriteName = "gamelevelnamesk3";
			m_title2.spriteName = "gamelevelnamesk4";
			if(AttributeData.GetIns.m_ChallengeLevelPerfect)
			{
				m_PerfectIcon.gameObject.SetActive(true);
			}
			else
			{
				m_PerfectIcon.gameObject.SetActive(false);
			}
		}
		else
		{
			// Non-challenge levels never show the reward button.
			m_ChallengeRewardBtn.SetActive(false);
		}

		// When no attempts remain, the Go button is swapped for the refresh button and the next
		// refresh price is shown.
		if(game.times <= 0)
		{
			buton_Go.gameObject.SetActive(false);
			m_Btn_refresh.gameObject.SetActive(true);
			string strMoneyList = GameData.baseConfig["stage_refresh_cost"];

			// Entries are separated by ';' and fields by '|'. Field 1 is an item type, field 2 a
			// coin type and field 3 the amount.
			string[] strMoneyListOne = strMoneyList.Split(';');
			int iCount = AttributeData.GetIns.GetVipDic(AttributeData.GetIns.VipLevel).stage_refresh;
			int iTempCount = game.freshtimes;
			// Clamps the index to the last entry. With three entries and freshtimes 5, entry 2's
			// price is reused.
			if(iTempCount >= strMoneyListOne.Length)
			{
				iTempCount = strMoneyListOne.Length - 1;
			}
			string[] sComSum = strMoneyListOne[iTempCount].Split('|');

			int iAtkCount = iCount-game.freshtimes;
			int iTy = int.Parse(sComSum[1]);
			int iCountToMoney = int.Parse(sComSum[3]);

			string strMoneyIcon = null;
			ItemType tyPeIte = (ItemType)iTy;
			switch(tyPeIte)
			{
			case ItemType.Coin: strMoneyIcon = GameData.me.Coins[(CoinType)int.Parse(sComSum[2])].Icon; break;
			}
			m_money.text = iCountToMoney.ToString();
		}

		// 星级
		if(game.grade != 0)
		{
			upSSS(game.grade);

            // A grade of 15 or more forces the shared m_StartNum to 3, which also gates the sweep
            // buttons here and in upMapToAtkNum.
            if (game.grade >= 15)
			{
                AttributeData.GetIns.m_StartNum = 3;
			}

			// The N-sweep button needs more than one attempt left, three stars, and a level key
			// other than 2.
			if(game.times > 1 && AttributeData.GetIns.m_StartNum >= 3 && AttributeData.GetIns.iLevel_UseKey != 2)
			{
				button_10.gameObject.SetActive(true);
			}
            if (AttributeData.GetIns.m_StartNum >= 3 && AttributeData.GetIns.iLevel_UseKey != 2)
			{
				button_1.gameObject.SetActive(true);
			}

			// The same label is written again at the end of this method with the computed sweep
			// count.
			laber_ListAll[9].text = string.Format(TextClientInfo.GetIns.GetText("300021"),game.times);
		}

		// Hides the level-map menu's UI behind this panel.
		upMenu(false);

		// 显示文字
		GameLevel mapLevel = AttributeData.GetIns.getGameLevel();

		laber_ListAll[8].text = mapLevel.name;
		// The same cost value is stored in iTyMax below and charged per run by the handlers.
		laber_ListAll[0].text = mapLevel.cost[1].ToString();

		// The portrait and boss labels stay hidden unless monster_show is set and its resource
		// loads as a GameObject.
		if(mapLevel.monster_show != "0")
		{
			GameObject mon_show = CPermanentUI.getPerInstance.getObjData(mapLevel.monster_show) as GameObject;
			if(mon_show)
			{
				texture_role.mainTexture = mon_show.GetComponent<UITexture>().mainTexture;
				texture_role.gameObject.SetActive(true);
				objBossSm.SetActive(true);
				laber_ListAll[6].text = mapLevel.monster_name;
				laber_ListAll[7].text = mapLevel.monster_element;
			}
		}

		// Label 1+i and star i are used for each score entry, so stage_score must not be longer
		// than spr_XingList or than labels 1–3.
		for (int i = 0; i < mapLevel.stage_score.Count; i++) 
		{
			laber_ListAll[1 + i].text = mapLevel.stage_score[i];
			spr_XingList[i].gameObject.SetActive(true);

		}

		// The integer division selects the stage group. For example, 212345 / 100000 = 2 takes
		// this branch, while 112345 gives 1 and takes the else branch.
		if(game.copyid / 100000 == 2 || game.copyid / 100000 == 3)
		{
			laber_ListAll[4].text = game.times.ToString() + "/" + mapLevel.daily_num.ToString();
			if(game.times <= 1)
			{
				button_10.gameObject.SetActive(false);
			}
			// With no attempts left, all sweep buttons are hidden and bAtkNumOn is set, so
			// upMenu_Map follows its attempts-spent path.
			if(game.times <= 0)
			{
				obj_ButtonTx.SetActive(false);
				button_10.gameObject.SetActive(false);
				button_1.gameObject.SetActive(false);
				bAtkNumOn = true;
			}
			laber_ListAll[4].gameObject.SetActive(true);
            if (AttributeData.GetIns.iLevel_UseKey != (int)ELEVELTYPE.CHALLENGE_LEVEL)
            {
                laber_ListAll[4].gameObject.transform.parent.gameObject.SetActive(true);
            }
		}
		else
		{
			// Label 5 is hidden only for stages without a grade.
			if(game.grade == 0) laber_ListAll[5].gameObject.SetActive(false);
			laber_ListAll[4].gameObject.SetActive(false);
			laber_ListAll[4].gameObject.transform.parent.gameObject.SetActive(false);
		}

		laber_ListAll[5].text = TextClientInfo.GetIns.GetText("300024") + CPermanentUI.getPerInstance.iRewardCount.ToString();
		// iTyMax is the per-run stamina cost checked by upMenu_Map and multiplied by the sweep
		// count in the sweep handlers.
		iTyMax = mapLevel.cost[1];

		// 显示物品,预计产出
		upViewEqu(mapLevel);

		// The default N-sweep count is 10. If the VIP level allows repeat sweeps, it is min(times,
		// 10), so 7 attempts give 7 and 14 give 10. Elite levels then use times uncapped, so 14
		// stays 14.
		int iTimesCount = 10;
		if(AttributeData.GetIns.GetVipDic(AttributeData.GetIns.VipLevel).is_sweep_repeat != 0)
		{
			iTimesCount = game.times;
			if(iTimesCount > 10) iTimesCount = 10;
		}

		// 设置扫荡按钮上的扫荡次数
		if(AttributeData.GetIns.iLevel_UseKey == (int)ELEVELTYPE.ELITE_LEVEL)
		{
			iTimesCount = game.times;
		}

		laber_ListAll[9].text = string.Format(TextClientInfo.GetIns.GetText("300021"),iTimesCount);
		// The single-sweep label always shows 1.
		iTimesCount = 1;
		laber_ListAll[10].text = string.Format(TextClientInfo.GetIns.GetText("300021"),iTimesCount);
	}

	/// <summary>
	/// Restores the attack state: Go is visible, refresh is hidden, the counter and sweep buttons
	/// are redrawn, and bAtkNumOn is cleared. Unlike upChlid, the VIP count here is not capped at
	/// 10, and common levels reset it to 10.
	/// </summary>
	public void upMapToAtkNum()
	{
		buton_Go.gameObject.SetActive(true);
		m_Btn_refresh.gameObject.SetActive(false);
		// 扫荡的次数
		StageInfo game = CPermanentUI.getPerInstance.getMapSeLevel(null);
		GameLevel mapLevel = AttributeData.GetIns.getGameLevel();
		laber_ListAll[4].text = game.times.ToString() + "/" + mapLevel.daily_num.ToString();
        if (AttributeData.GetIns.m_StartNum >= 3)
		{
			button_1.gameObject.SetActive(true);
		}
        // The N-sweep button needs daily_num above 1, iRewardCount above 1, and three stars.
        if (mapLevel.daily_num > 1 && CPermanentUI.getPerInstance.iRewardCount > 1 && AttributeData.GetIns.m_StartNum >= 3)
		{
			button_10.gameObject.SetActive(true);
		}
		bAtkNumOn = false;

		int iTimesCount = 10;
		if(AttributeData.GetIns.GetVipDic(AttributeData.GetIns.VipLevel).is_sweep_repeat != 0)
		{
			iTimesCount = game.times;
		}

		// 设置扫荡按钮上的扫荡次数
		if(AttributeData.GetIns.iLevel_UseKey == (int)ELEVELTYPE.ELITE_LEVEL)
		{
			iTimesCount = game.times;
		}
		else if(AttributeData.GetIns.iLevel_UseKey == (int)ELEVELTYPE.COMMON_LEVEL)
		{
			iTimesCount = 10;
		}

		laber_ListAll[9].text = string.Format(TextClientInfo.GetIns.GetText("300021"),iTimesCount);
	}
	
	void upMapReset()
	{
		// Sends the attempt-reset request for the current level key. This method is the confirm
		// callback of the dialog in BtnRefreshAtkTime.
		GameLogic.upResetAtkTimesRequest(AttributeData.GetIns.sLevel_UseKey);
	}

	/// <summary>
	/// Spawns one Button_RewardIte under sprAddBack for each award entry; challenge levels use
	/// Challenge_award_show. Each entry is "type|id|count". An entry without '|' is used directly
	/// as the sprite name. The icon and border children are styled from the entry, and the buttons
	/// are laid out in a row.
	/// </summary>
	void upViewEqu(GameLevel mapLevel)
	{
		// 物品列表
		List<string> sls = new List<string>();
        if (AttributeData.GetIns.iLevel_UseKey != (int)ELEVELTYPE.CHALLENGE_LEVEL)
		{
			sls.AddRange(mapLevel.award_show);
		}
		else
		{
			sls.AddRange(mapLevel.Challenge_award_show);
		}

		for (int i = 0; i < sls.Count; i++) 
		{
			GameObject objPlante = CPermanentUI.getPerInstance.getRes_Obj("Button_RewardIte",sprAddBack.transform);
			objPlante.transform.localScale = new Vector3(0.8f,0.8f,1.0f);
			CReward_ButtonIte buttonIte = objPlante.GetComponent<CReward_ButtonIte>();

			string[] sAll = sls[i].Split('|');
			ItemDataClass itemData = null;
			foreach(Transform objItem in objPlante.transform)
			{
                // Only challenge levels show the background child and the count label, taken from
                // field 2.
                if (AttributeData.GetIns.iLevel_UseKey == (int)ELEVELTYPE.CHALLENGE_LEVEL)
				{
					if(objItem.name == "SpriteBg")
					{
						UISprite sprBg = objItem.GetComponent<UISprite>();
						sprBg.gameObject.SetActive(true);
					}
					
					if(objItem.name == "LabelNum")
					{
						UILabel labNum = objItem.GetComponent<UILabel>();
						labNum.gameObject.SetActive(true);
						labNum.text = sAll[2].ToString();
					}
				}

				// For the icon, Coin uses the coin's Icon and Equipment leaves the name null. Any
				// other type looks up ItemDataClass for its icon and name. The name is then mapped
				// through getSprName before the atlas lookup.
				if(objItem.name == "Sprite")
				{
					UISprite sprDi = objItem.GetComponent<UISprite>();
					if(sAll.Length > 1)
					{
						string sprName = null;
						buttonIte.sID = sAll[1];
						buttonIte.iTypeID = (ItemType)int.Parse(sAll[0]);

						switch(buttonIte.iTypeID)
						{
						case ItemType.Coin: sprName = GameData.me.Coins[(CoinType)int.Parse(sAll[1])].Icon; break;
						case ItemType.Equipment:
							break;
						default: 
							itemData = new ItemDataClass(int.Parse(sAll[1])); 
							if(itemData != null) 
							{
								sprName = itemData.Icon;
								buttonIte.sName = itemData.Name;
							}
							break;
						}
						string resName = CPermanentUI.getPerInstance.getSprName(sprName);
						sprDi.atlas	= CPermanentUI.getPerInstance.getAtlas(resName);
						sprDi.spriteName = resName;
					}
					else
					{
						string resName = CPermanentUI.getPerInstance.getSprName(sls[i]);
						sprDi.atlas = CPermanentUI.getPerInstance.getAtlas(resName);
						sprDi.spriteName = resName;
					}
				}

				// The border follows the same type rules but uses Border and skips getSprName.
				if(objItem.name == "Background")
				{
					UISprite sprDi = objItem.GetComponent<UISprite>();
					if(sAll.Length > 1)
					{
						string sprName = null;
						buttonIte.sID = sAll[1];
						buttonIte.iTypeID = (ItemType)int.Parse(sAll[0]);

						switch(buttonIte.iTypeID)
						{
						case ItemType.Coin: sprName = GameData.me.Coins[(CoinType)int.Parse(sAll[1])].Border; break;
						case ItemType.Equipment:
							break;
						default: 
							itemData = new ItemDataClass(int.Parse(sAll[1])); 
							if(itemData != null) 
							{
								sprName = itemData.Border;
								buttonIte.sName = itemData.Name;
							}
							break;
						}
						sprDi.atlas = CPermanentUI.getPerInstance.getAtlas(sprName);
						sprDi.spriteName = sprName;
					}
					else
					{
						sprDi.atlas	= CPermanentUI.getPerInstance.getAtlas(sls[i]);
						sprDi.spriteName = sls[i];
					}
				}
			}

			BoxCollider boxAll = objPlante.GetComponent<BoxCollider>();
			// Buttons are spaced by scaled collider width plus 5. For example, a width of 100
			// gives a step of 85, so the buttons sit at x = -220, -135, -50.
			objPlante.transform.localPosition = new Vector3(-220.0f + (boxAll.size.x*objPlante.transform.localScale.x + 5.0f) * i,-2.45f,0.0f);
		}
	}

	/// <summary>
	/// Lights stars from the flag list returned by get3SNum_List. If every flag is 1, including an
	/// empty list where 0 &gt;= 0, all stars are lit. Otherwise flag i for i in 1–3 lights star
	/// i−1. For example, [1,1,0,1] lights stars 0 and 2.
	/// </summary>
	void upSSS(int iNum)
	{
		List<int> aa = CPermanentUI.getPerInstance.get3SNum_List(iNum);
		int iCountCheck = 0;
		for (int i = 0; i < aa.Count; i++) 
		{
			if(aa[i] == 1)
			{
				iCountCheck += 1;
			}
		}

		if(iCountCheck >= aa.Count)
		{
			for (int i = 0; i < spr_XingList.Count; i++) 
			{
				SetXingListSprName(spr_XingList[i]);
			}
		}
		else
		{
			for (int i = 0; i < aa.Count; i++) 
			{
				int j = i;
				switch(j)
				{
				case 1:	if(aa[i] == 1) {SetXingListSprName(spr_XingList[0]); } break;
				case 2:	if(aa[i] == 1) {SetXingListSprName(spr_XingList[1]); } break;
				case 3:	if(aa[i] == 1) {SetXingListSprName(spr_XingList[2]); } break;
				}
			}
		}
	}

	/// <summary>
	/// Challenge levels get the check sprite from m_Game34Atlas. Other levels change only the
	/// sprite name within the star's current atlas.
	/// </summary>
	public void SetXingListSprName(UISprite item)
	{
		if(AttributeData.GetIns.iLevel_UseKey == (int)ELEVELTYPE.CHALLENGE_LEVEL)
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
	/// Requires current stamina of at least iTyMax; otherwise it opens the buy-stamina flow. With
	/// attempts spent and VIP below 1, a VIP prompt with the gold amount is shown when
	/// Stage_refresh reports one.
	/// </summary>
	public void upMenu_Map()
	{
		if(AttributeData.GetIns.useRoleData.iUse_Physical >= iTyMax)
		{
			if(bAtkNumOn)
			{
				if(AttributeData.GetIns.VipLevel < 1)
				{
					VipInfoDataClass m_vipInfoData = new VipInfoDataClass(AttributeData.GetIns.VipLevel);

					int iGold = 0;
					if(m_vipInfoData.Stage_refresh(out iGold))
					{
						StringBuilder strb = new StringBuilder();
						strb.AppendFormat(TextClientInfo.GetIns.GetText("500144"), iGold);
						CPermanentUI.getPerInstance.newWarningLayer(strb.ToString(), WarningLayerID.VIP, GameLogic.OpenVipPanel);
					}
					return;
				}

				StageInfo game = CPermanentUI.getPerInstance.getMapSeLevel(null);
				string strMoneyList = GameData.baseConfig["stage_refresh_cost"];
				string[] strMoneyListOne = strMoneyList.Split(';');
				
			}
			else
			{
				// Stores the cost, disables Go and shows objNoKey. It then plays the exit
				// animation; the formation panel opens later from upMoveActEnd.
				CPermanentUI.getPerInstance.iRoleTyhTempCount = iTyMax;
				buton_Go.isEnabled = false;
				objNoKey.SetActive(true);

				upAtkan();
				obj_ButtonGoNoTx.SetActive(false);
			}
		}
		else
		{
			GameLogic.OpenBuyPhysical();
		}
	}

	void upAtkan()
	{
		// bStOnEnd makes upMoveActEnd open Panel_Formation only after this trigger has been fired.
		anim.SetTrigger("stopToAct_0");
		bStOnEnd = true;
	}

	void upMoveActEnd()
	{
		if(bStOnEnd)
		{
			CPermanentUI.getPerInstance.newDynamicLayer("Panel_Formation",false);
		}
	}

	/// <summary>
	/// Computes the N-sweep count with the same rules as upChlid, including the common-level reset
	/// to 10. It then branches on gReawrdNum's result for that count and total stamina.
	/// </summary>
	public void upMenu_10Atk()
	{
		StageInfo game = CPermanentUI.getPerInstance.getMapSeLevel(null);

		// 扫荡10次
		int iNextCount = 10;
		if(AttributeData.GetIns.GetVipDic(AttributeData.GetIns.VipLevel).is_sweep_repeat != 0)
		{
			iNextCount = game.times;
			if(iNextCount > 10) iNextCount = 10;
			laber_ListAll[9].text = string.Format(TextClientInfo.GetIns.GetText("300021"),iNextCount);
		}

		// 设置扫荡按钮上的扫荡次数
		if(AttributeData.GetIns.iLevel_UseKey == (int)ELEVELTYPE.ELITE_LEVEL)
		{
			iNextCount = game.times;
		}
		else if(AttributeData.GetIns.iLevel_UseKey == (int)ELEVELTYPE.COMMON_LEVEL)
		{
			iNextCount = 10;
		}

		int iClick10 = CPermanentUI.getPerInstance.gReawrdNum(iNextCount,iTyMax * iNextCount);

		switch(iClick10)
		{
		case 0:
			// wipe_item_price is "type|id|price".
			string[] string_c = GameData.baseConfig["wipe_item_price"].Split('|');
			List<costClass> costs = new List<costClass>();
			costClass isitem = new costClass();
			isitem.id = int.Parse(string_c[1]);
			isitem.type = (ItemType)int.Parse(string_c[0]);
			int rMoney = int.Parse(string_c[2]);
			// Only the part not covered by iReawrdNumTemp is priced. For example, a count of 10, 4
			// covered and a price of 2 give 6 extra for 12.
			int iNextCountTemp = iNextCount - CPermanentUI.getPerInstance.iReawrdNumTemp;
			isitem.count = iNextCountTemp* rMoney;
			costs.Add(isitem);
			int iMoney = GameData.me.Coins[CoinType.Diamond].Count;
			ItemClassBase outcost = null;

			// Both dialogs show the price. Confirming runs VipCheckSweep when the cost is
			// affordable, or WarningNoDiamond with the lacking item when it is not.
			if(GameLogic.Client.CheckCostEnough(costs, out outcost))
			{
				CPermanentUI.getPerInstance.newWarningLayer(string.Format(TextClientInfo.GetIns.GetText("300029"),iNextCountTemp,iNextCountTemp * rMoney), WarningLayerID.SpecialAndDetermine,()=>{VipCheckSweep(iNextCount);});

			}
			else
			{
				CPermanentUI.getPerInstance.newWarningLayer(string.Format(TextClientInfo.GetIns.GetText("300029"),iNextCountTemp,iNextCountTemp * rMoney), WarningLayerID.SpecialAndDetermine,()=>{WarningNoDiamond(outcost);});
			}
			break;
		case 1:
			// Result 1 shows a notice whose confirm opens layer "11|1".
			CPermanentUI.getPerInstance.newWarningLayer(TextClientInfo.GetIns.GetText("300020"),WarningLayerID.Determine,()=>{CPermanentUI.getPerInstance.upLayerUp("11|1");});
			break;
		case 2:
			VipCheckSweep(iNextCount);
			break;
		}
	}

	/// <summary>
	/// Sweeps count times when Is_sweep_repeat returns false; otherwise it shows a VIP prompt.
	/// </summary>
	public void VipCheckSweep(int count)
	{
		VipInfoDataClass m_vipInfoData = new VipInfoDataClass(AttributeData.GetIns.VipLevel);

		int iYouNum = 0;
		if(!m_vipInfoData.Is_sweep_repeat(out iYouNum))
		{
			GameLogic.Game_SweepEnd(count);
		}
		else
		{
			CPermanentUI.getPerInstance.newWarningLayer(string.Format(TextClientInfo.GetIns.GetText("500149",iYouNum)), WarningLayerID.VIP, GameLogic.OpenVipPanel);
		}
	}
	
	/// <summary>
	/// 按扫荡按钮
	/// </summary>
	public void upMenu_1Atk()
	{
		// 扫荡1次
		int iNextCount = 1;
		// Single sweep: the price is charged once, without subtracting iReawrdNumTemp, and every
		// path calls Game_SweepEnd without the VIP check.
		int iClick1 = CPermanentUI.getPerInstance.gReawrdNum(iNextCount,iTyMax * iNextCount);
		switch(iClick1)
		{
		case 0:
			string[] strings = GameData.baseConfig["wipe_item_price"].Split('|');
			List<costClass> costs = new List<costClass>();
			costClass isitem = new costClass();
			isitem.id = int.Parse(strings[1]);
			isitem.type = (ItemType)int.Parse(strings[0]);
			int rMoney = int.Parse(strings[2]);
			isitem.count = rMoney;
			costs.Add(isitem);
			ItemClassBase outcost = null;

			if(GameLogic.Client.CheckCostEnough(costs, out outcost))
			{
				CPermanentUI.getPerInstance.newWarningLayer(string.Format(TextClientInfo.GetIns.GetText("300029"),iNextCount,iNextCount * rMoney), WarningLayerID.SpecialAndDetermine,()=>{GameLogic.Game_SweepEnd(iNextCount);});
			}
			else
			{
				CPermanentUI.getPerInstance.newWarningLayer(string.Format(TextClientInfo.GetIns.GetText("300029"),iNextCount,iNextCount * rMoney), WarningLayerID.SpecialAndDetermine,()=>{WarningNoDiamond(outcost);});
			}
			break;
		case 1:
			CPermanentUI.getPerInstance.newWarningLayer(TextClientInfo.GetIns.GetText("300020"),WarningLayerID.Determine,()=>{CPermanentUI.getPerInstance.upLayerUp("11|1");});
			break;
		case 2:
			GameLogic.Game_SweepEnd(iNextCount);
			break;
		}
	}

	public void WarningNoDiamond(ItemClassBase cost)
	{
		// The lacking item's name is prepended to text 100001.
		CPermanentUI.getPerInstance.newWarningLayer(cost.Name + TextClientInfo.GetIns.GetText("100001"),WarningLayerID.Determine,null);
	}

	/// <summary>
	/// Once freshtimes reaches the VIP refresh allowance, it shows a VIP prompt with gold or a
	/// timed warning and stops. Otherwise it prices the refresh as upChlid does and opens a Reset
	/// dialog whose confirm calls upMapReset.
	/// </summary>
	public void BtnRefreshAtkTime()
	{
		StageInfo game = CPermanentUI.getPerInstance.getMapSeLevel(null);

		if(game.freshtimes >= AttributeData.GetIns.GetVipDic(AttributeData.GetIns.VipLevel).stage_refresh)
		{
			VipInfoDataClass m_vipInfoData = new VipInfoDataClass(AttributeData.GetIns.VipLevel);

			int iGold = 0;
			if(!m_vipInfoData.Stage_refresh(out iGold))
			{
				CPermanentUI.getPerInstance.newWarningTimeLayer(TextClientInfo.GetIns.GetText("500145"));
			}
			else
			{
				StringBuilder strb = new StringBuilder();
				strb.AppendFormat(TextClientInfo.GetIns.GetText("500144"), iGold);
				CPermanentUI.getPerInstance.newWarningLayer(strb.ToString(), WarningLayerID.VIP, GameLogic.OpenVipPanel);
			}

			return;
		}

		string strMoneyList = GameData.baseConfig["stage_refresh_cost"];
		string[] strMoneyListOne = strMoneyList.Split(';');

		int iCount = AttributeData.GetIns.GetVipDic(AttributeData.GetIns.VipLevel).stage_refresh;

		int iTempCount = game.freshtimes;
		if(iTempCount >= strMoneyListOne.Length)
		{
			iTempCount = strMoneyListOne.Length - 1;
		}

		string[] sComSum = strMoneyListOne[iTempCount].Split('|');

		// Refreshes left for today. An allowance of 3 with 1 used shows 2 of 3.
		int iAtkCount = iCount-game.freshtimes;
		int iTy = int.Parse(sComSum[1]);
		int iCountToMoney = int.Parse(sComSum[3]);

		string strMoneyIcon = null;
		ItemType tyPeIte = (ItemType)iTy;
		switch(tyPeIte)
		{
		case ItemType.Coin: strMoneyIcon = GameData.me.Coins[(CoinType)int.Parse(sComSum[2])].Icon; break;
		}
		CPermanentUI.getPerInstance.newWarningLayer(TextClientInfo.GetIns.GetText("300108")+ iCountToMoney.ToString() + "|" + strMoneyIcon + "|" + TextClientInfo.GetIns.GetText("300109") + AttributeData.GetIns.VipLevel.ToString() +TextClientInfo.GetIns.GetText("300110") + TextClientInfo.GetIns.GetText("300111") + iAtkCount.ToString() + TextClientInfo.GetIns.GetText("300112") + "/" + iCount.ToString() + TextClientInfo.GetIns.GetText("300112") + ")", WarningLayerID.Reset, upMapReset);
	}

	void upMenu(bool bOn)
	{
		// Does nothing when no object tagged MapLayer exists.
		GameObject objMap = GameObject.FindGameObjectWithTag("MapLayer");
		if(objMap)
		{
			CLevel_menu_C levelSc = objMap.GetComponent<CLevel_menu_C>();
			levelSc.IsShowUI(false);
		}
	}

	void BackUp()
	{
		upMenu(false);
	}

	public void GetChallengeReward()
	{
		// The claim is sent only for a perfect run not yet claimed; otherwise a timed warning is
		// shown.
		if(AttributeData.GetIns.m_ChallengeLevelPerfect && !AttributeData.GetIns.m_IsGetChallengePerfectReward)
		{
			GameLogic.GetChallengeAward(int.Parse(AttributeData.GetIns.sLevel_UseKey));
		}
		else
		{
			CPermanentUI.getPerInstance.newWarningTimeLayer(TextClientInfo.GetIns.GetText("300001"));
		}
	}

	/// <summary>
	/// Marks the perfect reward as claimed on the panel, on the clicked level item, and on every
	/// stage entry whose copyid matches. It then opens the Reward dialog, whose callback shows the
	/// claimed label.
	/// </summary>
	public void SetChallengeRewardStatus(int stageId, List<List<CReward_Data>> awardslist)
	{
		m_PerfectIcon.gameObject.SetActive(true);
		m_ChallengeRewardBtn.SetActive(false);
		AttributeData.GetIns.m_ClickLevelItem.m_IsGetPerfectReward = true;

		for(int i = 0; i < AttributeData.GetIns.sInfoGameLevel_List.Count; i ++)
		{
			if(AttributeData.GetIns.sInfoGameLevel_List[i].copyid == stageId)
			{
				AttributeData.GetIns.sInfoGameLevel_List[i].have_received = true;
			}
		}

		CPermanentUI.getPerInstance.newWarningLayer(string.Empty, 
		                                            WarningLayerID.Reward, 
		                                            ()=>{
														m_ChallengeRewardBtnLab.gameObject.SetActive(true);
													},
		                                            null,
		                                            awardslist);
	}

	/// <summary>
	/// Per-run stamina cost taken from cost[1] in upChlid.
	/// </summary>
	int			iTyMax;
	private GameObject obj_this;
	public List<UISprite> spr_XingList = new List<UISprite>();
	/// <summary>
	/// Indices used: 0 cost, 1–3 scores, 4 attempts, 5 reward count, 6–7 monster, 8 name, 9
	/// N-sweep, 10 single sweep, so at least 11 labels are required.
	/// </summary>
	public List<UILabel> laber_ListAll = new List<UILabel>();
	public UIButton buton_Go;
	public GameObject obj_ButtonTx;
	public GameObject obj_ButtonGoNoTx;
	public UIButton button_10;
	public UIButton button_1;
	public UISprite sprAddBack;
	private Animator anim; 
	/// <summary>
	/// Set only by upAtkan; gates the formation panel in upMoveActEnd.
	/// </summary>
	private bool bStOnEnd;
	public UITexture texture_role;
	public GameObject objBossSm;
	public GameObject objNoKey;
	public UIButton m_Btn_refresh;
	public UILabel m_money;
	public UISprite m_PerfectIcon;

	public UISprite m_title1;
	public UISprite m_title2;

	public GameObject m_ChallengeRewardBtn;
	public UILabel m_ChallengeRewardBtnLab;
	/// <summary>
	/// Used only as the atlas source for the default star sprites.
	/// </summary>
	public UISprite m_28MapAtlas;
	public UISprite m_Game34Atlas;
	public GameObject m_FightCountUI;

	/// <summary>
	/// True while daily attempts are spent. It is set in upChlid and cleared in upMapToAtkNum.
	/// </summary>
	bool bAtkNumOn ;
}
