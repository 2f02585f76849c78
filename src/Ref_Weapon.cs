/*
 * Holds a weapon animator, taken in Start from the first child Animator when unassigned.
 */
using UnityEngine;

public class Ref_Weapon : MonoBehaviour
{
	public Animator cacheAnimator;

	private void Start()
	{
		this.Check();
	}

	private void Check()
	{
		if (this.cacheAnimator == null)
		{
			this.cacheAnimator = base.gameObject.GetComponentInChildren<Animator>();
		}
	}
}
