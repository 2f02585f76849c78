/*
 * Runs the backpack screen. Awake sets the singleton, subscribes to the bag-ready event and builds
 * one page of empty slots sized to the bag capacity, and Start spawns item cells a few per frame
 * into a holding object. Once the cells exist, UpdateBagItemInBag assigns one cell per stack of
 * each bag item, sorts the cells and parents them into the slots in order. When the bag-ready
 * event fires on an active screen, cells go back to the holding object and a refill follows two
 * frames later; OnDisable also moves them back.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class UI_Bagpack_Script : MonoBehaviour {
	
	[SerializeField]private UI_Bagpack_Page BagPage;
	[SerializeField] private UI_Bagpack_Item bagItem;//背包物品
	
	[SerializeField] private GameObject Contain;
	[SerializeField] private GameObject Temp;
	[SerializeField] private GameObject All;

	[SerializeField] private UILabel labCount;

	[SerializeField] private UIScrollView sviewAll;

	/// <summary>
	/// Set in Awake and cleared in OnDestroy. Pages use it to register slots, and cells use it to
	/// remove themselves.
	/// </summary>
	public static UI_Bagpack_Script instance;

	[HideInInspector]
	public List<UI_Bagpack_Empty> emptys;

	[HideInInspector]
	public List<UI_Bagpack_Item> baglist = new List<UI_Bagpack_Item>();

	public List<OnBagUpdate> onBagDataUpdateHandler;
	public OnBagUpdate onBagEmptyUpdateHandler;

	private GameObject obj_this;

	private int pageSize = 25;
	
	private bool startOpen;
	
	private float timeforOpen;
	
	private BagItemType openState;

	public delegate bool BagCheckDelegate(UI_Bagpack_Item go);

	public delegate void OnBagUpdate(long bagid, int stackIndex);
	
	void Awake()
	{
		instance = this;
		obj_this = gameObject;
		RegisterDelegate();
		emptys = new List<UI_Bagpack_Empty>();
		pageSize = GameData.me.Bag.CountMax;
		CreateEmptyBagItem(sviewAll.gameObject, GameData.me.Bag.CountMax);
		NGUITools.SetActive(Contain,false);
	}

	void Start()
	{
		StartCoroutine(CreateItemForFrame());
	}

	IEnumerator CreateItemForFrame()
	{
		// Spawns 3 cells per frame until their number reaches the bag capacity. With capacity 50
		// this takes 17 frames and ends with 51 cells, because the last batch is not trimmed. The
		// first fill and showing the container wait for this.
		while(baglist.Count < GameData.me.Bag.CountMax)
		{
			//3个一帧防止卡顿
			for(int i = 0; i < 3; i ++)
			{
				AddBagItem();
			}
			yield return null;
		}

		UpdateBagItemInBag();
		ResetScrollViewAll();
		NGUITools.SetActive(Contain,true);

		CPermanentUI.getPerInstance.newStartHid();
	}
	
	void OnDestroy()
	{
		instance = null;
		DeleteDelegate();
	}
	
	private void CreateEmptyBagItem(GameObject pageGrid, int count)
	{
		GameObject obj = NGUITools.AddChild(pageGrid, BagPage.gameObject);
		UI_Bagpack_Page pageScript = obj.GetComponent<UI_Bagpack_Page>();
		pageScript.PageNum = 0;
		pageScript.CreatePage(count);
	}


	private void CreateItem()
	{
		for(int i = 0;i < GameData.me.Bag.CountMax; i ++)
		{
			AddBagItem();
		}
	}
	
	public void AddBagItem()
	{
		GameObject obj = NGUITools.AddChild(Temp, bagItem.gameObject);//Temp放背包物品容器
		baglist.Add(obj.GetComponent<UI_Bagpack_Item>());	
	}

	private void SetBagCount(int count)
	{
		labCount.text = "擁有：" + count + "/" + GameData.me.Bag.CountMax;
	}
	
	public void UpdateBagItemInBag()
	{
		if(baglist.Count == 0)
		{
			return;
		}


		//1.获取物品
		List<UI_Bagpack_Item> emptybagItem = new List<UI_Bagpack_Item>();
		int i = 0;
		foreach(KeyValuePair<long,ItemDataClass> item in GameData.me.Bag.BagpackItem)
		{
			// An item takes ceil(Count/StackMax) cells, so Count 25 with StackMax 10 takes three
			// cells with stack indexes 0, 1 and 2. Stacks beyond the number of spawned cells are
			// skipped.
			int part = Mathf.CeilToInt(item.Value.Count*1f / item.Value.StackMax);
			for(int j = 0; j < part; j++)
			{
				if(i < baglist.Count)
				{
					UI_Bagpack_Item uiitem = baglist[i];
					uiitem.UpdateUI(item.Value.BagId, j);
					emptybagItem.Add(uiitem);
					i++;
				}
			}
		}

		//排序
		emptybagItem.Sort((UI_Bagpack_Item b, UI_Bagpack_Item a)=>{

			BagItemBase _a = a.item;
			BagItemBase _b = b.item;

			//类型递减
			int value = (int)_a.Type - (int)_b.Type;
			if(value != 0)
				return value;
			//id递减
			value = _a.Id - _b.Id;
			if(value == 0)
			{
				//品质递增
				value = _b.Quality - _a.Quality;
				if(value == 0)
				{
					return b.stackIndex - a.stackIndex;
				}
			}
			return value;
		});

		//data
		for(int j = 0; j < emptys.Count; j ++)
		{
			// Sorted cells go into the slots in order and hide that slot's background, while the
			// remaining slots get their background shown.
			if(j < emptybagItem.Count)
			{
				emptybagItem[j].trthis.parent = emptys[j].trthis;
				emptybagItem[j].trthis.localPosition = Vector3.zero;
				emptybagItem[j].trthis.rotation = Quaternion.identity;
				emptybagItem[j].trthis.localScale = Vector3.one;
				emptybagItem[j].UpdateUI();
				emptys[j].HideBackGround();
			}
			else
			{
				emptys[j].UpdateUI();
			}
		}

		// The displayed count is the number of filled cells, meaning stacks, not the number of
		// distinct items.
		SetBagCount(i);
	}

	void OnEnable()
	{
	}
	
	void UpdateBagItem()
	{
		// Only an active screen is refilled. Cells are first moved back to the holding object,
		// then the refill runs two frames later.
		if(gameObject.activeSelf)
		{
			FillItemToTemp();
			StartCoroutine(UpdateBagItemSleep());
		}
	}

	IEnumerator UpdateBagItemSleep()
	{
		yield return null;
		yield return null;
		UpdateBagItemInBag();
	}

	void OnDisable()
	{
		FillItemToTemp();
	}
	
	/// <summary>
	/// Moves every cell back under the holding object, so the next refill starts with cells
	/// detached from their old slots.
	/// </summary>
	public void FillItemToTemp()
	{
		for(int i = 0; i < baglist.Count; i ++)
		{
			Transform trans = baglist[i].trthis;
			trans.parent = Temp.transform;
			trans.localPosition = Vector3.zero;
			trans.localRotation = Quaternion.identity;
			trans.localScale = Vector3.one;
		}
	}
	
	private void ResetScrollViewAll()
	{
		sviewAll.ResetPosition();
	}
	
	public void RegisterDelegate()
	{
		// DeleteDelegate, called from OnDestroy, removes this handler again so the event does not
		// keep one from a destroyed screen.
		GameLogic.Delegate.Bagpack_Init_Prepared += UpdateBagItem;
	}
	
	public void DeleteDelegate()
	{
		GameLogic.Delegate.Bagpack_Init_Prepared -= UpdateBagItem;
		onBagDataUpdateHandler = null;
		onBagEmptyUpdateHandler = null;
	}
	
	public void HideBG(string objname)
	{
		// Acts only when called with this screen's object name while the castle background is
		// showing.
		if(objname == gameObject.name && CPermanentUI.getPerInstance.mainWorld.bCastleBGShow)
		{
			CPermanentUI.getPerInstance.mainWorld.SetTriggerCastle(false);
		}
	}

	public void ClosePanel()
	{
		CPermanentUI.getPerInstance.upHiddenEquUI(obj_this);
	}
}
