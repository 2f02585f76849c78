/*
 * Keeps this UI object over the player's hero while enabled. Each frame it projects the hero
 * through the main camera to screen space, then back through uicamera, with z set to 0.
 */
using UnityEngine;

public class UI_Newbie_ArrowShow : MonoBehaviour
{
	private Transform trThis;
	private Transform hero;
	private bool followHand;
	[SerializeField]
	private Camera uicamera;

	void OnEnable ()
	{
		trThis = transform;
		ShowArrow(BattleSceneStaticRef.instance.Me.transform);
	}
	
	void Update ()
	{
		if(followHand)
		{
			Vector3 pos = uicamera.ScreenToWorldPoint(Camera.main.WorldToScreenPoint(hero.position));
			trThis.position = new Vector3(pos.x,pos.y,0);
		}
	}

	void ShowArrow(Transform tr)
	{
		followHand = true;
		hero = tr;
	}

	void OnDisable()
	{
		followHand = false;
	}
}
