/*
 * On Start, obtains one "sprite_BossAtkBack" resource from CPermanentUI under this object and
 * places it at a fixed local offset.
 */
using UnityEngine;

public class CPanelAtkTime : MonoBehaviour
{
	private GameObject obj_this;

	private void Awake()
	{
		obj_this = this.gameObject;
	}
	
	
	// Use this for initialization
	void Start () 
	{
		newChild();
	}
	
	private void newChild()
	{

		GameObject obj_Play = CPermanentUI.getPerInstance.getRes_Obj("sprite_BossAtkBack",obj_this.transform);
		obj_Play.transform.localPosition = new Vector3(-92,152,0);
	}
}
