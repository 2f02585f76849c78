/*
 * Moves this rock straight down at speed until it has travelled destroyDis. It then spawns
 * destroyEffect, destroys itself and, if Init supplied event args, reports them through
 * EnemyDeadHandler.
 */
using System;
using UnityEngine;

public class RockBody : MonoBehaviour
{
	public float destroyDis = 100f;

	public float speed;

	public GameObject destroyEffect;

	private float dis;

	private BattleEventArgs _arg;

	/// <summary>
	/// Receives the arguments sent by name with SendMessage("Init", args) from RockLine. Without it
	/// no dead event is raised.
	/// </summary>
	private void Init(BattleEventArgs arg)
	{
		this._arg = arg;
	}

	private void Update()
	{
		base.transform.position += Vector3.down * this.speed * Time.deltaTime;
		this.dis += this.speed * Time.deltaTime;
		if (this.dis >= this.destroyDis)
		{
			this.DestroyRock();
		}
	}

	public void DestroyRock()
	{
		if (this.destroyEffect)
		{
			GameObject gameObject = UnityEngine.Object.Instantiate<GameObject>(this.destroyEffect);
			gameObject.transform.position = base.transform.position;
			gameObject.transform.localScale = Vector3.one;
			gameObject.transform.localRotation = Quaternion.identity;
		}
		UnityEngine.Object.Destroy(base.gameObject);
		// Destroy takes effect at the end of the frame, so base.gameObject is still valid to pass
		// to the handler here.
		if (BattleMsgCenter.EnemyDeadHandler != null && this._arg != null)
		{
			BattleMsgCenter.EnemyDeadHandler(base.gameObject, this._arg);
		}
	}
}
