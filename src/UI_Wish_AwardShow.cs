/*
 * Shows the result screen of a wish or purchase. AwardShow copies the rewards, picks button labels
 * and a box texture from the type, fills either the single icon or the ten-slot grid, and
 * ShowAward turns on the model camera and the box. The public ...Over callbacks then reveal the
 * matching award panel, the split and the buttons in stages. Tapping an award goes through
 * ShowAwardDetail, which either plays an icon effect or opens UI_Wish_DragonWarning.
 * OpenSpecialDetail and CloseSpecialDetail pause and resume the cameras and animators around
 * UI_Wish_AwardSpecial, which reach back here through the static getIns.
 */
using System.Collections.Generic;
using UnityEngine;

public class UI_Wish_AwardShow : MonoBehaviour
{
	[SerializeField] UI_Wish_AwardItem[] awardIconTen;
	[SerializeField] UI_Wish_AwardItem awardIconOnce;

	[SerializeField] GameObject awardTen;
	[SerializeField] GameObject awardOne;
	[SerializeField] GameObject boxTreature;
	[SerializeField] GameObject Split;
	[SerializeField] GameObject BtnContain;
	[SerializeField] GameObject GXHD;

	[SerializeField] GameObject btnRetry;

	[SerializeField] GameObject btnEnter;
	[SerializeField] GameObject btnShare;

	[SerializeField] GameObject bxObj;
	[SerializeField] UILabel btnLab;
	[SerializeField] UILabel info;

	[SerializeField] Camera cameraAll;
	[SerializeField] Camera cameraMod;

	[SerializeField] UI_Wish_AwardSpecial specialPanel;
	[SerializeField] UI_Wish_DragonWarning dragonWarnWindow;

	[SerializeField] Animator[] Anims;

	List<CReward_Data> awardsList;
	/// <summary>
	/// Set in Awake and cleared in OnDestroy. UI_Wish_AwardSpecial and UI_Wish_DragonWarning call
	/// back through it, so it is null whenever no award screen exists.
	/// </summary>
	public static UI_Wish_AwardShow getIns;
	bool hadShow;
    /// <summary>
    /// RequestRetry sends a message to this object's GetWishForOneTime or GetWishForTenTime
    /// handler.
    /// </summary>
    GameObject _senderScript;
    /// <summary>
    /// Set by ShowAward. When false, the single icon is the target and index -1 stands for it in
    /// the effect and dragon-window calls.
    /// </summary>
    bool _isTen;
	int wishType;
    /// <summary>
    /// Hidden while a share image is taken, and shown again by ShowObjForShare.
    /// </summary>
    [SerializeField] GameObject[] objToHide;
    
    /// <summary>
    /// Index 0 is used for positive single-award types; types of zero or less use |type+1|, so type
    /// -1 uses entry 0 and type -3 uses entry 2.
    /// </summary>
    [SerializeField] Texture2D[] bxTexture;
	// Use this for initialization
	void Awake()
	{
		awardsList = new List<CReward_Data>();
		getIns = this;
	}

	void Start()
	{
		// Clears the four share flags on AttributeData so a new screen starts with no share
		// recorded, then advances the newbie guide for the Pet module.
		AttributeData.GetIns.m_IsClickRightShare = false;
		AttributeData.GetIns.m_IsRightShareSuccess = false;
		AttributeData.GetIns.m_IsLeftShareSuccess = false;
		AttributeData.GetIns.m_IsClickLeftShare = false;
		UI_NewbieGuide_Controller.getins.DoGuideNext(new List<ENewbieModule>
		{
			ENewbieModule.Pet
		});
    }
	void OnDestroy()
	{
		getIns = null;
	}

