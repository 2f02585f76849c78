/*
 * Builds one page of the backpack grid. CreatePage(int) spawns that many empty slots under the
 * table, numbered from PageNum*25+1 (page 0, slot 0 gets 1), and registers each one with the
 * backpack screen. The list overload instead moves the given objects under the table, resets their
 * transforms and activates them.
 */
using UnityEngine;
using System.Collections.Generic;

public class UI_Bagpack_Page : MonoBehaviour {
	
	[SerializeField] private GameObject table;
	
	[SerializeField] private UI_Bagpack_Empty bagItemEmpty;
	
	[HideInInspector]
	public int PageNum;
	
	public void CreatePage(int count)
	{
		for(int i = 0;i < count; i ++)
		{
			int itemindex = PageNum * 25 + i + 1;
			GameObject obj = NGUITools.AddChild(table.gameObject, bagItemEmpty.gameObject);
			UI_Bagpack_Empty emptyScript = obj.GetComponent<UI_Bagpack_Empty>();
			emptyScript.ItemIndex = itemindex;
			emptyScript.UpdateUI();
			UI_Bagpack_Script.instance.emptys.Add(emptyScript);
		}
	}

	public void CreatePage(List<GameObject> prefabs)
	{
		for(int i = 0; i < prefabs.Count; i ++)
		{
			Transform trans = prefabs[i].transform;
			trans.parent = table.transform;
			trans.localPosition = Vector3.zero;
			trans.localRotation = Quaternion.identity;
			trans.localScale = Vector3.one;
			NGUITools.SetActive(prefabs[i], true);
		}
	}
}
