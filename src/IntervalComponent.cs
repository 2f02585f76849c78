/*
 * Switches the bullet on this object between active for activeTime and inactive for waitTime,
 * optionally resetting its speed at each switch.
 */
using UnityEngine;

public class IntervalComponent : PausableObject
{
	public float activeTime = 1.0f;
	public float waitTime = 1.0f;
	public bool activeFlag = true;
	public bool initializeSpeed = true;
	public int waitRound = 0;
	private int waitCount = 0;
	
	private float timer = 0.0f;
	
	void Start ()
	{
		// 开始时根据主动性设置自身
		BulletComponent ibc = gameObject.GetComponent<BulletComponent> ();
		if (ibc)
		{
			ibc.SetBulletActive (activeFlag);
		}
		timer = 0.0f;
	}
	
	protected override void UpdateProcess()
	{
		UpdateProcess (Time.deltaTime * speedRatio);
	}
	
	private void UpdateProcess (float deltaTime)
	{
		bool flag = false;
		timer += deltaTime;
		// A waitRound of 0 means unlimited; a positive one stops switching once that many waits
		// have ended, leaving the bullet active.
		if (waitRound == 0 || waitCount < waitRound)
		{
			if (activeFlag)
			{
				if (timer > activeTime)
				{
					flag = true;
				}
			}
			else
			{
				if (timer > waitTime)
				{
					++waitCount;
					flag = true;
				}
			}
		}
		if (flag)
		{
			activeFlag = !activeFlag;
			// Resetting to zero drops any overshoot past the phase length.
			timer = 0.0f;

			BulletComponent ibc = gameObject.GetComponent<BulletComponent> ();
			if (ibc)
			{
				ibc.SetBulletActive (activeFlag);
				if (initializeSpeed)
				{
					ibc.InitializeSpeed ();
				}
			}
		}
	}
}
