/*
 * Scrolls named texture offsets on one of the renderer's materials, either smoothly every frame or
 * in fixed steps at a set rate.
 */
using System.Collections.Generic;
using UnityEngine;

public class MoveUVEX : MonoBehaviour
{
	public List<string> textureNames;

	public int MaterialIndex;

	public List<float> uSpeeds;

	public List<float> vSpeeds;

	public float FPS;

	private Renderer r;

	private Material m;

	private float[] u;

	private float[] v;

	private float timer;

	private void Start()
	{
		this.r = base.GetComponent<Renderer>();
		this.m = this.r.materials[this.MaterialIndex];
		this.u = new float[this.uSpeeds.Count];
		this.v = new float[this.vSpeeds.Count];
		// FPS becomes a step period in seconds, so 10 gives 0.1; zero or a negative value gives 0,
		// which makes every frame a step scaled by deltaTime.
		this.FPS = ((this.FPS <= 0f) ? 0f : (1f / this.FPS));
		this.timer = this.FPS;
	}

	private void Update()
	{
		if (this.FPS > 0f)
		{
			this.timer -= Time.deltaTime;
		}
		if (this.timer <= 0f)
		{
			if (this.r)
			{
				for (int i = 0; i < this.textureNames.Count; i++)
				{
					// The current offset is applied before it advances, and uSpeeds and vSpeeds
					// need at least as many entries as textureNames.
					this.m.SetTextureOffset(this.textureNames[i], new Vector2(this.u[i], this.v[i]));
					if (this.FPS > 0f)
					{
						this.u[i] += this.uSpeeds[i];
						this.v[i] += this.vSpeeds[i];
					}
					else
					{
						this.u[i] += this.uSpeeds[i] * Time.deltaTime;
						this.v[i] += this.vSpeeds[i] * Time.deltaTime;
					}
					// Keeps only the fractional part by truncation, so 1.25 becomes 0.25 and -1.25
					// becomes -0.25.
					this.u[i] -= (float)((int)this.u[i]);
					this.v[i] -= (float)((int)this.v[i]);
				}
			}
			// Adding the period keeps any leftover time, but at most one step runs per frame.
			this.timer += this.FPS;
		}
	}
}
