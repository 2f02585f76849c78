/*
 * Caches a boss's renderers, animators, collider and transforms, and fills the renderers and a
 * child BoxCollider2D in Start when they are unassigned.
 */
using System.Collections.Generic;
using UnityEngine;

public class Ref_Boss : MonoBehaviour
{
	public Renderer[] cacheRender;

	public List<Animator> cacheAnimator;

	public Collider2D cacheCollider2D;

	public Transform PT;

	public Transform RT;

	public Transform ST;

	public Transform[] EffectPos;

	private void Start()
	{
		this.Check();
	}

	private void Check()
	{
		if (this.cacheRender == null)
		{
			this.cacheRender = base.gameObject.GetComponentsInChildren<Renderer>();
		}
		if (this.cacheCollider2D == null)
		{
			this.cacheCollider2D = base.gameObject.GetComponentInChildren<BoxCollider2D>();
		}
	}
}
