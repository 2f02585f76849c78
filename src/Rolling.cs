/*
 * Spins the object about the z axis at rollingSpeed degrees per second, scaled by speedRatio.
 */
using UnityEngine;

public class Rolling : PausableObject
{
	public float rollingSpeed = 720.0f;
	void Start ()
	{
	}
	
	protected override void UpdateProcess()
	{
		transform.Rotate (Vector3.forward, Time.deltaTime * rollingSpeed * speedRatio);
	}
}