	public void AwardShow(int type, List<CReward_Data> awards, GameObject sender)
	{
		_senderScript = sender;
		cameraAll.gameObject.SetActive(true);
		// Refills this screen's own list, so later icon indexes refer to the order of the awards
		// passed in.
		awardsList.Clear();
		awardsList.AddRange(awards);
		wishType = type;
		info.text = this.GetAwardString(wishType); 
		if (awardsList.Count > 0) {
			if (awardsList.Count == 1) {
				// Types above 12 give the retry button a purchase label and types 1 to 12 a wish
				// label. Zero or less hides retry and share.
				if (type > 12) {
					btnLab.text = "購買1次";
					btnRetry.SetActive (true);
					btnShare.SetActive(true);
					bxObj.GetComponent<Renderer> ().material.SetTexture (0, bxTexture [0]);
				} else if (type > 0) {
					btnLab.text = "祈願1次";
					btnRetry.SetActive (true);
					btnShare.SetActive(true);
					bxObj.GetComponent<Renderer> ().material.SetTexture (0, bxTexture [0]);
				} else {
					btnRetry.SetActive (false);
					btnShare.SetActive (false);
					// For example, type -1 gives bxTexture[0] and type -2 gives bxTexture[1].
					bxObj.GetComponent<Renderer> ().material.SetTexture (0, bxTexture [Mathf.Abs (type + 1)]);
				}
			
                // Materials and normal items take their quality from item data and pass true as
                // the last argument only for DragonStuff. Pets pass sPh_Num9 with quality 1, and
                // anything else passes quality 1 and no extra text.
                if (awardsList [0].iTemType == ItemType.Material || awardsList [0].iTemType == ItemType.NormalItem) {
					ItemDataClass data = new ItemDataClass (awardsList [0].id);
					if (data.Use_type == ItemUseType.DragonStuff) {
						awardIconOnce.UpdateAwardShow (awardsList [0].sIcon, awardsList [0].sIconBack, awardsList [0].sNum, awardsList [0].iNumCount, data.Quality, string.Empty, true);
					} else {
						awardIconOnce.UpdateAwardShow (awardsList [0].sIcon, awardsList [0].sIconBack, awardsList [0].sNum, awardsList [0].iNumCount, data.Quality, string.Empty, false);
					}
				} else if (awardsList [0].iTemType == ItemType.Pet) {
					awardIconOnce.UpdateAwardShow (awardsList [0].sIcon, awardsList [0].sIconBack, awardsList [0].sNum, awardsList [0].iNumCount, 1, awardsList [0].sPh_Num9, false);
				} else {
					awardIconOnce.UpdateAwardShow (awardsList [0].sIcon, awardsList [0].sIconBack, awardsList [0].sNum, awardsList [0].iNumCount, 1, string.Empty, false);
				}
				ShowAward (false);
			} else {
				// For positive types this branch sets no box texture, so the box keeps whatever
				// texture it had before.
				if (type > 12) {
					btnLab.text = "購買10次";
					btnRetry.SetActive(true);
					btnShare.SetActive(true);
				} else if (type > 0) {
					btnLab.text = "祈願10次";
					btnRetry.SetActive(true);
					btnShare.SetActive(true);
				} else {
					btnRetry.SetActive (false);
                    btnShare.SetActive(false);
					Debuger.LogError (type);
					bxObj.GetComponent<Renderer> ().material.SetTexture (0, bxTexture [Mathf.Abs (type + 1)]);
				}

				// Every grid slot is written. With eight awards, slots 8 and 9 get empty strings,
				// so no earlier result stays visible.
				for (int i = 0; i < awardIconTen.Length; i++) {
					if (i < awardsList.Count) {
						// Links the icon back to awardsList for ShowAwardDetail and
						// OpenSpecialDetail. It is only set on filled slots.
						awardIconTen [i].awardIndex = i;
						if (awardsList [i].iTemType == ItemType.Material || awardsList [i].iTemType == ItemType.NormalItem) {
							ItemDataClass data = new ItemDataClass (awardsList [i].id);
							if (data.Use_type == ItemUseType.DragonStuff) {
								awardIconTen [i].UpdateAwardShow (awardsList [i].sIcon, awardsList [i].sIconBack, awardsList [i].sNum, awardsList [i].iNumCount, data.Quality, string.Empty, true);
							} else {
								awardIconTen [i].UpdateAwardShow (awardsList [i].sIcon, awardsList [i].sIconBack, awardsList [i].sNum, awardsList [i].iNumCount, data.Quality, string.Empty, false);
							}
						} else if (awardsList [i].iTemType == ItemType.Pet) {
							awardIconTen [i].UpdateAwardShow (awardsList [i].sIcon, awardsList [i].sIconBack, awardsList [i].sNum, awardsList [i].iNumCount, 1, awardsList [i].sPh_Num9, false);
						} else {
							awardIconTen [i].UpdateAwardShow (awardsList [i].sIcon, awardsList [i].sIconBack, awardsList [i].sNum, awardsList [i].iNumCount, 1, string.Empty, false);
						}
					} else {
						awardIconTen [i].UpdateAwardShow (string.Empty, string.Empty, string.Empty, 1, 1, string.Empty, false);
					}
				}
				ShowAward (true);
			}
		} else {
			Debuger.LogError ("got no award form wish");
		}
	}

