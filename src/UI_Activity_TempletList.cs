/*
 * Shows a list-style activity. UpdateUI(int) looks the activity up by id, fills the title and
 * description, and spawns one node per entry from the template object under the grid. The
 * parameterless override later looks up the same id again, refreshes the progress bar and asks
 * each spawned node to redraw.
 */
using UnityEngine;
using System.Collections.Generic;

public class UI_Activity_TempletList : UI_Activity_TempletBase {

	[SerializeField]
	private UILabel labtitle;
	[SerializeField]
	private UILabel labinfo;
	[SerializeField]
	private UILabel labSch;

	[SerializeField]
	private GameObject node;
	[SerializeField]
	private UIGrid grid;

	[SerializeField]
	private UISlider slider;

	
	/// <summary>
	/// Holds every node spawned by UpdateUI(int), so the parameterless refresh can redraw them
	/// without spawning them again.
	/// </summary>
	List<UI_Activity_TempletList_Node> list = new List<UI_Activity_TempletList_Node>();
	
	private int _aid;

	public override void UpdateUI(int viewId) {

		ActivesTopInfo topInfo = AttributeData.GetIns.activesViewInfoDic[viewId];
		_aid = viewId;
		labtitle.text = topInfo.title;
		labinfo.text = topInfo.info;
	
		if (topInfo.Nodes.Count > 0)
		{
			// Progress comes from the last entry only: with count 3 and total 10, the slider gets
			// 0.3 and the label reads 3/10.
			ActivesNode lastNode = topInfo.Nodes[topInfo.Nodes.Count - 1];
			slider.value = lastNode.getCount() * 1f / lastNode.getTotal();
			labSch.text = lastNode.getCount() + "/" + lastNode.getTotal();


			for(int i = 0; i < topInfo.Nodes.Count; i ++)
			{
				GameObject perfab = NGUITools.AddChild(grid.gameObject, node);
				UI_Activity_TempletList_Node cs = perfab.GetComponent<UI_Activity_TempletList_Node>();
				cs.UpdateUI(topInfo.Nodes[i], topInfo.text, topInfo.Link);
				list.Add(cs);
				perfab.SetActive(true);
			}

			grid.repositionNow = true;
		}
		else
		{
			// With no entries, nothing is spawned and the progress bar is hidden.
			slider.gameObject.SetActive(false);
		}
	}

	protected override void UpdateUI() {
			ActivesTopInfo topInfo = AttributeData.GetIns.activesViewInfoDic[_aid];
		
		if (topInfo.Nodes.Count > 0)
		{
			ActivesNode lastNode = topInfo.Nodes[topInfo.Nodes.Count - 1];
			slider.value = lastNode.getCount() * 1f / lastNode.getTotal();
			labSch.text = lastNode.getCount() + "/" + lastNode.getTotal();
		}

		for(int i = 0; i < list.Count; i ++)
		{
			list[i].UpdateUI();
		}

	}
}
