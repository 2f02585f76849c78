/*
 * On Start, stacks four "GameObject_Add" items under the scroll view rather than under this
 * object.
 */
using UnityEngine;

public class CPanel_Rule : MonoBehaviour 
{
	public UILabel laber_sm;
	public UIScrollView scView;
	// Use this for initialization
	void Start () 
	{
		this.newChild();
	}
	
	private void newChild()
	{
			for(int i = 0; i < 4; i++)
			{
				GameObject obj_Play = CPermanentUI.getPerInstance.getRes_Obj("GameObject_Add",this.scView.transform);
				BoxCollider box = obj_Play.GetComponent<BoxCollider>();
				// The step is the item's collider width: with size.x = 300 the items sit at y =
				// 132, 432, 732 and 1032.
				obj_Play.transform.localPosition = new Vector3(0,132 + i * box.size.x,0);
			}

	}
}
