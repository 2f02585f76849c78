/*
 * An empty backpack slot that records its index. UpdateUI turns its background on, and
 * HideBackGround turns it off once an item cell is placed into it.
 */
using UnityEngine;

public class UI_Bagpack_Empty : MonoBehaviour {
	
	[SerializeField]
	private UILabel lvText;

	[HideInInspector]
	public UIBagItemType type;

	[HideInInspector]
	public int Level;

	[HideInInspector]
	public int ItemIndex;

	[SerializeField]
	private UISprite Lockbg;

	[SerializeField]
	private UISprite BG;

	private GameObject _objthis;
	public new GameObject objthis
	{
		get
		{
			if(!_objthis)
				_objthis = this.gameObject;
			return _objthis;
		}
	}
	
	private Transform _trthis;
	public new Transform trthis
	{
		get
		{
			if(!_trthis)
				_trthis = transform;
			return _trthis;
		}
	}
	
	//刷新槽
	public void UpdateUI()
	{
		BG.enabled = true;
	}

	public void HideBackGround()
	{
		BG.enabled = false;
	}
}
