/*
 * Spawns bullet patterns from this object on each update while firing is enabled. Each update may
 * re-aim shooterAngle at the nearest object tagged HurtPoint, then handles magazine reloads. It
 * then fires as many rounds as the countdown timer allows, fanning bullets across launchers and
 * volleys. Every bullet receives the shared array built in Awake through a broadcast SetObject
 * message. A connected object, if any, is kept rotated to shooterAngle.
 */
using UnityEngine;

[RequireComponent(typeof(Identity))]
public class Gunner : PausableObject
{
	public float speed = 3;
	public float acceleration = 1;
	public float angularSpeed = 10;
	public GameObject bullet;
	public float shootInterval = 0.3f;
	public float firstShootTime = 0.0f;
	public float shooterAngle = 180.0f;
	public float shooterAngleSpeed = 90.0f;
	public float sprayAngle = 90.0f;
	public float sprayAngleCycle = 0.0f;
	public int multipleLauncher = 4;
	public float buckshotAngle = 10.0f;
	public float waveAmplitude = 30.0f;
	public float waveCycle = 1.0f;
	public float aimingInterval = 10.0f;
	private bool aimingFlag = true;
	public int volleyShot = 4;
	public float speedVariation = 1.0f;
	public float accelerationVariation = 1.0f;
	public float angleVariation = 1.0f;
	public float angularSpeedVariation = 1.0f;
	public float volleyInverval = 0.1f;
	public int ammoNumber = 10;
	public float reloadTime = 1.0f;
	
	private string mid;
	private float timer = 0.0f;
	private float angle = 0.0f;
	private Identity idty;
	private object[] mArray;
	private Component mCacheComponent;
	private float waveTime = 0.0f;
	private float aimingTimer = 0.0f;
	private bool shootCircle = false;
	private int ammo = 0;
	private float ammoTimer = 0.0f;
	private float multiTimer = 0.0f;
	private int multiShotCount = 0;
	private float fireTime = 0.0f;
	private bool fireFlag = true;
	private GameObject connectObject = null;
	
	public void SetFire (bool flag)
	{
		fireFlag = flag;
	}
	
	public void Connect (GameObject obj)
	{
		connectObject = obj;
		if (connectObject != null)
		{
			connectObject.transform.rotation = Quaternion.AngleAxis (shooterAngle, Vector3.forward);
		}
	}
		
	void Awake ()
	{
		idty = gameObject.GetComponent<Identity> ();
		if (idty == null)
		{
			idty = gameObject.AddComponent<Identity> ();
		}
		// Slot 0 holds the identity's mid and slot 1 the cached component; this same array
		// instance is what gets broadcast to each bullet.
		mArray = new object[2];
		mArray[0] = idty.mid;
		mArray[1] = mCacheComponent;
	}

	void Start ()
	{
		fireTime = 0.0f;
		// A firstShootTime of 0 fires the first round on the first update, because the fire loop
		// runs while timer is at or below zero.
		timer =  firstShootTime;
		aimingTimer = aimingInterval;
		ammo = ammoNumber;
		ammoTimer = reloadTime;
		waveTime = 0.0f;
		
		aimingFlag = aimingInterval >= 0 ? true : false;
		if (volleyShot <= 0)
		{
			volleyShot = 1;
		}
		// Only exactly 360 or -360 counts as a full circle, which spreads launchers evenly instead
		// of across the spray arc.
		shootCircle = (sprayAngle == 360.0f || sprayAngle == -360.0f) ? true : false;
	}
	
	private void SetOwner (Component comp)
	{
		mCacheComponent = comp;
		mArray[0] = idty.mid;
		mArray[1] = mCacheComponent;
	}
	
	private void SetObject (object[] array)
	{
		mCacheComponent = (Component)array[1];
		mArray = array;
	}
	
	protected override void UpdateProcess()
	{
		if (fireFlag)
		{
			UpdateProcess (Time.deltaTime);
		}
	}
	
	private void UpdateProcess (float deltaTime)
	{
		if (aimingFlag)
		{
			if (aimingTimer <= 0.0f)
			{
				// Adding rather than resetting keeps the period steady; an aimingInterval of 0
				// re-aims every frame.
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
					Vector3 upVector = Vector3.up;
					// Vector3.Angle is unsigned, so the side picks the sign: a target straight to
					// the right gives 90, stored as -90, which AngleAxis about +z turns from up to
					// right.
					if (nearestEnemy.transform.position.x > transform.position.x)
					{
						shooterAngle = -Vector3.Angle (cacheVector, upVector);
					}
					else
					{
						shooterAngle = Vector3.Angle (cacheVector, upVector);
					}
				}
			}
			else
			{
				aimingTimer -= deltaTime;
			}
		}
		
