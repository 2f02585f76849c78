/*
 * On Start, obtains three resources from CPermanentUI, "Panel_BossIcon", "sprite_BossAtkBack" and
 * "Sprite_RewardBack", under this object and gives each a fixed local position, reusing one
 * variable for all three.
 */
using UnityEngine;

public class CRecord_Panel : MonoBehaviour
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
		GameObject obj_Play = CPermanentUI.getPerInstance.getRes_Obj("Panel_BossIcon",obj_this.transform);
		obj_Play.transform.localPosition = new Vector3(-80,-40,0);

		obj_Play = CPermanentUI.getPerInstance.getRes_Obj("sprite_BossAtkBack",obj_this.transform);
		obj_Play.transform.localPosition = new Vector3(142,170,0);

		obj_Play = CPermanentUI.getPerInstance.getRes_Obj("Sprite_RewardBack",obj_this.transform);
		obj_Play.transform.localPosition = new Vector3(0,-350,0);
	}
}
