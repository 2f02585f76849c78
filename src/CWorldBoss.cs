/*
 * On Start, places three "Sprite_worldBoss_ite" items under this object at fixed positions and
 * gives each the layer name to open on click; upMenu opens that named layer through CPermanentUI.
 */
using System;
using UnityEngine;

public class CWorldBoss : MonoBehaviour
{
	private GameObject obj_this;
	
	private void Awake()
	{
		obj_this = this.gameObject;
	}
	
	void Start () 
	{
		this.newChild();
	}
	
	private void newChild()
	{
		// A 3-by-1 array, read as ver[i,0] for item i.
		Vector3[,] ver = new Vector3[,]{ { new Vector3(-28,123,0) }, 
			{ new Vector3(-143,-148,0)} , 
			{ new Vector3(131,-84,0)}
		};
		String[] str = new String[]{ "Panel_BossSm" ,"Panel_BossSm","Panel_BossSm"};

		for(int i=0; i<3; ++i)
		{
			GameObject obj_Play = CPermanentUI.getPerInstance.getRes_Obj("Sprite_worldBoss_ite",obj_this.transform);
			obj_Play.transform.localPosition = ver[i,0];
			CWorldBossIte _ite = obj_Play.GetComponent<CWorldBossIte>();
			_ite.sTypeID = str[i];
		}
	}
	
	public void upMenu(string sNum)
	{
		CPermanentUI.getPerInstance.newDynamicLayer(sNum,false,null,null);
	}
}
