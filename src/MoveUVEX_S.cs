/*
 * Sets each named texture offset every frame to its speed times elapsed game time plus a fixed
 * offset, on the renderer's own material instance.
 */
using System.Collections.Generic;
using UnityEngine;

public class MoveUVEX_S : MonoBehaviour
{
	public List<string> textureNames;

	public List<float> uSpeeds;

	public List<float> uOffset;

	public List<float> vSpeeds;

	public List<float> vOffset;

	private void Start()
	{
	}

	private void Update()
	{
		for (int i = 0; i < this.textureNames.Count; i++)
		{
			base.GetComponent<Renderer>().material.SetTextureOffset(this.textureNames[i], new Vector2(this.uSpeeds[i] * Time.time + this.uOffset[i], this.vSpeeds[i] * Time.time + this.vOffset[i]));
		}
	}
}
