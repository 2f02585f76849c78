/*
 * Runs the player ship. Each frame it blinks while reviveTime runs, fires bullet copies on a
 * timer, and follows mouse drags and keyboard axes. It is then kept inside the camera view.
 * Touching enemy bullets, lasers or enemies calls Game2D.Die unless the ship is still reviving.
 */
using UnityEngine;

public class ShipMouseController : PausableObject {

	public GameObject bullet;
	public GameObject boom;
	public AudioClip explosionSound;
	private float shootTimer;
	private Vector3 touchLastPosition;

	public float shootSpeed = 0.3f;
	/// <summary>
	/// A negative value means the ship can be hit. A hit sets 1.5 seconds of blinking
	/// invulnerability.
	/// </summary>
	public float reviveTime = -1;

	public float speed = 5;

	// Use this for initialization
	void Start () {

		shootTimer = 1.5f;
	}
	
	protected override void UpdateProcess () {

		SpriteRenderer sp = GetComponent<SpriteRenderer>();

		#region Revive
		if(reviveTime >= 0f)
		{
			reviveTime-=Time.deltaTime;
			// Alpha follows |sin(3t)|, fading out and back in about once a second.
			float col = Mathf.Abs(Mathf.Sin(reviveTime * 3));
			sp.color = new Color(sp.color.r,sp.color.g,sp.color.b,col);
		}
		else
		{
			sp.color = new Color(sp.color.r,sp.color.g,sp.color.b,1);
		}
		#endregion

		#region Shoot
		if(shootSpeed > 0 && bullet != null)
		{
			shootTimer-=Time.deltaTime;
			if(shootTimer <= 0f)
			{
				GameObject obj = GameObject.Instantiate(bullet,transform.position,Quaternion.identity) as GameObject;
				obj.hideFlags = HideFlags.HideInHierarchy;
				// Adding rather than resetting keeps the firing cadence when a frame overshoots.
				// At 0.3, a timer left at -0.05 fires again after 0.25 seconds.
				shootTimer+=shootSpeed;
			}
		}
		#endregion

		#region Mouse
		Ray worldpos = Camera.main.ScreenPointToRay (Input.mousePosition);
		if(Input.GetMouseButtonDown(0))
		{
			touchLastPosition = worldpos.origin;
		}
		

		if(Input.GetMouseButton(0)){
			// Moves the ship by how far the pointer moved since the last frame, so dragging
			// anywhere steers it relative to its current spot.
			transform.Translate(worldpos.origin-touchLastPosition);
			touchLastPosition=worldpos.origin;
		}
		#endregion

		#region Keyboard
		float movY=Input.GetAxis("Vertical") * speed * Time.deltaTime;
		float movX=Input.GetAxis("Horizontal") * speed * Time.deltaTime;
		transform.Translate(movX,movY,0);
		#endregion


		Game2D.ForceInCamera (gameObject);
	}

	void OnTriggerEnter2D(Collider2D coll) {

		if(coll.tag == "EnemyBullet" || coll.tag == "EnemyLaser" || coll.tag == "Enemy")
		{
			// Only enemy bullets are removed; lasers and enemy bodies stay.
			if(coll.tag == "EnemyBullet")
				Destroy(coll.gameObject);

			if(reviveTime <0)
			{
				if(boom)
				{
					GameObject ho = GameObject.Instantiate(boom,transform.position * 5,Quaternion.identity) as GameObject;
					ho.hideFlags = HideFlags.HideInHierarchy;
					ho.transform.Translate(Vector3.forward * -50);
				}
				Game2D.Die ();
				reviveTime=1.5f;
				if(explosionSound)
					AudioSource.PlayClipAtPoint(explosionSound,transform.position);
			}
		}
	}
}
