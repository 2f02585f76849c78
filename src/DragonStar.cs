/*
 * Star-up comparison screen. It has before (_L) and after (_R) stars and stats, growth labels, a
 * skill, a resource grid and a 3D model on each side. Start loads dragonData's model on the left
 * and dragonNextData's on the right: the slot named after viewId without its last character is
 * activated and the model is added as its child. SetResourceUI, ReStarUI and GetGrowText fill the
 * rest of the screen.
 */
using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;

public class DragonStar : MonoBehaviour
{
	public GameObject obj_3DL;
	public GameObject obj_3DR;
	
	//更改前
	[SerializeField]
	UISprite[] star_L;
	[SerializeField]
	UILabel ability_L;
	[SerializeField]
	UILabel hp_L;
	[SerializeField]
	UILabel atk_L;
	[SerializeField]
	UILabel defense_L;
	[SerializeField]
	UILabel element_L;

	//更改后
	[SerializeField]
	UISprite[] star_R;
	[SerializeField]
	UILabel ability_R;
	[SerializeField]
	UILabel hp_R;
	[SerializeField]
	UILabel atk_R;
	[SerializeField]
	UILabel defense_R;
	[SerializeField]
	UILabel element_R;


	//属性增加
	[SerializeField]
	UILabel hp_Grow;
	[SerializeField]
	UILabel atk_Grow;
	[SerializeField]
	UILabel defense_Grow;
	[SerializeField]
	UILabel element_Grow;


	//技能
	[SerializeField]
	UISprite skillIcon;
	[SerializeField]
	UILabel skillName;
	[SerializeField]
	UILabel skillExplain;


	//资源
	[SerializeField]
	UISprite costIcon;
	[SerializeField]
	UILabel costVal;
	[SerializeField]
	DragonResItem itemPrefabs;
	[SerializeField]
	UIGrid grid;
	List<GameObject> resList;

	DragonDataClass dragonData;
	DragonDataClass dragonNextData;
	public static bool isStarBack;
    public List<GameObject> obj_Drogan_List_L = new List<GameObject>();
    public List<GameObject> obj_Drogan_List_R = new List<GameObject>();

    public void Awake()
	{
        resList = new List<GameObject>();
		RefreshAllUI();
	}

	void Start() {
        SetDragonUI(obj_Drogan_List_L, dragonData);
        SetDragonUI(obj_Drogan_List_R, dragonNextData);
    }

    /// <summary>
    /// A 5-character viewId matches the slot named by its first 4 characters. All other slots are
    /// hidden, and the full viewId resource is loaded under the match. An empty viewId makes
    /// Substring throw.
    /// </summary>
    void SetDragonUI(List<GameObject> obj, DragonDataClass data) {
        string tmpDvID = data.viewId.Substring(0, data.viewId.Length - 1);
        for (int i = 0; i < obj.Count; i++) {
            if (obj[i].name != tmpDvID) {
                obj[i].SetActive(false);
                continue;
            }
            else {
                obj[i].SetActive(true);
            }
            GameObject objDrogan = CPermanentUI.getPerInstance.getRes_Obj(data.viewId, obj[i].transform);
        }
    }

    /// <summary>
    /// Returns the position in myDragonList of the dragon with this viewId. It returns 0 when none
    /// matches, so 0 does not by itself mean a match.
    /// </summary>
    int GetDragonId(string viewId) {
        for (int i = 0; i < AttributeData.GetIns.myDragonList.Count; i++) {
            if (AttributeData.GetIns.GetCurrentDragon(AttributeData.GetIns.myDragonList[i]).viewId == viewId) {
                return i;
            }
        }
        return 0;
    }
    private void RefreshAllUI()
    {




	}
	/// <summary>
	/// Inserts val into a client text format string.
	/// </summary>
	string GetGrowText(float val)
	{
		StringBuilder sb = new StringBuilder();
		sb.AppendFormat(TextClientInfo.GetIns.GetText("200003"), val);
		return sb.ToString();
	}

	/// <summary>
	/// Replaces the resource entries with at most two new ones. A list of 3 costs gives 2 entries,
	/// and an empty list gives none.
	/// </summary>
	private void SetResourceUI(List<costClass> list)
	{
		//先删除上个界面的UI
		for (int i = 0; i < resList.Count; i++)
		{
			Destroy(resList[i]);
		}
		resList.Clear();



		//开始
		int val = (list.Count <= 2 ? list.Count : 2);
		List<ItemClassBase> propList = AttributeData.GetIns.GetItemClassByCostStr(list);
		for (int i = 0; i < val; i++)
		{
			GameObject go = NGUITools.AddChild(grid.gameObject, itemPrefabs.gameObject);



			DragonResItem item = go.GetComponent<DragonResItem>();



			item.showStr = propList[i];
			// A null bag entry counts as 0 owned.
			BagItemBase prop = AttributeData.GetIns.Bag[list[i].id];
			if (prop != null)
			{
				item.nowResCount = prop.Count;
			}
			else
			{
				item.nowResCount = 0;
			}



			item.RefreshUI();
			//好刷新
			go.name = string.Empty + (i / 1000.0F);
			resList.Add(go);
		}

		// Waits so the deferred Destroy calls finish before the grid repositions.
		Invoke("SortGrid", 0.1F);
	}
	/// <summary>
	/// 刷新grid
	/// </summary>
	private void SortGrid()
	{
		grid.repositionNow = true;
	}



	/// <summary>
	/// The first starNum sprites get one name and the rest the other, the same rule as in
	/// DragonPanel. A starNum above the array length throws.
	/// </summary>
	private void ReStarUI(int starNum, UISprite[] star)
	{
		int total = star.Length;
		for (int i = 0; i < starNum; i++)
		{
			star[i].spriteName = "roiwwo (40)";
		}
		for (int i = total-1; i >= starNum; i--)
		{
			star[i].spriteName = "roiwwo (41)";
		}
	}
    //控制特效
    void upGameObjIsv(string sNum) {
        // The string 1 shows both side objects, and any other value hides both.
        if (sNum == "1") {
            obj_3DL.SetActive(true);
            obj_3DR.SetActive(true);
        }
        else {
            obj_3DL.SetActive(false);
            obj_3DR.SetActive(false);
        }
    }

	public void ButtonStarUp()
	{

	}
    public void Close()
    {
        CPermanentUI.getPerInstance.backDeletLayer();
	}
}
