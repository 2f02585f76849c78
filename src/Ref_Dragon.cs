/*
 * Holds a dragon's renderer, animator, character node, exit clip and effect; Start fills the
 * renderer and animator from the first matching child when they are unassigned.
 */
using UnityEngine;

public class Ref_Dragon : MonoBehaviour
{
	public Renderer cacheRender;

	public Animator cacheAnimator;

	public Transform character_node;

	public AnimationClip OutClip;

	public GameObject bzEffect;

	private void Start()
	{
		this.Check();
	}

	private void Check()
	{
		if (this.cacheRender == null)
		{
			this.cacheRender = base.gameObject.GetComponentInChildren<Renderer>();
		}
		if (this.cacheAnimator == null)
		{
			this.cacheAnimator = base.gameObject.GetComponentInChildren<Animator>();
		}
	}
}