	/// <summary>
	/// Only records the mode and starts the box. The award panels appear later in
	/// OnBaoXiangShowOver, which reads _isTen.
	/// </summary>
	void ShowAward(bool isTen)
	{
		_isTen = isTen;
		cameraMod.gameObject.SetActive(true);
		boxTreature.SetActive(true);

	}

	public void CloseShow()
	{
		// Closes through the permanent UI layer stack instead of disabling this object directly.
		CPermanentUI.getPerInstance.backDeletLayer();
	}

	void RequestRetry()
	{
        // One award or fewer repeats a single wish, and more repeats ten. SendMessage finds the
        // handler on the sender by name.
        if (awardsList.Count <= 1)
        {
            _senderScript.SendMessage("GetWishForOneTime");

        }
        else
        {
            _senderScript.SendMessage("GetWishForTenTime");
		}
	}

	public void Retry ()
	{
        // The request is sent before this screen's layer is removed.
        RequestRetry();
		CloseShow ();
	}

	public void OnBaoXiangShowOver()
	{
		// Exactly one of the two award panels ends up active, and AnimatorContinue uses that to
		// choose which animator to resume.
		awardTen.SetActive(_isTen);
		awardOne.SetActive (!_isTen);
		Split.SetActive(true);
		ShowButtonOver();
	}

	public void OnAwardShowOver()
	{
		// Re-enables the colliders that ShowSplitOver turned off, so the buttons are clickable
		// only once this runs after ShowSplitOver.
		foreach (Collider c in BtnContain.GetComponentsInChildren<Collider>())
        {
            c.enabled = true;
        }
        Split.SetActive(true);
	}

	public void ShowSplitOver()
	{
		// The buttons become visible here but stay unclickable until OnAwardShowOver.
		BtnContain.SetActive(true);
		foreach (Collider c in BtnContain.GetComponentsInChildren<Collider>())
		{
			c.enabled = false;
		}
	}

	public void ShowButtonOver()
	{
		GXHD.SetActive(true);
	}

	public void GXHDOver()
	{

	}

