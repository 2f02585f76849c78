/*
 * Defines an enemy that sleeps until Game2D reports it on screen. It then counts down
 * firstShootTime and makes every child Gunner fire in ATTACK. It returns to SLEEP and stops firing
 * whenever it leaves the screen. A player bullet that hits it is removed and costs 10 life, unless
 * the enemy is asleep, protected or already dying.
 */
using UnityEngine;

public class EnemyObject : PausableObject {

	protected enum STATE
	{
		SLEEP,
		ACTIVE,
		ATTACK,
		DESTROY,
		PROTECTED,
		ATTACK2
	};

	public GameObject boom;
	public AudioClip explosionSound;

	public float firstShootTime = 4.0f;
	public bool holdOnFire = false;

	public int life = 100;
	public int score = 100;

	public bool linkGunner = true;

	protected STATE state; 

	// Use this for initialization
	protected virtual void Start () {

		state = STATE.SLEEP;
		SetFire (false);
	}
	
	protected override void UpdateProcess () {

		if(state == STATE.SLEEP && Game2D.CheckSpriteOnScreen (gameObject))
		{
			state = STATE.ACTIVE;
		}



		if(state == STATE.ACTIVE || state == STATE.PROTECTED)
		{
			// firstShootTime is never reset, so an enemy that comes back on screen starts firing
			// again on the next frame.
			firstShootTime -= Time.deltaTime;

			if(firstShootTime <= 0)
			{
				state = STATE.ATTACK;
				SetFire(true);
				if(holdOnFire && transform.parent)
				{
					// Reparents it to its grandparent so it no longer follows its old parent's
					// motion.
					transform.parent = transform.parent.parent;
				}
			}
		}


		if(state == STATE.ATTACK || state == STATE.ATTACK2 || state == STATE.PROTECTED)
		{
			if(!Game2D.CheckSpriteOnScreen(gameObject))
			{
				state = STATE.SLEEP;
				SetFire(false);
			}
		}
	}



	private void SetFire(bool flag)
	{
		Gunner[] gunner = gameObject.GetComponentsInChildren<Gunner>();
		foreach(Gunner g in gunner)
		{
			if(linkGunner)
				g.Connect(gameObject);
			g.SetFire(flag);
		}
	}


	void OnTriggerEnter2D(Collider2D coll) {

		if(coll.tag == "Bullet")
		{
			Destroy(coll.gameObject);

			if(state!= STATE.DESTROY && state != STATE.SLEEP && state != STATE.PROTECTED)
			{
				// With the default life of 100, the tenth hit kills it.
				life -= 10;
			
				#region Die
				if(life <= 0)
				{
					Destroy (gameObject,0.3f);
					SetFire (false);
					state = STATE.DESTROY;

					GameObject ho = GameObject.Instantiate(boom,transform.position * 5,Quaternion.identity) as GameObject;
					ho.hideFlags = HideFlags.HideInHierarchy;
					ho.transform.Translate(Vector3.forward * -50);
					
					if(explosionSound)
						AudioSource.PlayClipAtPoint(explosionSound,transform.position);
					
					Game2D.AddScore(score);
				}
				#endregion
			}
		}
	}
}