		// An ammoNumber of 0 means unlimited ammo; otherwise an empty magazine waits reloadTime,
		// then refills and restarts the spray-oscillation clock.
		if (ammoNumber != 0 && ammo <= 0)
		{
			if (ammoTimer <= 0.0f)
			{
				ammo = ammoNumber;
				ammoTimer = reloadTime;
				fireTime = 0.0f;
			}
			ammoTimer -= deltaTime;
		}
		
		if (ammoNumber == 0 || ammo > 0)
		{
			// Fires one round per elapsed shootInterval, so a long frame can fire several rounds
			// to catch up.
			while (timer <= 0.0f)
			{
				Vector3 bulletPosition = transform.position;
				bulletPosition.z += 0.1f;
				for (int j = 0; j < multipleLauncher; ++j)
				{
					float angleTemp = shooterAngle + angle;
					float sprayAngleTemp = sprayAngle;
					if (sprayAngleCycle != 0.0f)
					{
						sprayAngleTemp = sprayAngle * Mathf.Sin (fireTime * sprayAngleCycle);
					}
					
					if (shootCircle || multipleLauncher == 1)
					{
						// With 4 launchers the offsets are 0, 90, 180 and 270 degrees.
						angleTemp += (360.0f / multipleLauncher) * j;
					}
					else
					{
						// Spreads launchers from -spray/2 to +spray/2: spray 90 with 4 launchers
						// gives -45, -15, 15 and 45.
						angleTemp += sprayAngleTemp * -0.5f + (sprayAngleTemp / (multipleLauncher-1)) * j; 
					}
					angleTemp += Random.Range (buckshotAngle * -0.5f, buckshotAngle * 0.5f);
					if (waveCycle != 0.0f)
					{
						// Sways the aim up to half of waveAmplitude either way, one full period
						// every waveCycle seconds of waveTime.
						angleTemp += Mathf.Sin (waveTime * 360.0f * (1.0f / waveCycle) * Mathf.Deg2Rad) * waveAmplitude * 0.5f;
					}
					
					
					float cacheSpeedVariation = 0.0f;
					float cacheangleVariation = 0.0f;
					float cacheacceleration = 0.0f;
					float cacheangularSpeedVariation = 0.0f;
					float cachevolleyInterval = 0.0f;
					
					// Each volley bullet adds the variations once more: with speed 3,
					// speedVariation 1 and volleyShot 4 the speeds are 3, 4, 5 and 6, and the
					// waits are 0, 0.1, 0.2 and 0.3.
					for (int i = 0; i < volleyShot; ++i)
					{
						Quaternion rot = Quaternion.AngleAxis (angleTemp + cacheangleVariation, Vector3.forward);
						GameObject obj = Instantiate (bullet, bulletPosition, rot) as GameObject;
						BattleStatic.BulletList.Add (obj);
						BulletComponent cacheComponent = obj.GetComponent<BulletComponent> ();
						if (cacheComponent == null)
						{
							cacheComponent = obj.AddComponent<BulletComponent> ();
						}
						obj.BroadcastMessage ("SetObject", mArray, SendMessageOptions.DontRequireReceiver);
						
						cacheComponent.Set (speed + cacheSpeedVariation, acceleration + cacheacceleration, angularSpeed + cacheangularSpeedVariation, angleTemp + cacheangleVariation, mCacheComponent);
						cacheComponent.Wait (cachevolleyInterval);
						
						cacheSpeedVariation += speedVariation;
						cacheangleVariation += angleVariation;
						cacheacceleration += accelerationVariation;
						cacheangularSpeedVariation += angularSpeedVariation;
						cachevolleyInterval += volleyInverval;
					}
				}

				timer += shootInterval;
				if (ammoNumber != 0)
				{
					--ammo;
				}
				
				// A non-positive interval would never lift timer above zero, so the break limits
				// it to one round per frame.
				if (shootInterval <= 0)
				{
					break;
				}
			}
			
			// Spin, countdown and spray clock advance only while able to fire, so they hold during
			// a reload; waveTime always advances.
			angle += shooterAngleSpeed * deltaTime;
			timer -= deltaTime;
			fireTime += deltaTime;
		}
		
		waveTime += deltaTime;
		if (connectObject != null)
		{
			connectObject.transform.rotation = Quaternion.AngleAxis (shooterAngle, Vector3.forward);
		}
	}
}
