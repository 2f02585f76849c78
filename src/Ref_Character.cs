/*
 * Holds a character's renderer, animator, attachment transforms and sound objects; Start fills the
 * renderer and animator from the first matching child component when they are unassigned.
 */
using UnityEngine;

public class Ref_Character : MonoBehaviour
{
	public Renderer cacheRenderer;

	public Animator cacheAnimator;

	public Transform WeaponPid;

	public Transform WingPid;

	public GameObject[] soundObjs;

	private void Start()
	{
		this.Check();
	}

	private void Check()
	{
		if (this.cacheRenderer == null)
		{
			this.cacheRenderer = base.gameObject.GetComponentInChildren<Renderer>();
		}
		if (this.cacheAnimator == null)
		{
			this.cacheAnimator = base.gameObject.GetComponentInChildren<Animator>();
		}
	}
}
