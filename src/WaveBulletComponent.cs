/*
 * Moves a bullet along a sine wave. A trajectory point travels straight along a heading derived
 * from ik, and the visible position is pushed sideways from it by waveWidth times the sine of the
 * wave phase.
 */
using UnityEngine;

public class WaveBulletComponent : BulletComponent
{
	public float waveWidth = 0.5f;
	public float waveCycle = 2.0f;
	private Vector3 trajectorPosition;
	
	protected override void Start ()
	{
		base.Start ();
		trajectorPosition = transform.position;
		transform.Rotate (Vector3.forward, -90);

	}
	
	public override void UpdateProcess (float deltaTime)
	{
		// Treating ik as degrees, 0 gives (0,1) and 90 gives (-1,0); waveDirection turns that a
		// quarter turn clockwise.
		Vector3 moveDirection = new Vector3 (-Mathf.Sin (ik * Mathf.Deg2Rad), Mathf.Cos (ik * Mathf.Deg2Rad), 0);
		Vector3 waveDirection = new Vector3 (moveDirection.y, -moveDirection.x, 0);
		
		trajectorPosition += moveDirection * speed * deltaTime;
		
		// With waveCycle 2 the sine completes one period per unit of activeTime.
		float waveValue = activeTime * Mathf.PI * waveCycle;
		
		transform.position = trajectorPosition + waveDirection * Mathf.Sin (waveValue) * waveWidth;
		
		ik += angularSpeed * deltaTime;
		
		if (Mathf.Sin (waveValue) >= 0)
		{
			transform.localRotation = Quaternion.AngleAxis (waveValue * Mathf.Rad2Deg + 90, Vector3.forward);
		}
		else
		{
			transform.localRotation = Quaternion.AngleAxis (90 - waveValue * Mathf.Rad2Deg, Vector3.forward);
		}
		
		// 速度推进过程
		speed += acceleration * deltaTime;

		life -= deltaTime;
		minLife -= deltaTime;
		if (life < 0)
		{
			Destroy (gameObject);
		}
	}
}
