/*
 * Fills an NGUI grid with one MagicItem per magicNet entry, rebuilding it on Awake and on each
 * MallsMagic_Net_Prepared event. Each rebuild destroys the items in magicList first, and the grid
 * repositions a tenth of a second later.
 */
using System.Collections.Generic;
using UnityEngine;

public class MagicPanel : MonoBehaviour
{
	[SerializeField] private UIGrid magicGrid;

	[SerializeField] private MagicItem itemPrefabs;

	[SerializeField] private UILabel explain;

	List<GameObject> magicList;

	void Awake ()
	{
		RegisteDelegate ();
		// The list must exist before RefreshAllUI, because CleanList reads it.
		magicList = new List<GameObject> ();
		RefreshAllUI ();
	}

	void RefreshAllUI()
	{
		explain.text = TextClientInfo.GetIns.GetText ("400004");
		CreateItem (magicGrid);
	}

	void CleanList()
	{
		for(int i=0;i<magicList.Count;i++)
		{
			Destroy(magicList[i]);
		}
		magicList.Clear ();
	}

	void CreateItem(UIGrid grid)
	{
		int len=AttributeData.GetIns.magicNet.Count;
		CleanList ();
		for(int i=0;i<len;i++)
		{
			var temp = NGUITools.AddChild(grid.gameObject,itemPrefabs.gameObject);
			var item=temp.GetComponent<MagicItem>();
			item.unid=AttributeData.GetIns.myMagicUnidList[i];
			item.RefreshUI();
            // Names hold the index divided by 1000, so item 2 is named "0.002".
            temp.name= string.Empty + (i / 1000f);
			magicList.Add(temp);
		}
		Invoke("SortGrid",0.1f);
	}

	void SortGrid()
	{
		magicGrid.repositionNow = true;
	}

	void RegisteDelegate()
	{
		GameLogic.Delegate.MallsMagic_Net_Prepared+=RefreshAllUI;

	}

	void DeleteDelegate() 
	{
		// Removing a handler that is not subscribed does nothing, so Close followed by OnDestroy
		// is harmless.
		GameLogic.Delegate.MallsMagic_Net_Prepared-=RefreshAllUI;
	}

	void OnDestroy()
	{
		DeleteDelegate();
	}

	public void Close()
	{
		DeleteDelegate ();
		CPermanentUI.getPerInstance.backDeletLayer ();
	}

}
