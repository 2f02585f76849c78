/*
 * Shoots a bullet that first flies straight for flyTime at flySpeed. It then locks onto a
 * Boss-tagged object, or else the nearest Monster, and steers toward the position that target had
 * at that moment. Its speed rises faster the longer it has been homing. It is destroyed when
 * lifetime or destroyDis runs out.
 */
using UnityEngine;
using System.Collections;

public class Soul_Wind : SimpleBullet {

	public float flySpeed;

	public float flyTime;

	public float accerateSpeed;

	private Transform tr;

	private bool startFlag;
	
	private float t;

	private Transform target;

	private Quaternion endQ;

	private Vector3 targetPos;

	private Vector3 targetDir;

	private float sumAngle;
	
	private float m_angle;



	void Awake()
	{
		tr = transform;
	}

	public override void InitBullet( Gunpole go, float movespeed)
	{
		base.InitBullet(go,movespeed);


		StartCoroutine(ForwardFlying());
	}

	/// <summary>
	/// flyTime itself is used up here, so a reused instance skips the straight phase. Setting
	/// startFlag is what lets Update run.
	/// </summary>
	IEnumerator ForwardFlying()
	{
		while(flyTime > 0)
		{
			flyTime -= Time.deltaTime;

			tr.localPosition += tr.up * flySpeed * Time.deltaTime;
			yield return null;
		}
		target = FindNearestTarget();
		startFlag = true;
		
		if(target != null)
		{
			targetPos = target.position;
			targetDir = targetPos - tr.position;
			targetDir.z = 0;
			targetDir.Normalize();

			// Vector3.Angle is unsigned, so it is negated for targets on the right. For a target
			// due right, 90 becomes -90, which turns up (0,1) to (1,0).
			if(targetPos.x > tr.position.x)
			{
				m_angle = -Vector3.Angle(targetDir,Vector3.up);

			}else{
				m_angle =  Vector3.Angle(targetDir,Vector3.up);
			}
		
		}

	}

	public void OnHitTarget(Vector3 t)
	{
		if(hitEffect)
		{
			Instantiate(hitEffect,t,Quaternion.identity);
		}
	}

	// Update is called once per frame
	void Update () {
		if(!startFlag) return;
		
		if(target == null)
		{
			tr.localPosition += tr.up * moveSpeed * Time.deltaTime;
		}else{

			// Steering stops within 2 units (squared distance 4), and the bullet then flies
			// straight on.
			if( Vector3.SqrMagnitude(tr.position - targetPos)>4f)
			{
				
				
				tr.rotation = Quaternion.AngleAxis(m_angle, Vector3.forward);
				
				
			}else{
				target = null;
			}
			
			
			
			// The speed gain grows with the homing time t.
			moveSpeed += accerateSpeed * t;
			tr.localPosition += tr.up * moveSpeed * Time.deltaTime;
			t += Time.deltaTime;
		}
		
		lifetime-= Time.deltaTime;
		
		destroyDis -= moveSpeed * Time.deltaTime;
		
		if(lifetime <= 0 || destroyDis <= 0)
		{
			Destroy(gameObject);
		}
		
	}

	/// <summary>
	/// Returns null when there is no Boss and no Monster. gos[0] holds the closest object found so
	/// far.
	/// </summary>
	Transform FindNearestTarget()
	{

		GameObject go  = GameObject.FindGameObjectWithTag("Boss");
		if( go != null)
		{

			return go.transform;
		}

		GameObject[] gos = GameObject.FindGameObjectsWithTag("Monster");

		if(gos.Length <= 0)
		{
			return null;
		}
		
		float dis = 0;
		
		dis = Vector3.Distance(transform.position,gos[0].transform.position);

		for (int i = 0;i < gos.Length; i++) {
			float newDis = Vector3.Distance(transform.position, gos[i].transform.position);

			if( newDis < dis)
			{
				dis = newDis;
				gos[0] = gos[i];
			}
		}

		return gos[0].transform;
	}
}
