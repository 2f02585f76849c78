/*
 * Flashes a renderer by setting its material colour to a grey level read from an AnimationCurve,
 * keeping the original alpha. StopFlash restores the colour captured in Awake.
 */
using UnityEngine;
using System;

public class FlashSetting : MonoBehaviour {
	
	public Renderer myRender;
	
	public AnimationCurve curve;

	public bool isflash;

	private Color startColor;

	public float currentTime;
	
	void Awake()
	{
		myRender = gameObject.GetComponent<Renderer>();
		startColor = myRender.material.color;
		currentTime = Time.realtimeSinceStartup;
	}
	
	void Update () 
	{
		if(isflash)
		{
			// Only every tenth frame advances the curve time, and only by that one frame's
			// deltaTime, so the curve plays about ten times slower than real time.
			if(Time.frameCount % 10 == 0)
			{
				currentTime += Time.deltaTime;
				try
				{
					float value = curve.Evaluate(currentTime);
					if(float.IsNaN(value))
						return;
					myRender.material.color = new Color(value, value, value, startColor.a);
				}
				catch(Exception)
				{
					Debuger.LogError("AnimationCurve.Evaluate is error!!!");
				}
			}
		}
	}
	
	void StartFlash()
	{
		isflash = true;
		currentTime = Time.realtimeSinceStartup;
	}
	
	void StopFlash()
	{
		isflash = false;
		myRender.material.color = startColor;
	}
}
