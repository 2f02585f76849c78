/*
 * Detonates a SimpleBullet after it has covered exlplosionDistance, or on touching a "Monster"
 * collider when a hit effect exists. Distance comes from moveSpeed times frame time, not measured
 * position. Detonation spawns the hit effect carrying the bullet's Identity id, then destroys the
 * bullet. Without a hit effect the bullet is just destroyed.
 */
using System;
using UnityEngine;

public class RangeExplosion : MonoBehaviour
{
	public float exlplosionDistance;

	private float _speed;

	private string _id;

	private GameObject _effect;

	private GameObject _hitEffect;

	private Vector3 _startPos;

	private Transform _tr;

	private SimpleBullet _sb;

	private float _forwardDis = 15f;

	private void Awake()
	{
		this._tr = base.transform;
		this._sb = base.gameObject.GetComponent<SimpleBullet>();
	}

	private void Start()
	{
		this._startPos = this._tr.position;
		this._speed = this._sb.moveSpeed;
		this._hitEffect = this._sb.hitEffect;
		// Resets the field initializer's 15 so travel is counted from spawn.
		this._forwardDis = 0f;
		this._id = this._sb.gameObject.GetComponent<Identity>().mid;
	}

	private void Update()
	{
		this._forwardDis += this._speed * Time.deltaTime;
		// The _effect check stops a second spawn after TaskDone has already fired.
		if (this._forwardDis >= this.exlplosionDistance && this._effect == null)
		{
			this.TaskDone();
		}
	}

	private void OnTriggerEnter2D(Collider2D other)
	{
		if (other.gameObject.tag == "Monster" && this._hitEffect)
		{
			this.TaskDone();
		}
	}

	private void TaskDone()
	{
		if (this._hitEffect == null)
		{
			UnityEngine.Object.Destroy(base.gameObject);
			return;
		}
		this._effect = (UnityEngine.Object.Instantiate(this._hitEffect, this._tr.position, Quaternion.identity) as GameObject);
		// Copies the bullet's id so damage from the effect is attributed to the same shooter.
		this._effect.AddMissingComponent<Identity>().SetId(this._id);
		this._effect.tag = "Bullet_Use_Pet";
		this._effect.layer = 17;
		UnityEngine.Object.Destroy(base.gameObject);
	}
}
