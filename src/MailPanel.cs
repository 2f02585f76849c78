/*
 * Drives the mail panel, which has a system tab and a friend tab. Awake initialises the mail
 * logic. While the panel is enabled it listens for Mail_Net_Prepared, and on that event it
 * rebuilds both lists from AttributeData's id lists and mail dictionaries, formats the
 * physical_times label and shows the empty tip for the active tab. The toggle handler records the
 * active tab in kind, which ButtonAllReceive sends to claim every mail on that tab.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Text;
public class MailPanel : MonoBehaviour
{

	[SerializeField]
	private UIGrid systemGrid;
	[SerializeField]
	private UIGrid friendGrid;
	[SerializeField]
	private MailListItem itemPrefabs;
	[SerializeField]
	private UILabel tipLabel;
	[SerializeField]
	private UILabel powerLabel;

	private List<GameObject> systemCellList = new List<GameObject>();
	private List<GameObject> friendCellList = new List<GameObject>();

	private int kind;

	[SerializeField]
	private	UIToggle tab1;
	
	void Awake()
	{
		GameLogic.Mail_Init();
	}
	void OnEnable()
	{
		// The handler is subscribed only while the panel is enabled and removed in OnDisable, so a
		// hidden or destroyed panel is never called back.
		GameLogic.Delegate.Mail_Net_Prepared += RefreshAllUI;
	}

	void OnDisable()
	{
		GameLogic.Delegate.Mail_Net_Prepared -= RefreshAllUI;
	}

	private void CleanList(List<GameObject> curList)
	{
		for (int i = 0; i < curList.Count; i++)
		{
			// Destroy takes effect at the end of the frame, but the list is cleared at once so it
			// tracks only the new cells.
			Destroy(curList[i]);
		}
		curList.Clear();
	}

	private void RefreshGrid(UIGrid grid, List<GameObject> curList, List<string> uuidList, Dictionary<string, MailDataClass> dic)
	{
		CleanList(curList);
		// Walks the ids from last to first, so the last id gets num 1. For ids [a,b,c], c is named
		// 1001, b 1002 and a 1003.
		for (int i = uuidList.Count - 1; i >= 0; --i)
		{
			GameObject newCell = NGUITools.AddChild(grid.gameObject, itemPrefabs.gameObject);
			MailListItem tII = newCell.GetComponent<MailListItem>();
			tII.mailId = uuidList[i];

			// UIDragScrollView
			UIDragScrollView tIDCV = newCell.AddComponent<UIDragScrollView>();
			// The UIScrollView must sit on the grid's own GameObject for a drag on a cell to
			// scroll the list.
			tIDCV.scrollView = grid.transform.gameObject.GetComponent<UIScrollView>();

			MailDataClass tMDC = new MailDataClass();

			dic.TryGetValue(tII.mailId, out tMDC);

			tII.RefreshUI(tMDC);
			int num = uuidList.Count - i;
			newCell.name = (1000 + num).ToString();
			curList.Add(newCell);

		}
		// Asks the grid to lay out its children again after cells were added and removed.
		grid.repositionNow = true;
	}

	private void RefreshSystemMailUI()
	{
		RefreshGrid(systemGrid, systemCellList, AttributeData.GetIns.sysMailIdList, AttributeData.GetIns.systemMailDic);
	}

	private void RefreshFriendMailUI()
	{
		RefreshGrid(friendGrid, friendCellList, AttributeData.GetIns.friMailIdList, AttributeData.GetIns.friendMailDic);
		StringBuilder strbuilder = new StringBuilder();
		powerLabel.text = strbuilder.AppendFormat(TextClientInfo.GetIns.GetText("100008"), AttributeData.GetIns.physical_times).ToString();
	}
	private void RefreshAllUI()
	{
		RefreshSystemMailUI();
		RefreshFriendMailUI();
		updateTip();
	}

	private void updateTip()
	{
		// The tip shows only when the id list for the currently selected tab is empty.
		if (tab1.value) {
			if (AttributeData.GetIns.sysMailIdList.Count == 0) {
				NGUITools.SetActive(tipLabel.gameObject, true);
			} else {
				NGUITools.SetActive(tipLabel.gameObject, false);
			}
		} else {
			if (AttributeData.GetIns.friMailIdList.Count == 0) {
				NGUITools.SetActive(tipLabel.gameObject, true);
			} else {
				NGUITools.SetActive(tipLabel.gameObject, false);
			}		
		}

	}

	#region 按线方法
	public void ToggleClick1()
	{
		if (tab1.value) {//选中的现在tog1
			// Kind 1 means the system tab and kind 2 the friend tab; ButtonAllReceive sends this
			// value with a null mail id.
			kind = 1;
		} else {
			kind = 2;
		}
		updateTip ();
	}

	public void ButtonAllReceive()
	{
		GameLogic.Mail_Receive_System(kind, null);

	}

 
	#endregion
}
