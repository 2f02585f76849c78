/*
 * Opens the expedition shop, showing the expedition coin balance and one goods item for each id in
 * myExpeditionList. The coin label refreshes on MallsExpedition_Net_Prepared. The handler is
 * removed both in Close and in OnDestroy, and removing a handler that is already gone does
 * nothing.
 */
using UnityEngine;
using System.Collections.Generic;

public class ExpeditionShop : MonoBehaviour {
	[SerializeField]
	private UILabel coinsVal;
	[SerializeField]
	private UIGrid grid;
	[SerializeField]
	private ExpeditionGoodsItem itemPrefabs;

	private List<GameObject> goodsList;

	void Awake () {
		RegisteDelegate();
		goodsList = new List<GameObject>();
		RefreshAllUI();
		CreateItem();
	}
	/// <summary>
	/// 刷新界面
	/// </summary>
	private void RefreshAllUI () {
		coinsVal.text = AttributeData.GetIns.Coins[CoinType.ExpedetionCoin].Count.ToString();
	}
	/// <summary>
	/// 清空以前的列表
	/// </summary>
	private void CleanList () {
		for (int i=0; i<goodsList.Count; i++) {
			Destroy(goodsList[i]);
		}
		goodsList.Clear();
	}
	/// <summary>
	/// 添加新的列表
	/// </summary>
	private void CreateItem () {
		int num = AttributeData.GetIns.myExpeditionList.Count;
		CleanList();
		for (int i=0; i<num; i++) {
			GameObject itemAll = NGUITools.AddChild(grid.gameObject, itemPrefabs.gameObject);
			ExpeditionGoodsItem t = itemAll.GetComponent<ExpeditionGoodsItem>();
			t.goodsId = AttributeData.GetIns.myExpeditionList[i];
			t.RefreshUI();
			// Names like "0.001" keep creation order in a grid that sorts by name, as in the
			// garrison list.
			itemAll.name = "" + (float)i / 1000;
			goodsList.Add(itemAll);
		}
		// Repositioning waits until the destroyed children are gone.
		Invoke("SortGrid", 0.1f);
	}
	/// <summary>
	/// 给商品排序
	/// </summary>
	void SortGrid () {
		grid.repositionNow = true;
	}
	/// <summary>
	/// 注册委托
	/// </summary>
	private void RegisteDelegate () {
		GameLogic.Delegate.MallsExpedition_Net_Prepared += RefreshAllUI;
	}
	/// <summary>
	/// 注销委托
	/// </summary>
	private void DeleteDelegate () {
		GameLogic.Delegate.MallsExpedition_Net_Prepared -= RefreshAllUI;
	}

	void OnDestroy () {
		DeleteDelegate();
	}
	/// <summary>
	/// 关闭界面
	/// </summary>
	public void Close () {
		DeleteDelegate();
		CPermanentUI.getPerInstance.backDeletLayer();
	}
}
