/*
 * Animation hook that starts the special panel's dragon reveal and enables the close button's
 * collider one second later, keeping it off from Start until then.
 */
using UnityEngine;

public class UI_Wish_AwardSpecialAnimation : MonoBehaviour {
	[SerializeField] UI_Wish_AwardSpecial awardSpecial;
	[SerializeField] Collider buttonclose;

	// Use this for initialization
	void Start () {
		buttonclose.enabled = false;
	}
    public void ShowDragon()
    {
		awardSpecial.ShowDragon();
		Invoke("ShowButtonClose",1);
	}

	public void ShowButtonClose()
	{
		buttonclose.enabled = true;
	}
}
