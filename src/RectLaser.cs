/*
 * Draws a box-shaped laser along transform.up and damages whatever it first hits on cullingLayer.
 * Each frame a BoxCast of size up to maxDis sets every LineRenderer's end point and texture tiling
 * to the hit distance, or to maxDis on a miss. It also moves a single hit-effect instance to the
 * contact point. While contact lasts, the notify message carrying this component is sent to the
 * hit object once every hitRate seconds.
 */
using System;
using UnityEngine;

[RequireComponent(typeof(Identity))]
public class RectLaser : MonoBehaviour
{
	public Vector2 size = Vector2.one;

	public float maxDis = 60f;

	public int cullingLayer = 14;

	[SerializeField]
	private LineRenderer[] mLineRenders;

	[SerializeField]
	private GameObject hitEffect;

	public float hitRate = 0.05f;

	[SerializeField]
	private string notify = "SetRectLaserDamage";

	private float[] _tilingAry;

	private float[] _relativeAry;

	private Transform t;

	private Vector2 origin = Vector2.zero;

	private RaycastHit2D rayHit;

	private GameObject hitObj;

	private float timer;

	private string dmgId = string.Empty;

	private int _len;

	public string GetDamageId()
	{
		if (string.IsNullOrEmpty(this.dmgId))
		{
			this.dmgId = base.GetComponent<Identity>().mid;
		}
		return this.dmgId;
	}

	public void SetHitRate(float rate)
	{
		this.hitRate = rate;
	}

	/// <summary>
	/// Sets full length and reads each material's x tiling before Start collapses the lines to
	/// zero. Reading .material gives each renderer its own material instance, so the tiling changes
	/// in Update do not leak to shared materials.
	/// </summary>
	private void Awake()
	{
		this.t = base.transform;
		if (this.mLineRenders.Length == 0)
		{
			this.mLineRenders = base.GetComponentsInChildren<LineRenderer>();
		}
		LineRenderer[] array = this.mLineRenders;
		for (int i = 0; i < array.Length; i++)
		{
			LineRenderer lineRenderer = array[i];
			lineRenderer.SetPosition(1, this.maxDis * Vector3.up);
		}
		this._len = this.mLineRenders.Length;
		this._tilingAry = new float[this._len];
		this._relativeAry = new float[this._len];
		for (int j = 0; j < this._len; j++)
		{
			this._tilingAry[j] = this.mLineRenders[j].material.GetTextureScale("_MainTex").x;
			// Length per texture repeat at full range. For example, maxDis 60 and tiling 3 give
			// 20.
			this._relativeAry[j] = this.maxDis / this._tilingAry[j];
		}
	}

	private void Start()
	{
		this.origin = new Vector2(this.t.position.x, this.t.position.y);
		this.timer = 0f;
		LineRenderer[] array = this.mLineRenders;
		for (int i = 0; i < array.Length; i++)
		{
			LineRenderer lineRenderer = array[i];
			lineRenderer.SetPosition(1, Vector3.zero);
		}
		this.dmgId = base.GetComponent<Identity>().mid;
	}

	private void Update()
	{
		this.origin.x = this.t.position.x;
		this.origin.y = this.t.position.y;
		// With cullingLayer 14 the mask is 1 << 14 = 16384, so only colliders on that layer are
		// hit.
		this.rayHit = Physics2D.BoxCast(this.origin, this.size, 0f, this.t.up, this.maxDis, 1 << this.cullingLayer);
		if (this.rayHit && this.rayHit.collider)
		{
			float num = Vector2.Distance(this.rayHit.point, this.origin);
			for (int i = 0; i < this._len; i++)
			{
				this.mLineRenders[i].SetPosition(1, num * Vector3.up);
				// Keeps texture density constant. With relative 20, a hit at 30 units gives scale
				// 1.5, half of the full-length 3.
				this.mLineRenders[i].material.SetTextureScale("_MainTex", new Vector2(num / this._relativeAry[i], 1f));
			}
			if (this.hitEffect && !this.hitObj)
			{
				this.hitObj = UnityEngine.Object.Instantiate<GameObject>(this.hitEffect);
				// Uses the beam's x and the hit point's y, so the effect stays on the beam axis.
				this.hitObj.transform.position = new Vector3(this.origin.x, this.rayHit.point.y, 0f);
				this.hitObj.transform.rotation = Quaternion.identity;
			}
			else if (this.hitEffect)
			{
				this.hitObj.transform.position = new Vector3(this.origin.x, this.rayHit.point.y, 0f);
				this.hitObj.transform.rotation = Quaternion.identity;
			}
			this.timer -= Time.deltaTime;
			// The timer is 0 on first contact, so damage is sent at once and then every hitRate
			// seconds.
			if (this.timer <= 0f)
			{
				this.rayHit.collider.gameObject.SendMessage(this.notify, this, SendMessageOptions.DontRequireReceiver);
				this.timer = this.hitRate;
			}
		}
		else
		{
			// Zeroing the timer makes the next contact damage immediately.
			this.timer = 0f;
			if (this.hitObj)
			{
				UnityEngine.Object.Destroy(this.hitObj);
			}
			for (int j = 0; j < this._len; j++)
			{
				this.mLineRenders[j].SetPosition(1, this.maxDis * Vector3.up);
				this.mLineRenders[j].material.SetTextureScale("_MainTex", new Vector2(this.maxDis / this._relativeAry[j], 1f));
			}
		}
	}

	private void OnDisable()
	{
		if (this.hitObj)
		{
			UnityEngine.Object.Destroy(this.hitObj);
		}
	}

	private void SetFireRate(float vRate)
	{
	}
}
