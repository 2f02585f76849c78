/*
 * Shows a single-page text activity. UpdateUI(int) looks the activity up by id and picks the
 * current entry. From that entry it sets the date range, the description, the reward icons and
 * which of the go, award or disabled buttons shows. The id is kept so the click handlers and the
 * parameterless refresh can look the activity up again.
 */
using UnityEngine;

public class UI_Activity_TempletText : UI_Activity_TempletBase {

	[SerializeField]
	private UILabel labtitle;
	[SerializeField]
	private UILabel labinfo;
	[SerializeField]
	private UILabel labtime;
	[SerializeField]
	private UILabel labbtn;

	[SerializeField]
	private UI_Item_Show_Script[] awards;

	[SerializeField]
	private GameObject objTime;
	[SerializeField]
	private GameObject objInfo;
	[SerializeField]
	private GameObject objAward;


	[SerializeField]
	private GameObject btnGo;
	[SerializeField]
	private GameObject btnAward;
	[SerializeField]
	private GameObject btnDis;

	[SerializeField]
	private UIGrid grid;

	[SerializeField]
	private UITable tab;

	int _actId;

	public override void UpdateUI(int activityId) {

		_actId = activityId;

		ActivesTopInfo info = AttributeData.GetIns.activesViewInfoDic[activityId];

		labtitle.text = info.title;


		ActivesNode node = GetActivesNodeCurrent(info);


		//时间
		if(node.TimeLimit)
		{
			objTime.SetActive(true);
			// Joins the entry's start and end, each written as month and day, into one range.
			labtime.text = node.StartTime.ToString("MM月dd日") + "至" + node.EndTime.ToString("MM月dd日");
		}
		else 
		{
			objTime.SetActive(false);
		}

		//说明
		if(!string.IsNullOrEmpty(info.info))
		{
			objInfo.SetActive(true);
			labinfo.text = info.info;
		}
		else 
		{
			objInfo.SetActive(false);
		}
		//奖励
		if(node.rewards.Count > 0 && node.rewards[0].iNumCount > 0)
		{
			// The reward block shows only when the first reward has a positive count, and any
			// later reward with a count of zero or less gets its slot hidden.
			objAward.SetActive(true);
			for(int i = 0; i < awards.Length; i ++)
			{
				if(i < node.rewards.Count && node.rewards[i].iNumCount > 0)
				{
					awards[i].UpdateUI(node.rewards[i].id,node.rewards[i].sIcon,node.rewards[i].sIconBack,node.rewards[i].iNumCount.ToString(),node.rewards[i].UseType == ItemUseType.DragonStuff);
					awards[i].gameObject.SetActive(true);
				}
				else
				{
					awards[i].gameObject.SetActive(false);
				}
			}

			grid.repositionNow = true;
		}
		else 
		{
			objAward.SetActive(false);
		}

		//活动内部状态切换
		int state = node.getState();
		// State 0 offers go, 1 offers the award, 2 shows the disabled button, and any other value
		// hides all three.
		switch(state)
		{
			case 0:
				btnGo.SetActive(true);
				btnAward.SetActive(false);
				btnDis.SetActive(false);
				break;
			case 1:
				btnGo.SetActive(false);
				btnAward.SetActive(true);
				btnDis.SetActive(false);
				break;
			case 2:
				btnGo.SetActive(false);
				btnAward.SetActive(false);
				btnDis.SetActive(true);
				break;
			default:
				btnGo.SetActive(false);
				btnAward.SetActive(false);
				btnDis.SetActive(false);
				break;
		}

		// The table is repositioned because the time, info and reward blocks may have been shown
		// or hidden above.
		tab.repositionNow = true;
	}

	public void BtnGoClick()
	{
		ActivesTopInfo info = AttributeData.GetIns.activesViewInfoDic[_actId];
		// A link of "0" means there is nothing to open, so the click does nothing.
		if(info.Link != "0")
		{
			CPermanentUI.getPerInstance.upLayerUp(info.Link);
		}
	}

	public void BtnRewardClick()
	{
		ActivesTopInfo info = AttributeData.GetIns.activesViewInfoDic[_actId];
		ActivesNode node = GetActivesNodeCurrent(info);

		// The request is sent only in state 1, the same state that shows the award button.
		if(node.getState() == 1)
		{
			GameLogic.ActivesAwardRequest(node);
		}
	}

	protected override void UpdateUI ()
	{
		UpdateUI(_actId);
	}

	/// <summary>
	/// Returns the first entry whose state is below 2. When every entry is at 2 or above, it falls
	/// back to the last entry, and an empty list throws on that fallback index.
	/// </summary>
	private ActivesNode GetActivesNodeCurrent(ActivesTopInfo info)
	{
		for(int i = 0, count = info.Nodes.Count ; i < count ; i ++)
		{
			if(info.Nodes[i].getState() < 2)
			{
				return info.Nodes[i];
			}
		}
		return info.Nodes[info.Nodes.Count - 1];
	}
}
