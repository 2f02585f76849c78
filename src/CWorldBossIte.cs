/*
 * On click, asks the CWorldBoss on its direct parent, found in Start, to open the layer named by
 * sTypeID.
 */
using UnityEngine;

public class CWorldBossIte : MonoBehaviour
{
	public string sTypeID;
	private CWorldBoss obj_par;

	void Awake()
	{

	}

	void Start () 
	{
		obj_par = this.gameObject.transform.parent.gameObject.GetComponent<CWorldBoss>();
	}

	private void OnClick()
	{
		this.obj_par.upMenu(sTypeID);
	}

}
