/*
 * Tilts this transform from the device accelerometer and can shift one registered UI transform
 * along with it. Each frame turns acceleration into a clamped direction and eases both the
 * rotation and the UI offset toward it.
 */
using UnityEngine;

public class UIGravityCameraEffect : MonoBehaviour
{
	Transform mTrans;
	Transform _tUI;
	Quaternion mStart;
	public Vector2 CamRatio = new Vector2 (5f, 3f);
	public Vector2 UIDiff = new Vector2 (0f, 0f);
	public Vector2 IPT = new Vector2 (0.0f, 0.0f);
	Vector2 dir = new Vector2 ();
	Vector2 mRot = Vector2.zero;
	Vector2 mPoUI = Vector2.zero;

	void Start ()
	{
		mTrans = transform;
		mStart = mTrans.localRotation;
	}

	void Update ()
	{
		// dir.x is 0 when acceleration.y is -1; at -0.5 it is (0.5 - 1) * 5 = -2.5. The clamps
		// stay at ±5 and ±3 whatever CamRatio holds.
		dir.x = (-Input.acceleration.y - 1) * CamRatio.x;
		dir.y = Input.acceleration.x * CamRatio.y;
		dir.x = Mathf.Max (Mathf.Min (dir.x, 5f), -5f);
		dir.y = Mathf.Max (Mathf.Min (dir.y, 3f), -3f);
		// The UI offset eases 1.5 times faster than the rotation, and is scaled per axis by
		// UIDiff.
		mPoUI = Vector2.Lerp (mPoUI, new Vector2 (dir.x * UIDiff.x, dir.y * UIDiff.y), Time.deltaTime * 1.5f);
		mRot = Vector2.Lerp (mRot, dir, Time.deltaTime);

		mTrans.localRotation = mStart * Quaternion.Euler (mRot.x, mRot.y, 0f);

		if (_tUI) {
			// The axes swap here: the y tilt drives horizontal position and the x tilt drives
			// vertical position.
			_tUI.localPosition = new Vector3 (mPoUI.y, mPoUI.x);
		}
	}

	/// <summary>
	/// A null object is ignored and leaves the previous target in place.
	/// </summary>
	void RegisterBuildingLabel (GameObject go)
	{
		if (go) {
			_tUI = go.transform;
		}
	}

}
