/*
 * Drives a timed laser with three phases. After a warm-up of phaseTime[0] seconds it fires for
 * phaseTime[1], then destroys its parent object after phaseTime[2], setting the Laser animator
 * trigger at each change. While firing, each frame box-casts from the spawn point against one
 * layer and shortens the LineRenderer to the hit. It also keeps one hit effect there and sends
 * CustomOnTrigger2D with the parent object to whatever was hit.
 */
using UnityEngine;
using System;
using System.Collections;

public class LaserBullet : MonoBehaviour {

	public Animator ani;

	public int layer;
	public float scaleRate;
	public Vector2 size = new Vector2(1, 1);
	public Vector2 dir = Vector2.zero;
	public float dis = 30;
	public float scale = 10;
	public float[] phaseTime = new float[3];

	[HideInInspector]
	public  float agl;
	Vector2 origin;
	public Renderer laserRenderer;
	public GameObject laserEffect;
	GameObject laserGo;

	Transform tr;
	LineRenderer mLine;
	RaycastHit2D hitInfo;

	Laser laser;

	bool firing;

	void Awake () {
		tr = this.transform;
		mLine = this.gameObject.GetComponent<LineRenderer>();
		if(mLine != null)
		{
			mLine.SetPosition(0, Vector3.zero);
		}
		laser = this.gameObject.GetComponent<Laser>();
		// Origin and angle are captured once, so later movement or rotation of the object does not
		// move the cast.
		origin = new Vector2(tr.position.x, tr.position.y);
		agl = tr.eulerAngles.z;
		mLine.SetPosition(1, dis*new Vector3(0,0, 1));
		firing = false;		

		if(ani == null) ani = this.gameObject.GetComponent<Animator>();

		StartCoroutine(LaserProcess());
	}

	IEnumerator LaserProcess()
	{
		if(ani)
			ani.SetTrigger("Laser");

		yield return new WaitForSeconds(phaseTime[0]);


		if(ani)
			ani.SetTrigger("Laser");


		firing = true;

		yield return new WaitForSeconds(phaseTime[1]);
		
		firing = false;
		
		if(laserGo)
			UnityEngine.Object.Destroy(laserGo);
	


		if(ani)
			ani.SetTrigger("Laser");

		yield return new WaitForSeconds(phaseTime[2]);

	

		UnityEngine.Object.Destroy(this.transform.parent.gameObject);




	}

	void Update () {

		mLine.SetWidth(scale * scaleRate, scale * scaleRate);

		if(firing)
		{
			UpdateProcess(Time.deltaTime);
			
		}



	}

	public void UpdateProcess (float deltaTime)
	{
		hitInfo =  Physics2D.BoxCast(origin, size, agl + 0, transform.forward, Mathf.Abs(dis), 1 << layer);

		if(hitInfo.collider != null)
		{
			// Shadows the field dis, leaving the full length for frames with no hit.
			float dis = Vector2.Distance(hitInfo.point, origin);
			mLine.SetPosition(1,  dis * Vector3.forward);
			// Only one effect exists at a time, and it stays where first placed while the hit
			// continues.
			if(laserGo == null)
			{
				laserGo = (GameObject)UnityEngine.Object.Instantiate(laserEffect);

				laserGo.transform.parent = transform.parent;
				laserGo.transform.rotation = transform.parent.rotation;
				laserGo.transform.position = new Vector3(hitInfo.point.x, hitInfo.point.y, 0);
			}


			// Sent on every firing frame while the hit persists.
			hitInfo.collider.gameObject.SendMessage ("CustomOnTrigger2D", transform.parent.gameObject, SendMessageOptions.DontRequireReceiver);

		}
		else
		{
			mLine.SetPosition(1, dis * Vector3.forward);
			if(laserGo != null)
				UnityEngine.Object.Destroy(laserGo);
			
		}

	}

	void OnDestroy()
	{
		if(laserGo != null)
			UnityEngine.Object.Destroy(laserGo);
	}

}
