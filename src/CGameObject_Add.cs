/*
 * Lays out a 10 by 4 grid of "Sprite_RuleIte" items under this object on Start; Awake caches the
 * BoxCollider whose height spaces the rows.
 */
using UnityEngine;

public class CGameObject_Add : MonoBehaviour
{
	public UILabel laber_One;

	private GameObject obj_this;
	private BoxCollider box_this;

	private void Awake()
	{
		this.obj_this = this.gameObject;
		this.box_this = this.obj_this.GetComponent<BoxCollider>();
	}


	// Use this for initialization
	void Start () {
		this.newChild();
	}
	
	private void newChild()
	{
		for(int h = 0; h < 10; h++)
		{
			for(int w = 0; w < 4; w++)
			{
				GameObject obj_Play = CPermanentUI.getPerInstance.getRes_Obj("Sprite_RuleIte",obj_this.transform);
				UISprite _spr = obj_Play.GetComponent<UISprite>();

				// Each item's sprite width spaces the columns: width 100 puts them at x = -222,
				// -122, -22 and 78, while rows climb from y = 0.
				obj_Play.transform.localPosition = new Vector3(-222 + w * _spr.width, h * box_this.size.y,0);

				foreach(Transform dm in obj_Play.transform)
				{
					if(dm.name == "Label_Num")
					{
					
					}
					if(dm.name == "Sprite")
					{
					
					}
					if(dm.name == "Label_Name")
					{
					
					}
				}
			}
		}
	}
}