	/// <summary>
	/// Maps a wish type to a client text key, and several types share a key. Any unlisted type,
	/// such as 9, 13 or any value of zero or less, gives an empty string.
	/// </summary>
	public string GetAwardString(int wishType)
	{
		switch (wishType)
		{
		case 1:
			return TextClientInfo.GetIns.GetText("500115");
		case 2:
			return TextClientInfo.GetIns.GetText("500115");
		case 3:
			return TextClientInfo.GetIns.GetText("500116");
		case 4:
			return TextClientInfo.GetIns.GetText("500117");
		case 5:
			return TextClientInfo.GetIns.GetText("500117");
		case 6:
			return TextClientInfo.GetIns.GetText("500118");
		case 7:
			return TextClientInfo.GetIns.GetText("500119");
		case 8:
			return TextClientInfo.GetIns.GetText("500120");
		case 12:
			return TextClientInfo.GetIns.GetText("500115");
		case 101:
			return TextClientInfo.GetIns.GetText("500117");
		case 102:
			return TextClientInfo.GetIns.GetText("500117");
		case 103:
			return TextClientInfo.GetIns.GetText("500118");
		case 14:
			return TextClientInfo.GetIns.GetText("500131");
		case 15:
			return TextClientInfo.GetIns.GetText("500131");
		case 16:
			return TextClientInfo.GetIns.GetText("500132");
		case 17:
			return TextClientInfo.GetIns.GetText("500133");
		case 18:
			return TextClientInfo.GetIns.GetText("500133");
		case 19:
			return TextClientInfo.GetIns.GetText("500134");
		default:
			return string.Empty;
		}
	}

	/// <summary>
	/// Returns true when the tap was handled by an icon effect or the dragon window, otherwise
	/// false. An n past the end of the list returns false, and single draws pass -1 on as the slot.
	/// </summary>
	public bool ShowAwardDetail(int n)
	{
		if (n <= awardsList.Count - 1 && awardsList.Count > 0)
		{
			if (awardsList[n].iTemType == ItemType.NormalItem)
			{
				ItemDataClass itemData = new ItemDataClass(awardsList[n].id);

				if (itemData.Use_type == ItemUseType.DragonItem)
				{
					if (!_isTen)
					{
						awardTenSpecialEffect(-1);
					}
					else
					{
						awardTenSpecialEffect(n);
                    }
					return true;
				}
				else if (itemData.Use_type == ItemUseType.DragonStuff)
				{
					// The dragon id is the last two digits of the item id plus 200. For example,
					// item 1305 gives 5 + 200 = 205.
					int DragonID = itemData.Id % 100 + 200;
					DragonDataClass dra = AttributeData.GetIns.GetCurrentDragon(DragonID.ToString());
					// When Is_DragonUnlock returns true, the window gets star 0 and so shows its
					// unlock layout.
					if (GameLogic.Is_DragonUnlock(DragonID.ToString()))
					{
						if (_isTen)
						{
							dragonWarnWindow.UpdateUI(dra.name, itemData.Icon, itemData.Border, 0, 0, n, DragonID);
						}
						else
						{
							dragonWarnWindow.UpdateUI(dra.name, itemData.Icon, itemData.Border, 0, 0, -1, DragonID);
						}
						return true;
					}
					else
					{
						int cost = 0;
						// Otherwise the window opens only if Is_DragonStar returns true, and it
						// gets the current star level plus the cost written out. If the check
						// returns false, the method falls through to false.
						if (GameLogic.Is_DragonStar(DragonID.ToString(), out cost))
						{
							int nowStar = dra.nowStarLv;
							if (_isTen)
							{
								dragonWarnWindow.UpdateUI(dra.name, itemData.Icon, itemData.Border, nowStar, cost, n, DragonID);
							}
							else
							{
								dragonWarnWindow.UpdateUI(dra.name, itemData.Icon, itemData.Border, nowStar, cost, -1, DragonID);
							}
							return true;
						}
					}
				}
			}
			else if (awardsList[n].iTemType == ItemType.Pet)
			{
                DataTableClass_PetInfo petDetail = new DataTableClass_PetInfo(awardsList[n].id, 1);
                // Only a pet flagged isNew plays the effect; other pets return false.
                if(awardsList[n].isNew){
					if (!_isTen)
					{
						awardTenSpecialEffect(-1);
					}
					else
					{
						awardTenSpecialEffect(n);
                    }
					return true;
				}
			}
		}
		return false;
	}

