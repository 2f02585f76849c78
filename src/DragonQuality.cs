/*
 * Shows the current dragon's stats before and after one quality step side by side, together with
 * the item that step costs. Awake subscribes Close to GameLogic.Delegate.Dragon_UI_Prepared and
 * then fills every label. The button passes the dragon's cost list to GameLogic. When that event
 * fires, Close unsubscribes and removes the panel's layer.
 */
using UnityEngine;

/// <summary>
/// 龙的质变界面
/// </summary>
public class DragonQuality : MonoBehaviour {
	//品质名称
	[SerializeField]
	private UILabel nameQt_L;
	[SerializeField]
	private UILabel nameQt_R;
	//图片
	[SerializeField]
	private UISprite head;		//头像
	[SerializeField]
	private UISprite headBack;	//头像背景
	//等级
	[SerializeField]
	private	UILabel level_L;
	[SerializeField]
	private UILabel level_R;
	//属性
	[SerializeField]
	private UILabel hp_L;
	[SerializeField]
	private UILabel atk_L;
	[SerializeField]
	private UILabel defense_L;
	[SerializeField]
	private UILabel element_L;
	[SerializeField]
	private UILabel hp_R;
	[SerializeField]
	private UILabel atk_R;
	[SerializeField]
	private UILabel defense_R;
	[SerializeField]
	private UILabel element_R;
	[SerializeField]
	private UISprite costIcon;	//消耗物品
	[SerializeField]
	private UILabel costVal;	//消耗物品的数量
	//转生必要数据
	DragonDataClass dragonData;

	//初始化
	public void Awake()
	{
		RegisteDelegate();
		RefreshAllUI();
	}

	//刷新页面信息
	private void RefreshAllUI()
	{
		// Looks up the dragon by the shared currentDragon key. ButtonQuality later reuses this
		// object's propQtList.
		dragonData = AttributeData.GetIns.GetCurrentDragon(AttributeData.GetIns.currentDragon);

		//品质投机取巧，地址传递错误
		string name = AttributeData.GetIns.currentDragon;
		int lv = dragonData.nowLevel;
		int starLv = dragonData.nowStarLv;
		int qtLv = dragonData.nowQtLv + 1;
		bool avt = dragonData.isActivate;
		bool equip = dragonData.isEquiped;
		bool second = dragonData.isSecond;
		// The preview is a new object built from copied fields with the quality raised by one, so
		// the left-side values stay those of the unchanged dragon. For example, nowQtLv 2 shows
		// "+2" on the left and "+3" on the right.
		DragonDataClass dragonDataAfter = new DragonDataClass(name,lv,starLv,qtLv,avt,equip,second,
			dragonData.skillList);


		//直接用数据赋值就完事了
		//左边的
		if (dragonData.nowQtLv == 0)
			nameQt_L.text = dragonData.name;
		else nameQt_L.text = dragonData.name +"+"+dragonData.nowQtLv;


		//右边的
		nameQt_R.text = dragonDataAfter.name + "+" + dragonDataAfter.nowQtLv;
		
		head.spriteName = dragonData.headId;
		headBack.spriteName = GameLogic.Client.GetItemBorderSpriteName(dragonData.nowQtLv-1);
		
		// Each side shows level over the cap for its own quality, and the right cap comes from the
		// preview object.
		level_L.text = dragonData.nowLevel + "/" + dragonData.maxNowQtLevel;
		level_R.text = dragonDataAfter.nowLevel + "/" + dragonDataAfter.maxNowQtLevel;
		
		hp_L.text = dragonData.hp.ToString();
		atk_L.text = dragonData.atk.ToString();
		defense_L.text = dragonData.defense.ToString();
		element_L.text = dragonData.element.ToString();

		hp_R.text = dragonDataAfter.hp.ToString();
		atk_R.text = dragonDataAfter.atk.ToString();
		defense_R.text = dragonDataAfter.defense.ToString();
		element_R.text = dragonDataAfter.element.ToString();

		var cost = AttributeData.GetIns.GetItemClassByCostStr(dragonData.propQtList);
		// Only the first parsed cost item is displayed.
		costIcon.spriteName = cost[0].Icon;
		costVal.text = cost[0].Count.ToString();
	}

	//点击质变按钮
	public void ButtonQuality()
	{
		GameLogic.Dragon_QualityUp(dragonData.propQtList);
	}

	private void RegisteDelegate()
	{
		GameLogic.Delegate.Dragon_UI_Prepared += Close;
	}
	private void DeleteDelegate()
	{
		
		// C# ignores removing a handler that is not attached, so Close and OnDestroy can both run
		// this.
		GameLogic.Delegate.Dragon_UI_Prepared -= Close;
	}
	private void OnDestroy()
	{
		DeleteDelegate();
	}

	public void Close()
	{
		this.DeleteDelegate ();
		CPermanentUI.getPerInstance.backDeletLayer ();
	}
}
