/*
 * Steers the bullet on this object toward the nearest HurtPoint-tagged object, but only for
 * maxHomingTime of speedRatio-scaled time. Every aimingInterval, starting after firstAimingTime,
 * it finds the heading to the target and adds random inaccuracy. It then turns the bullet's Angle
 * toward that heading by at most aimingAngleLimit degrees through Aim.
 */
using UnityEngine;

public class HomingComponent : PausableObject
{
	public float firstAimingTime = 0.0f;
	public float aimingInterval = 0.0f;
	public float angularAccuracyAngle = 0.0f;
	public float aimingAngleLimit = 10.0f;
	public float maxHomingTime = 4.0f;
	float aimingTimer = 0.0f;
	private float homingTimer = 0.0f;
	
	void Start ()
	{
		aimingTimer = firstAimingTime;
		homingTimer = 0.0f;
	}
		
	protected override void UpdateProcess()
	{
		UpdateProcess (Time.deltaTime * speedRatio);
	}
	
	private void UpdateProcess (float deltaTime)
	{
		homingTimer += deltaTime;
		if (homingTimer < maxHomingTime)
		{
			if (aimingTimer <= 0.0f)
			{
				// With aimingInterval 0 it re-aims every frame, so the limit acts as a per-frame
				// turn rate.
				aimingTimer += aimingInterval;
				GameObject[] enemies = GameObject.FindGameObjectsWithTag ("HurtPoint");
				float distance = 1000.0f;
				float cacheDistance;
				GameObject nearestEnemy = null;
				
				foreach (GameObject item in enemies)
				{
					cacheDistance = Vector3.Distance (transform.position, item.transform.position);
					if (cacheDistance <  distance)
					{
						distance = cacheDistance;
						nearestEnemy = item;
					}
				}
				if (nearestEnemy)
				{
					Vector3 cacheVector = (nearestEnemy.transform.position - transform.position);
					cacheVector.z = 0.0f;
					cacheVector.Normalize ();
					Vector3 upVector = Vector3.up;
					float angleTemp;
					if (nearestEnemy.transform.position.x > transform.position.x)
					{
						angleTemp = -Vector3.Angle (cacheVector, upVector);
					}
					else
					{
						angleTemp = Vector3.Angle (cacheVector, upVector);
					}
					angleTemp += Random.Range (angularAccuracyAngle * -0.5f, angularAccuracyAngle * 0.5f);
					
					BulletComponent bulletBc = gameObject.GetComponent<BulletComponent> ();
					if (bulletBc)
					{
						// DeltaAngle gives the shortest signed difference, so wrap-around is
						// handled; Angle 30, target 0 and limit 10 give 30, clamped to 10, aiming
						// at 20.
						float ologAngle = Mathf.DeltaAngle (angleTemp, bulletBc.Angle);
						if (ologAngle < -aimingAngleLimit)
						{
							ologAngle = -aimingAngleLimit;
						}
						if (ologAngle > aimingAngleLimit)
						{
							ologAngle = aimingAngleLimit;
						}
						bulletBc.Aim (bulletBc.Angle - ologAngle);
					}
					
				}
			}
			else
			{
				aimingTimer -= deltaTime;
			}
		}
	}
}
