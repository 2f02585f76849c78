/*
 * On Start, stacks 20 "BossAtk_MapIte" items under this object in a single column.
 */
using UnityEngine;

public class CMapBoss_ph : MonoBehaviour {

	private GameObject obj_this;

	private void Awake()
	{
		obj_this = this.gameObject;
	}

	// Use this for initialization
	void Start () 
	{
		this.upAddChild();
	}

	/// <summary>
	/// 给子节点排序
	/// </summary>
	private void upAddChild()
	{
		for(int i = 0; i < 20; i++)
		{
			GameObject obj_Play = CPermanentUI.getPerInstance.getRes_Obj("BossAtk_MapIte",this.obj_this.transform);
			// Rows step down by 38 from y = 145, so i = 0 sits at 145 and i = 19 at -577.
			obj_Play.transform.localPosition = new Vector3(0, (145 - i *38), 0);
		}
	}
}
