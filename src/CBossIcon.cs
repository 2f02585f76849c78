/*
 * Holds two labels and a sprite wired in the editor, and caches its own GameObject in Awake.
 */
using UnityEngine;

public class CBossIcon : MonoBehaviour
{
	public UILabel laber_Level;
	public UILabel laber_Name;
	
	public UISprite spr_Role;

	private GameObject obj_this;

	private void Awake()
	{
		obj_this = this.gameObject;
	}

	void Start () 
	{
	}
}
