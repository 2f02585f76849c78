/*
 * Tilts the object about z toward an angle set by how far it moved horizontally since the last
 * frame, and eases toward that angle at RotateSpeed.
 */
using UnityEngine;

public class RotationGun : MonoBehaviour
{
	public float PosFix = -20f;

	public float Rotation_L = -15f;

	public float Rotation_R = 15f;

	public float RotateSpeed = 5f;

	private float targetpos;

	private Transform _t;

	private Vector3 lastframepos;

	private void Awake()
	{
		this._t = base.transform;
		this.lastframepos = this._t.position;
		this._t.localEulerAngles = Vector3.zero;
	}

	private void SetPos(float pos)
	{
		// Example: a move of 0.5 right times -20 gives -10 degrees, while 1.0 gives -20, clamped
		// to -15.
		this.targetpos = Mathf.Clamp(pos * this.PosFix, this.Rotation_L, this.Rotation_R);
	}

	private void Update()
	{
		this.SetPos(this._t.position.x - this.lastframepos.x);
		this._t.rotation = Quaternion.Lerp(this._t.rotation, Quaternion.Euler(Vector3.forward * this.targetpos), Time.deltaTime * this.RotateSpeed);
		this.lastframepos = this._t.position;
	}

	private void OnEnable()
	{
		// Resyncing on enable stops movement made while disabled from being read as one large
		// jump.
		this.lastframepos = this._t.position;
		this._t.localEulerAngles = Vector3.zero;
	}
}
