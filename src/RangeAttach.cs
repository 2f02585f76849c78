/*
 * Pulls this object toward a target once the player comes within maxDis horizontally, or toward
 * any object passed through BattleMsgCenter.AttachAllHandler when attachAtTheEnd is set. Start
 * wires an AIdetectionDistance that is polled each unpaused update until it reports a target.
 * AttachAround then hands the target to MoveTowards and switches the update to movement. Reset,
 * which also runs on OnEnable, restores the speed captured in Awake and stops the movement.
 */
using System;
using UnityEngine;

public class RangeAttach : PausableObject
{
	public float maxDis = 5f;

	public MoveTowards mtData;

	[HideInInspector]
	public bool movingTo;

	private AIdetectionDistance adt;

	public bool attachAtTheEnd;

	private float tmpMaxSpeed;

	private void Awake()
	{
		// Awake runs before OnEnable, so this value is already captured when OnEnable first calls
		// Reset.
		this.tmpMaxSpeed = this.mtData.maxSpeed;
		if (this.attachAtTheEnd)
		{
			BattleMsgCenter.AttachAllHandler = (BattleEvent)Delegate.Combine(BattleMsgCenter.AttachAllHandler, new BattleEvent(this.AttachToMe));
		}
	}

	private void OnDestroy()
	{
		if (this.attachAtTheEnd)
		{
			// Removing a newly built delegate works because delegates compare equal by target and
			// method.
			BattleMsgCenter.AttachAllHandler = (BattleEvent)Delegate.Remove(BattleMsgCenter.AttachAllHandler, new BattleEvent(this.AttachToMe));
		}
	}

	private void Start()
	{
		this.adt = new AIdetectionDistance();
		this.adt.tg1Transform = base.transform;
		if (BattleSceneStaticRef.instance)
		{
			this.adt.tg2Transform = BattleSceneStaticRef.instance.Me.transform;
		}
		this.adt.targetEnteredDelegate = new AIdetectionDistance.TargetDetectionDelegate(this.AttachAround);
		this.adt.distance = this.maxDis;
		this.adt.ignoreVertical = true;
		if (this.adt.tg2Transform)
		{
			this.mtData.receiveGameObject = this.adt.tg2Transform.gameObject;
		}
		this.mtData.selfTransform = base.transform;
	}

	public void Reset()
	{
		this.mtData.maxSpeed = this.tmpMaxSpeed;
		this.movingTo = false;
	}

	/// <summary>
	/// Detection and movement are exclusive: once movingTo is set, detection stops until Reset or
	/// PlayBack clears it.
	/// </summary>
	protected override void UpdateProcess()
	{
		if (this.movingTo)
		{
			this.mtData.OnUpdate();
		}
		else
		{
			this.adt.DetectionUpdate();
		}
	}

	/// <summary>
	/// Ignores the target while the player is dead and not sprinting, switching dragon, or playing
	/// the death animation.
	/// </summary>
	private void AttachAround(Transform target)
	{
		if ((PlayerManager.instance && PlayerManager.instance.isDead && !PlayerManager.instance.isSprinting) || PlayerManager.instance.isSwitchingDragon)
		{
			return;
		}
		if (PlayerManager.instance.isPlayingDeadAnm)
		{
			return;
		}
		this.mtData.targetTransform = target;
		this.movingTo = true;
		// -1 is sent to any SetState receiver on this object when movement starts, and PlayBack
		// sends 0 when it stops. A missing receiver is not an error.
		base.SendMessage("SetState", -1, SendMessageOptions.DontRequireReceiver);
	}

	private void AttachToMe(GameObject tg, BattleEventArgs e)
	{
		if (tg)
		{
			this.AttachAround(tg.transform);
		}
	}

	private void PlayBack()
	{
		this.movingTo = false;
		base.SendMessage("SetState", 0, SendMessageOptions.DontRequireReceiver);
	}

	private void OnEnable()
	{
		this.Reset();
	}
}
