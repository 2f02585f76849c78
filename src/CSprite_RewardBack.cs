using UnityEngine;

public class CSprite_RewardBack : MonoBehaviour
{
	public UIScrollView scView;

	void Start () 
	{
		this.newChild();
	}

	private void newChild()
	{
		for(int i=0; i<4; ++i)
		{
			GameObject obj_Play = CPermanentUI.getPerInstance.getRes_Obj("Sprite_RewardIte",this.scView.transform);
			BoxCollider box =  obj_Play.GetComponent<BoxCollider>();
			// Items step by collider width minus 12, so neighbours overlap. A width of 120 gives x
			// = -196, -88, 20, 128.
			obj_Play.transform.localPosition = new Vector3(-196 + i * (box.size.x - 12),2,0);
		}
	}
}
