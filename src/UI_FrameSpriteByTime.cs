/*
 * Plays a frame animation on a UISprite: each Run shows the next name from nameArray and records
 * the time, and Update calls Run again once that frame's duration from timeArray has passed.
 */
using System;
using UnityEngine;

public class UI_FrameSpriteByTime : MonoBehaviour
{
	public enum Type
	{
		Loop,
		Once
	}

	public UISprite sprite;

	public string[] nameArray;

	public float[] timeArray;

	public UI_FrameSpriteByTime.Type type = UI_FrameSpriteByTime.Type.Once;

	private float lastTime;

	[NonSerialized]
	private int nexttureindex;

	public EventDelegate onfinish;

	private void OnEnable()
	{
		if (this.sprite == null)
		{
			this.sprite = base.GetComponent<UISprite>();
			if (this.sprite == null)
			{
				base.enabled = false;
				return;
			}
		}
		this.nexttureindex = 0;
		this.Run();
		Debuger.Log("OnEnable Called");
	}

	public void Update()
	{
		// Waits on the duration of the frame just shown: after frame 0 the index is 1, so it waits
		// timeArray[0]; after wrapping to 0 it waits the last entry.
		if (this.lastTime + this.timeArray[(Mathf.Clamp(this.nexttureindex, 0, this.timeArray.Length - 1) - 1 + this.timeArray.Length) % this.timeArray.Length] > RealTime.time)
		{
			return;
		}
		this.Run();
		Debuger.Log("Update Called");
	}

	private void Run()
	{
		Debuger.Log("Run Called");
		this.lastTime = RealTime.time;
		this.sprite.spriteName = this.nameArray[this.nexttureindex];
		this.nexttureindex++;
		Debuger.Log("nexttureindex" + this.nexttureindex);
		if (this.nexttureindex >= this.nameArray.Length)
		{
			this.nexttureindex = 0;
			// In Once mode, showing the last frame fires onfinish and disables the component; Loop
			// just restarts at frame 0.
			if (this.type != UI_FrameSpriteByTime.Type.Loop)
			{
				if (this.type == UI_FrameSpriteByTime.Type.Once)
				{
					this.onfinish.Execute();
					base.enabled = false;
				}
			}
		}
	}
}
