/*
 * Draws one entry of an activity list. The three-argument UpdateUI stores the entry, title
 * template and link, then calls the virtual UpdateUI, which formats the title, fills the reward
 * slots and picks a button from the entry's state. The award button passes the stored entry to a
 * request, and the go button opens the stored link.
 */
using UnityEngine;

public class UI_Activity_TempletList_Node : MonoBehaviour {
	
	[SerializeField]
	public UILabel labtitle;
	[SerializeField]
	UI_Item_Show_Script[] awards;

	[SerializeField]
	private GameObject btnGetAward;

	[SerializeField]
	private GameObject btnDisable;

	[SerializeField]
	private GameObject btnGo;

	[SerializeField]
	private GameObject objOver;

	[HideInInspector]
	public ActivesNode _data;

	[HideInInspector]
	public string _temp;

	string _link;
	public void UpdateUI(ActivesNode data,string temp, string Link)
	{
		_data = data;
		_temp = temp;
		_link = Link;
		UpdateUI();
	}
	
	public virtual void UpdateUI()
	{
		labtitle.text = string.Format(_temp,_data.getTotal());
		for(int i = 0 ; i < awards.Length; i ++)
		{
			// Slots beyond the entry's reward count are hidden, so two rewards with four slots
			// shows slots 0 and 1 only.
			if(i < _data.rewards.Count)
			{
				awards[i].UpdateUI(_data.rewards[i].id,_data.rewards[i].sIcon,_data.rewards[i].sIconBack,_data.rewards[i].iNumCount.ToString(),_data.rewards[i].UseType == ItemUseType.DragonStuff);
				awards[i].gameObject.SetActive(true);
			}
			else
			{
				awards[i].gameObject.SetActive(false);
			}
		}

		// State 0 shows go, or the disabled button when the link is "0". State 1 shows the award
		// button, state 2 shows only objOver, and any other value hides all four.
		switch(_data.getState())
		{
			case 0:
				btnGetAward.SetActive(false);
				if(_link != "0")
				{
					btnGo.SetActive(true);
					btnDisable.SetActive(false);
				}
				else 
				{
					btnGo.SetActive(false);
					btnDisable.SetActive(true);
				}

				objOver.SetActive(false);
				break;
			case 1:
				btnGetAward.SetActive(true);
				btnGo.SetActive(false);
				btnDisable.SetActive(false);
				objOver.SetActive(false);
				break;
			case 2:
				btnGetAward.SetActive(false);
				btnGo.SetActive(false);
				btnDisable.SetActive(false);
				objOver.SetActive(true);
				break;
			default:
				btnGetAward.SetActive(false);
				btnGo.SetActive(false);
				btnDisable.SetActive(false);
				objOver.SetActive(false);
				break;
		}
	}

	public void OnBtnAward()
	{
		GameLogic.ActivesAwardRequest(_data);
	}

	public void OnBtnGo()
	{
		CPermanentUI.getPerInstance.upLayerUp(_link);
	}
}
