/*
 * On Start, obtains the "Sprite_RewardBack" and "Panel_BossIcon" resources from CPermanentUI under
 * this object and sets each to a fixed local position; obj_this, cached in Awake, supplies the
 * parent.
 */
using UnityEngine;

public class CBossSm : MonoBehaviour
{
	public UILabel laber_Top;
	public UILabel laber_TopSm;
	public UILabel laber_EndTime;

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
		GameObject obj_Play = CPermanentUI.getPerInstance.getRes_Obj("Sprite_RewardBack",obj_this.transform);
		obj_Play.transform.localPosition = new Vector3(0,-211,0);

		obj_Play = CPermanentUI.getPerInstance.getRes_Obj("Panel_BossIcon",obj_this.transform);
		obj_Play.transform.localPosition = new Vector3(-139,204,0);
	}
	
}
