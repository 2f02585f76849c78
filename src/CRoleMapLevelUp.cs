/*
 * Level-up popup. upChild applies the new level and fills the before and after labels, and the
 * upActEnd methods reveal obj_List entries in stages. upDelet either returns to the main UI or
 * hands control back to the parent's CReward_AtkEnd and destroys the popup.
 */
using UnityEngine;
using System.Collections.Generic;

public class CRoleMapLevelUp : MonoBehaviour {
	public UILabel laber_Op;
	public UILabel laber_Level;
	public List<GameObject> obj_List = new List<GameObject>();
	public List<UILabel> laber_List = new List<UILabel>();
	public bool bKeyOn = false;
	CReward_AtkEnd atkend = null;
	public float speed = 1;
	// Use this for initialization
	void Start () 
	{
		atkend = base.gameObject.transform.parent.gameObject.GetComponent<CReward_AtkEnd>();
		CPermanentUI.getPerInstance.upSound("roleLevelUp");
	}
	
	void OnDestroy()
	{
	}
	/// <summary>
	/// 升级
	/// </summary>
	public void upChild(int levelNext)
	{
		// The old level and max stamina are read before upRoleData changes them. This lets labels
		// 0 and 2 show the old values and labels 1 and 3 the new ones in green markup.
		int iLv = AttributeData.GetIns.useRoleData.iLevel;
		int iFm = AttributeData.GetIns.useRoleData.iUse_PhysicalMax;
		AttributeData.GetIns.useRoleData.upRoleData(levelNext);
		string color = "[00ff00]";
		laber_List[0].text = TextClientInfo.GetIns.GetText("110065") + iLv;
		laber_List[1].text = color + AttributeData.GetIns.useRoleData.iLevel.ToString() + "[-]";
		laber_List[2].text = TextClientInfo.GetIns.GetText("110066") + iFm;
		laber_List[3].text = color + AttributeData.GetIns.useRoleData.iUse_PhysicalMax.ToString() + "[-]";
		laber_Level.text = AttributeData.GetIns.useRoleData.iLevel.ToString() ;
	}

	public void upDelet()
	{
		if (bKeyOn)
		{
			CPermanentUI.getPerInstance.upMainUIAll();
			CPermanentUI.getPerInstance.backDeletLayer();
		}
		else
		{
			atkend.new3S();
			Destroy(this.gameObject);
		}
	}


	void upActEnd_0()
	{
		// obj_List needs at least six entries; items 2 to 5 appear 0.3 s later through the
		// string-named upstop1.
		for (int i = 0; i < 2; i++)
		{
			obj_List[i].SetActive(true);
		}
		Invoke("upstop1", 0.3f);
	}

	void upstop1()
	{
		for (int i = 2; i < 6; i++)
		{
			obj_List[i].SetActive(true);
		}
	}

	void upActEnd_1()
	{
		for (int i = 4; i < obj_List.Count ; i++)
		{
			obj_List[i].SetActive(true);
		}
		laber_Level.gameObject.SetActive(true);
	}



}
