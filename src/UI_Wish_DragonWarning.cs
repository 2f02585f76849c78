/*
 * Popup for a dragon reward. UpdateUI stores the award slot and dragon id, then shows either an
 * unlock layout or a star-up layout with current stars, next stars and a gold cost. The action
 * button calls the matching GameLogic method. When Dragon_Net_Prepared fires, the popup hides and
 * replays the award icon's effect.
 */
using UnityEngine;

public class UI_Wish_DragonWarning : MonoBehaviour
{
	[SerializeField] UISprite unlockIcon;
	[SerializeField] UISprite unlockBorder;

	[SerializeField] UILabel labdragonName;
	[SerializeField] UILabel labinfo;
	[SerializeField] UILabel labBtn;
	[SerializeField] UILabel labCost;

	[SerializeField] UISprite[] starIcon;
	[SerializeField] UISprite[] starBorder;

	[SerializeField] UISprite[] starNow;
	[SerializeField] UISprite[] starAfter;

	[SerializeField] GameObject objUnlock;
	[SerializeField] GameObject objStar;

	int _index;
	int _dragonId;
	// Use this for initialization
	void Start()
	{
		// Subscribed in Start and removed only in OnDestroy, so the handler stays attached while
		// the popup is disabled.
		GameLogic.Delegate.Dragon_Net_Prepared += OnDragonNewPrepare;
	}
	void OnDestroy()
	{
		GameLogic.Delegate.Dragon_Net_Prepared -= OnDragonNewPrepare;
	}
	void OnDisable()
	{
		objUnlock.SetActive(false);
		objStar.SetActive(false);
	}
	public void UpdateUI(string dragonName, string iconName, string borderName, int star, int costGold, int awardIndex, int dragonId)
	{
		_index = awardIndex;
		_dragonId = dragonId;

		this.gameObject.SetActive(true);
		// A star above 0 picks the star-up layout. starAfter shows one more than starNow, so star
		// 2 lights two current and three next stars.
		if (star > 0)
		{
			unlockIcon.spriteName = iconName;
			unlockBorder.spriteName = borderName;
			objUnlock.SetActive(false);
			objStar.SetActive(true);
			labdragonName.text = dragonName;
			labinfo.text = TextClientInfo.GetIns.GetText("200009");
			labBtn.text = "升星";
			for (int i = 0; i < starIcon.Length; i++)
			{
				starIcon[i].spriteName = iconName;
				starBorder[i].spriteName = borderName;
			}
			for (int i = 0; i < starNow.Length; i++)
			{
				if (i < star)
				{
					starNow[i].alpha = 1;
				}
				else
				{
					starNow[i].alpha = 0;
				}
			}
			for (int i = 0; i < starAfter.Length; i++)
			{
				if (i < star + 1)
				{
					starAfter[i].alpha = 1;
				}
				else
				{
					starAfter[i].alpha = 0;
				}
			}

			labCost.text = costGold.ToString();
		}
		else
		{
			unlockIcon.spriteName = iconName;
			unlockBorder.spriteName = borderName;
			objUnlock.SetActive(true);
			objStar.SetActive(false);
			labdragonName.text = dragonName;
			labinfo.text = TextClientInfo.GetIns.GetText("200008");
			labBtn.text = "解鎖";
		}


	}

	public void CloseUI()
	{
		this.gameObject.SetActive(false);
		UI_Wish_AwardShow.getIns.AnimatorContinue();
	}



	public void OnButtonStarUp()
	{
		// The layout UpdateUI chose decides the action: unlock if objUnlock is active, otherwise
		// star up.
		if (objUnlock.activeSelf)
		{
			GameLogic.Dragon_Unlock_Simple(_dragonId);
		}
		else
		{
			GameLogic.Dragon_StarUp_Simple(_dragonId);
		}
	}

	void OnDragonNewPrepare()
	{
		this.gameObject.SetActive(false);
		// An _index of -1 replays the single icon's effect; any other value replays that grid
		// slot's effect.
		UI_Wish_AwardShow.getIns.awardTenSpecialEffect(_index);
	}
}
