/*
 * Variant of the box laser that sends the SetLineLaserDamage message with the Identity id string
 * instead of the component. It also keeps each material's y tiling when rescaling. On each damage
 * tick, an EnemyBase hit also spawns the ChainLightening prefab, when one is set, and gives it the
 * struck enemy, its buffEffPos, up to MaxExtraTarget other enemies chosen by GetTargets, and the
 * same message and id. Colliders without EnemyBase only receive the message. The beam length, hit
 * effect and hitRate timing follow the same per-frame BoxCast steps as the single-target laser.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class RectLaserEx : MonoBehaviour
{
	public Vector2 size = Vector2.one;

	public float maxDis = 60f;

	public int cullingLayer = 14;

	[SerializeField]
	private LineRenderer[] mLineRenders;

	[SerializeField]
	private GameObject hitEffect;

	public GameObject ChainLightening;

	public float hitRate = 0.05f;

	public int MaxExtraTarget = 1;

	private string notify1 = "SetLineLaserDamage";

	private float[] _tilingAry;

	private float[] _relativeAry;

	private float[] _tilingAry_y;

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
		this._tilingAry_y = new float[this._len];
		this._relativeAry = new float[this._len];
		for (int j = 0; j < this._len; j++)
		{
			this._tilingAry[j] = this.mLineRenders[j].material.GetTextureScale("_MainTex").x;
			// The y tiling is saved so resizing only changes x and keeps the material's original
			// vertical repeat.
			this._tilingAry_y[j] = this.mLineRenders[j].material.GetTextureScale("_MainTex").y;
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
		this.rayHit = Physics2D.BoxCast(this.origin, this.size, 0f, this.t.up, this.maxDis, 1 << this.cullingLayer);
		if (this.rayHit && this.rayHit.collider)
		{
			float num = Vector2.Distance(this.rayHit.point, this.origin);
			for (int i = 0; i < this._len; i++)
			{
				this.mLineRenders[i].SetPosition(1, num * Vector3.up);
				// Length change scales only x. For example, maxDis 60, x tiling 4, so relative 15;
				// a hit at 30 gives x = 2.
				this.mLineRenders[i].material.SetTextureScale("_MainTex", new Vector2(num / this._relativeAry[i], this._tilingAry_y[i]));
			}
			if (this.hitEffect && !this.hitObj)
			{
				this.hitObj = UnityEngine.Object.Instantiate<GameObject>(this.hitEffect);
				this.hitObj.transform.position = new Vector3(this.origin.x, this.rayHit.point.y, 0f);
				this.hitObj.transform.rotation = Quaternion.identity;
			}
			else if (this.hitEffect)
			{
				this.hitObj.transform.position = new Vector3(this.origin.x, this.rayHit.point.y, 0f);
				this.hitObj.transform.rotation = Quaternion.identity;
			}
			this.timer -= Time.deltaTime;
			// Fires immediately on first contact because the timer is 0, then once per hitRate
			// seconds while the beam stays on a target.
			if (this.timer <= 0f)
			{
				EnemyBase component = this.rayHit.collider.gameObject.GetComponent<EnemyBase>();
				if (component)
				{
					component.SendMessage(this.notify1, this.GetDamageId(), SendMessageOptions.DontRequireReceiver);
					GameObject gameObject = null;
					if (this.ChainLightening)
					{
						gameObject = UnityEngine.Object.Instantiate<GameObject>(this.ChainLightening);
						// GetTargets may return null, which ChainLighteningEffect.SetTarget
						// receives as is.
						gameObject.GetComponent<ChainLighteningEffect>().SetTarget(component, component.buffEffPos.position, this.GetTargets(component.gameObject, this.MaxExtraTarget), this.notify1, this.GetDamageId());
					}
				}
				else
				{
					// Non-enemy colliders get the damage message directly with no chain effect.
					this.rayHit.collider.gameObject.SendMessage(this.notify1, this.GetDamageId(), SendMessageOptions.DontRequireReceiver);
				}
				this.timer = this.hitRate;
			}
		}
		else
		{
			this.timer = 0f;
			if (this.hitObj)
			{
				UnityEngine.Object.Destroy(this.hitObj);
			}
			for (int j = 0; j < this._len; j++)
			{
				this.mLineRenders[j].SetPosition(1, this.maxDis * Vector3.up);
				this.mLineRenders[j].material.SetTextureScale("_MainTex", new Vector2(this.maxDis / this._relativeAry[j], this._tilingAry_y[j]));
			}
		}
	}

	/// <summary>
	/// Gathers all "Monster" and then "Boss" tagged objects, drops the struck one, and keeps those
	/// whose EnemyBase has lgSwitch set. It returns the first cnt in that order, or null when cnt
	/// &lt; 1 or none qualify. For example, cnt 1 with three eligible enemies returns the first
	/// found.
	/// </summary>
	private List<EnemyBase> GetTargets(GameObject expt, int cnt)
	{
		if (cnt < 1)
		{
			return null;
		}
		List<GameObject> list = new List<GameObject>();
		list.AddRange(GameObject.FindGameObjectsWithTag("Monster"));
		list.AddRange(GameObject.FindGameObjectsWithTag("Boss"));
		list.Remove(expt);
		EnemyBase component = null;
		List<EnemyBase> list2 = new List<EnemyBase>();
		for (int i = 0; i < list.Count; i++)
		{
			component = list[i].GetComponent<EnemyBase>();
			if (!(component == null))
			{
				if (component.lgSwitch)
				{
					list2.Add(component);
				}
			}
		}
		if (list2.Count < 1)
		{
			return null;
		}
		int count = Mathf.Min(cnt, list2.Count);
		return list2.GetRange(0, count);
	}

	private void OnDisable()
	{
		if (this.hitObj)
		{
			UnityEngine.Object.Destroy(this.hitObj);
		}
	}
}