	public void awardTenSpecialEffect(int index)
	{
		
		// A negative index means the single-award icon. Any other index selects a grid slot and
		// must be below awardIconTen.Length.
		if (index < 0)
		{
			awardIconOnce.ShowSpecialEffect();
		}
		else
		{
			awardIconTen[index].ShowSpecialEffect();
		}
	}

	public void OpenSpecialDetail(int index)
	{
		// Both cameras stay disabled while the special panel is up; CloseSpecialDetail turns them
		// back on.
		cameraAll.enabled = false;
		cameraMod.enabled = false;
		if (awardsList[index].iTemType == ItemType.NormalItem)
		{
			ItemDataClass itemData = new ItemDataClass(awardsList[index].id);

			if (itemData.Use_type == ItemUseType.DragonItem)
			{
                // For a DragonItem the dragon id is SkillId divided by 1000 with integer division.
                // For example, 205003 gives 205.
                DragonDataClass dra =AttributeData.GetIns.GetCurrentDragon((int.Parse(itemData.SkillId) / 1000).ToString());
                specialPanel.UpdatePanel(dra.viewId, itemData.Name, dra.dragon_element, dra.nowStarLv);
			}
			else if (itemData.Use_type == ItemUseType.DragonStuff)
			{
                DragonDataClass dra =AttributeData.GetIns.GetCurrentDragon((itemData.Id % 100 + 200).ToString());
                specialPanel.UpdatePanel(dra.viewId, dra.name, dra.dragon_element, dra.nowStarLv);

			}
		}
		else if (awardsList[index].iTemType == ItemType.Pet)
		{
            DataTableClass_PetInfo petDetail = new DataTableClass_PetInfo(awardsList[index].id, 1);
			// Pets pass their model plus "_show1" with star 0. UI_Wish_AwardSpecial trims the last
			// character to find a mount by name.
			specialPanel.UpdatePanel(petDetail.model + "_show1", petDetail.petName, petDetail.pet_element, 0);
		}

	}

	public void CloseSpecialDetail()
	{
		cameraAll.enabled = true;
		cameraMod.enabled = true;
		AnimatorContinue();
	}

	public void AnimatorContinue()
	{
		// Anims needs at least five entries. Setting speed to 1 resumes entry 3 for the single
		// panel and entry 4 for the ten panel.
		if (awardOne.activeSelf)
		{
			Anims[3].speed = 1;
		}
		if (awardTen.activeSelf)
		{
			Anims[4].speed = 1;
		}
	}

	internal bool ShowAwardDetailOver(int n)
	{
		// Returns true only for a NormalItem whose use type is DragonItem.
		if (awardsList.Count > 0 && awardsList[n].iTemType == ItemType.NormalItem)
		{
			ItemDataClass itemData = new ItemDataClass(awardsList[n].id);
			if (itemData.Use_type == ItemUseType.DragonItem)
			{
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// Resets every stage that the Over callbacks revealed, then deactivates this object.
	/// </summary>
	void HideAward()
	{
		awardTen.SetActive(false);
		awardOne.SetActive(false);
		cameraMod.gameObject.SetActive(false);
		Split.SetActive(false);
		BtnContain.SetActive(false);
		GXHD.SetActive(false);
		this.gameObject.SetActive(false);
	}



    public void upShare(){
        // The handler is added before hiding so that ShowObjForShare restores the objects once the
        // share image is done. It removes itself, so each share adds one handler and removes one.
        CPermanentUI.getPerInstance.OnShareImgShoreOverHandler += ShowObjForShare;
        for(int i = 0;i<objToHide.Length;i++){
            
            objToHide[i].SetActive(false);
        }
       
        CPermanentUI.getPerInstance.upShareNum(ShareID.wish);
    }


    public void ShowObjForShare(){
        for (int i = 0; i < objToHide.Length;i++){

            objToHide[i].SetActive(true);
        }
        CPermanentUI.getPerInstance.OnShareImgShoreOverHandler -= ShowObjForShare;
    }
}
