/*
 * Shows a full-screen detail panel for a special reward. UpdatePanel stores the model name,
 * display name, element icon and star count, and resets the panel to its starting state.
 * ShowDragon then spawns an effect and, through a coroutine, loads and mounts the model before
 * revealing the enter button, the stars and two finishing widgets. ClosePanel destroys what was
 * spawned and hands control back to UI_Wish_AwardShow, and the share methods hide objects until
 * CPermanentUI reports the share image is done.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class UI_Wish_AwardSpecial : MonoBehaviour
{

	[SerializeField] GameObject BG;
	[SerializeField] GameObject DragonEffect;
	[SerializeField] GameObject btnEnter;
	[SerializeField] GameObject tarDefault;
	[SerializeField] GameObject starContain;

	[SerializeField] GameObject DragonEffectTarget;
	[SerializeField] GameObject[] modTarget;
	[SerializeField] GameObject[] objStar;
	[SerializeField] UILabel labName;
	[SerializeField] UISprite elementIcon;
    [SerializeField] GameObject[] objToHide;

    [SerializeField] UIWidget gxhdUnlock;
    [SerializeField] UIWidget gxhdStar;

	GameObject obj_this;
	/// <summary>
	/// Looks up gameObject on first use and caches it.
	/// </summary>
	GameObject objThis
	{
		get
		{
			if (!obj_this)
			{
				obj_this = this.gameObject;
			}
			return obj_this;
		}
	}

	GameObject effectClone;

	string modName;
	string dragonName;
	string eleIcon;
	int _star;

	List<GameObject> modList = new List<GameObject>();

	// Use this for initialization
	void Start()
	{
		AttributeData.GetIns.m_IsClickRightShare = false;
		AttributeData.GetIns.m_IsRightShareSuccess = false;
		AttributeData.GetIns.m_IsLeftShareSuccess = false;
		AttributeData.GetIns.m_IsClickLeftShare = false;
	}

	public void UpdatePanel(string n, string name, int elementId, int star)
	{
		objThis.SetActive(true);
		modName = n;
		_star = star;
		dragonName = name;
		// elementId counts from 1, so 1 reads entry 0 of the element icon list, and 0 or less
		// leaves no icon.
		int ele = elementId - 1;
		if (ele > -1)
		{
			eleIcon = GameLogic.GetList(BaseConfig.GetIns.element_icon)[ele];
		}
		else
		{
			eleIcon = string.Empty;
		}
		labName.text = dragonName;
		elementIcon.spriteName = eleIcon;

		BG.SetActive(true);
		btnEnter.SetActive(false);
		starContain.SetActive(false);
		// Both widgets are hidden here, and their alpha decides which one is seen once
		// ShowDragonMod reactivates them: a star above 1 shows gxhdStar, otherwise gxhdUnlock.
		if (star > 1)
		{
			gxhdUnlock.alpha = 0f;
			gxhdStar.alpha = 1f;
		}
		else
		{
			gxhdUnlock.alpha = 1f;
			gxhdStar.alpha = 0f;
		}
		gxhdUnlock.gameObject.SetActive(false);
		gxhdStar.gameObject.SetActive(false);
		// Shows the first star entries; star 3 turns on objStar 0 to 2.
		for (int i = 0; i < objStar.Length; i++)
		{ 
			if (i < star)
			{
				objStar[i].SetActive(true);
			}
			else
			{
				objStar[i].SetActive(false);
			}
		}

	}

	public void ClosePanel()
	{
		for (int i = 0; i < modList.Count; i++)
		{
			if (modList[i])
			{
				modList[i].SetActive(false);
				Destroy(modList[i].gameObject);
			}
		}
		if (effectClone)
		{
			Destroy(effectClone);
		}
		BG.SetActive(false);
		// Resets the background texture's alpha to 0.02 so each opening starts from the same
		// value. A child named Fl_back must exist.
		BG.transform.Find("Fl_back").GetComponent<UITexture>().alpha = 0.02f;
		// Returns to UI_Wish_AwardShow, which re-enables its cameras and resumes its animators.
		UI_Wish_AwardShow.getIns.CloseSpecialDetail();
	}

	internal void ShowDragon()
	{
		effectClone = NGUITools.AddChild(DragonEffectTarget, DragonEffect);
		effectClone.SetActive(true);
		StartCoroutine(ShowDragonMod());
	}

	System.Collections.IEnumerator ShowDragonMod()
	{
		// Waits 1.2 seconds so the effect plays before the model appears. The spawned model is
		// kept in modList so ClosePanel can destroy it.
		yield return new WaitForSeconds(1.2f);
		GameObject target = tarDefault;
		// The mount is matched by the model name minus its last character, so a pet name ending in
		// "_show1" is matched against "_show". Without a match, tarDefault is used.
		string n = modName.Substring(0, modName.Length - 1);
		for (int i = 0; i < modTarget.Length; i++)
		{
			if (modTarget[i].name == n)
			{
				target = modTarget[i];
				break;
			}
		}
		GameObject mod = CPermanentUI.getPerInstance.getObjData(modName) as GameObject;

		GameObject modC = NGUITools.AddChild(target, mod);
		modList.Add(modC);
		yield return new WaitForSeconds(1f);
		btnEnter.SetActive(true);
		// Stars appear for any star above 0, while the widget choice in UpdatePanel uses above 1.
		if (_star > 0)
		{
			starContain.SetActive(true);
		}
		gxhdUnlock.gameObject.SetActive(true);
		gxhdStar.gameObject.SetActive(true);
	}

    public void upShare(){
        CPermanentUI.getPerInstance.OnShareImgShoreOverHandler += ShowObjForShare;
        for (int i = 0; i < objToHide.Length; i++)
        {

            objToHide[i].SetActive(false);
        }
    }

	public void upShare_Dragon()
	{
		CPermanentUI.getPerInstance.OnShareImgShoreOverHandler += ShowObjForShare;
        for(int i = 0;i<objToHide.Length;i++){
            
            objToHide[i].SetActive(false);
        }
        // Names containing model_20 report dragon_star or dragon_wish depending on the star count;
        // all other names report ShareID.pet.
        if (modName.Contains("model_20"))
        {
            
            
            if (_star > 1)
            {
                CPermanentUI.getPerInstance.upShareNum(ShareID.dragon_star);

            }
            else
            {
                CPermanentUI.getPerInstance.upShareNum(ShareID.dragon_wish);
            }
        }
        else
        {

            CPermanentUI.getPerInstance.upShareNum(ShareID.pet);
        }
    }
    public void ShowObjForShare()
    {
        for (int i = 0; i < objToHide.Length; i++)
        {

            objToHide[i].SetActive(true);
        }
        CPermanentUI.getPerInstance.OnShareImgShoreOverHandler -= ShowObjForShare;
    }
}
