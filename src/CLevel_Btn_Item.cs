/*
 * Shows one level button on the level map and records the chosen level when it is clicked.
 * SetChapData fills the name, boss art and stars from a GameLevel and the player's cleared-level
 * list in AttributeData. When iLevel_UseKey is 2 (perfect challenge), stars are hidden and a
 * perfect badge is used instead. ClickIntoLevel writes the level id, star value and perfect flags
 * into AttributeData, opens Panel_Reward, and hooks the map's ShowBackUI to the back event. Init
 * resets the button to a disabled, empty look.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class CLevel_Btn_Item : MonoBehaviour
{
	public UILabel m_LevelIdNum;
	public UILabel m_level_Name;
	public string m_sLevelId;

	public UISprite m_BossBg;
	public GameObject m_BossTexiao;
	public GameObject m_XingxingObj;
	public GameObject m_CurrLevelTipsPic;
	public UIButton m_BtnClick;

	public UISprite m_SpriteXing1;
	public UISprite m_SpriteXing2;
	public UISprite m_SpriteXing3;

	public int m_xingNum;

	public UISprite m_PerfectIcon;
	public bool m_IsPerfect;
	public bool m_IsGetPerfectReward;
	public bool m_IsPerfectAnimator;
	public Animator m_PerfectAnimator;

	public void SetChapData (string NumId, GameLevel data)
	{
		m_LevelIdNum.text = NumId;
		m_level_Name.text = data.name;
		m_sLevelId = data.id;

		m_BossBg.spriteName = data.boss_Icon;
		m_BtnClick.normalSprite = data.boss_Icon;
        // A first boss id other than "0" marks a boss level: the effect is turned on and the
        // number label is hidden.
        if (data.boss_id_array[0] != "0")
        {
            m_BossTexiao.SetActive(true);
            m_LevelIdNum.gameObject.SetActive(false);
        }
        else
        {
            m_BossTexiao.SetActive(false);
        }
		//非完美挑战
		if (AttributeData.GetIns.iLevel_UseKey != 2) {
			m_SpriteXing1.gameObject.SetActive(true);
			m_SpriteXing2.gameObject.SetActive (true);
			m_SpriteXing3.gameObject.SetActive (true);
		}
        //完美挑战不显示
		else
		{
			m_SpriteXing1.gameObject.SetActive(false);
			m_SpriteXing2.gameObject.SetActive(false);
			m_SpriteXing3.gameObject.SetActive(false);
		}
		m_PerfectIcon.gameObject.SetActive (false);

		// A list entry matching this level id enables the button and plays the colour tween.
		// Entries that do not match only set the number label, hidden for boss levels and shown
		// otherwise. With no match, the button keeps its previous enabled state.
		for (int i = 0; i < AttributeData.GetIns.sInfoGameLevel_List.Count; i++)
		{
			if (AttributeData.GetIns.sInfoGameLevel_List [i].copyid == int.Parse (data.id))
			{
                //完美挑战
				if (AttributeData.GetIns.iLevel_UseKey == 2)
				{
					m_IsGetPerfectReward = AttributeData.GetIns.sInfoGameLevel_List [i].have_received;
					if (AttributeData.GetIns.sInfoGameLevel_List[i].perfect == true)
					{
						m_IsPerfect = true;
						m_PerfectIcon.gameObject.SetActive(true);
					}
					else
					{
						m_IsPerfect = false;
						m_PerfectIcon.gameObject.SetActive(false);
					}
					//完美挑战隐藏特效
					m_BossTexiao.gameObject.SetActive(false);

				}
				else
				{
					m_PerfectIcon.gameObject.SetActive(false);
				}

				// A nonzero grade hides m_XingxingObj and m_CurrLevelTipsPic and, outside perfect
				// mode, lights stars from the grade. Grade 0 shows both objects instead.
				if (AttributeData.GetIns.sInfoGameLevel_List [i].grade != 0)
				{
					m_XingxingObj.SetActive(false);

					m_CurrLevelTipsPic.SetActive(false);

					if (AttributeData.GetIns.iLevel_UseKey != 2)
					{
                        upSSS(AttributeData.GetIns.sInfoGameLevel_List[i].grade);
					}
					else
					{
						m_SpriteXing1.gameObject.SetActive(false);
						m_SpriteXing2.gameObject.SetActive(false);
						m_SpriteXing3.gameObject.SetActive(false);
					}

					if (data.boss_id_array[0] != "0")
					{
						m_LevelIdNum.gameObject.SetActive(false);
					}
					else
					{
						m_LevelIdNum.gameObject.SetActive(true);
					}

				}
				else
				{
					m_XingxingObj.SetActive(true);
					m_CurrLevelTipsPic.SetActive(true);

					if (data.boss_id_array[0] != "0")
					{
                        m_BossTexiao.SetActive(true);
                        m_LevelIdNum.gameObject.SetActive(false);
					}
					else
					{
                        m_BossTexiao.SetActive(false);
                        m_LevelIdNum.gameObject.SetActive(true);
					}
				}

				m_BtnClick.isEnabled = true;
				TweenColor t = m_BossBg.GetComponent<TweenColor> ();
				t.enabled = true;
				t.from = new Color (225,200,150);
				t.to = Color.white;
				m_BossBg.GetComponent<TweenColor> ().PlayForward ();
			}
            else
            {
                if (data.boss_id_array[0] != "0")
                {
                    m_LevelIdNum.gameObject.SetActive(false);
                }
                else
                {
                    m_LevelIdNum.gameObject.SetActive(true);
                }
            }
		}
	}

	void upSSS(int iNum)
	{
        // get3SNum_List turns the grade into flags, and a flag of 1 lights a star. When every flag
        // is 1, all three stars show. Otherwise flags at index 1, 2 and 3 light the first, second
        // and third star, and index 0 lights none.
        List<int> Num = CPermanentUI.getPerInstance.get3SNum_List(iNum); 
        
        int Count = 0;
        for (int i = 0; i < Num.Count; i++)
        {
            if (Num[i] == 1)
            {
                Count += 1;
            }
        }

        if (Count >= Num.Count)
        {
            SetXingItem(m_SpriteXing1,true);
            SetXingItem(m_SpriteXing2,true);
            SetXingItem(m_SpriteXing3,true);
        }
        else
        {
            for (int i = 0; i < Num.Count; i++)
            {
                switch (i)
                {
                case 1:
                    if (Num[i] == 1)
                    {
                        SetXingItem(m_SpriteXing1,true);
                    }
                    break;
                case 2:
                        if (Num[i] == 1)
                        {
                            SetXingItem(m_SpriteXing2, true);
                        }
                    break;
                case 3:
                        if (Num[i] == 1)
                        {
                            SetXingItem(m_SpriteXing3, true);
                        }
                    break;
                }
            }
        }

		// m_xingNum is derived from the grade: 3, 5 or 9 give 1; 7, 11 or 13 give 2; 15 gives 3.
		// Any other grade keeps the previous value.
		switch (iNum) {
			case 3:
			case 5:
			case 9:
				m_xingNum = 1;
				break;
			case 7:
			case 11:
			case 13:
				m_xingNum = 2;
				break;
			case 15:
				m_xingNum = 3;
				break;
			default:
				break;
		}
	}

    public void SetXingItem(UISprite item,bool isShow)
    {
        // This always sets the lit sprite; Init restores the roiwwo (23) name.
        item.spriteName = "roiwwo (24)";
        item.gameObject.SetActive(isShow);
    }

	public void ClickIntoLevel ()
	{
		AttributeData.GetIns.sLevel_UseKey = m_sLevelId;
		AttributeData.GetIns.m_StartNum = m_xingNum;
		//完美挑战
		if (AttributeData.GetIns.iLevel_UseKey == 2) {
			//如果当前重复点击 使用之前数据
			if (AttributeData.GetIns.m_ClickLevelItem != null) {
				//当前关卡
				if (AttributeData.GetIns.m_ClickLevelItem.m_sLevelId == m_sLevelId) {
					// When the same level is clicked again in perfect mode, its flags come from
					// the stored item. A different level makes this item the stored one.
					m_IsPerfect = 	AttributeData.GetIns.m_ClickLevelItem.m_IsPerfect;
					m_IsGetPerfectReward = 	AttributeData.GetIns.m_ClickLevelItem.m_IsGetPerfectReward;
				} else {
					AttributeData.GetIns.m_ClickLevelItem = this;
				}
			} else {
				AttributeData.GetIns.m_ClickLevelItem = this;
			}

			m_IsPerfectAnimator = m_IsPerfect;

			AttributeData.GetIns.m_ChallengeLevelPerfect = m_IsPerfect;
			AttributeData.GetIns.m_IsGetChallengePerfectReward = m_IsGetPerfectReward;
		}
		CPermanentUI.getPerInstance.newDynamicLayer ("Panel_Reward", false, "BackUp", null);

		// The map layer is found by tag, and if no such object exists the back event is not
		// hooked.
		GameObject obj = GameObject.FindGameObjectWithTag ("MapLayer");
		
		if (obj)
		{
			CLevel_menu_C m = obj.GetComponent<CLevel_menu_C>();
			CPermanentUI.getPerInstance.onBackMenuEvent += m.ShowBackUI;
		}
	}

	public void Init()
	{
		m_BtnClick.isEnabled = false;
		m_BossTexiao.SetActive (false);
		m_CurrLevelTipsPic.SetActive (false);
		m_XingxingObj.SetActive (false);
		m_SpriteXing1.spriteName = "roiwwo (23)";
		m_SpriteXing2.spriteName = "roiwwo (23)";
		m_SpriteXing3.spriteName = "roiwwo (23)";
		m_BossBg.spriteName = "xiaoguanka";
		m_BtnClick.normalSprite = "xiaoguanka";
		m_LevelIdNum.text = string.Empty;
		m_level_Name.text = string.Empty;
		m_xingNum = 0;
	}

	public void SetPerfectAnimator()
	{
		// Runs PerfectAnimator after 0.2 seconds. It enables the animator once, only for a perfect
		// level whose m_IsPerfectAnimator is still false.
		Invoke ("PerfectAnimator", 0.2f);
	}

	private void PerfectAnimator()
	{
		if (!m_IsPerfectAnimator && m_IsPerfect) {
			m_IsPerfectAnimator = true;
			m_PerfectAnimator.enabled = true;
		}
	}
}
