/*
 * Fires bullets from a pool on a timer: up to Ammo shots, fireRate seconds apart, then a
 * ReloadTime wait before the magazine refills. The base class's UpdateProcess hook runs the fire
 * loop each frame, can swing the gun back and forth, and parks the single shared hit effect once
 * its half second is up. Bullets leave through GetBullet and come back through either Recycle
 * overload, and each one is stamped with this gun's Identity id and AnyValue value. Disabling or
 * destroying the gun destroys every bullet still queued in the pool.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Player's Gun
/// </summary>
[RequireComponent(typeof(Identity))]
public class Gunpole : PausableObject
{
    #region 公有变量
    public float fireRate = 0.1f;
    public float ReloadTime;
    public float moveSpeed = 10f;
    public float delayShootTime = 0f;//开始发射的延迟时间
    public int Ammo = 1;
    public Vector2 bulletScale = Vector2.one;
    [HideInInspector]
    public string sid;
    #endregion

    #region 序列化属性
    [SerializeField]
    private GameObject bullet;
    [HideInInspector]
    public float tValue;
    [SerializeField] private bool firing = false;
    public float WaveStep;
    public float WaveMax;
    private float ang = 0f;
    private int symbol = 1;
    #endregion

    #region 私有属性

    private Transform m_tr;
    private int myindex;
    private float timer;
    private float tmpRate;
    private float tmpSpeed;
    private Queue<GameObject>
        BulletPool = new Queue<GameObject>();
    /// <summary>
    /// GetBullet only dequeues when the queue holds more than this many, so with 2 the first two
    /// recycled bullets stay parked while new ones are instantiated.
    /// </summary>
    public int MinimalPooling = 0;//考虑到有玩家发射速度变化，可能会有对象池的数量被设置到最小

    public bool ClearPoolOnDisable = true;

    private GameObject HitEffect;
    private float hiteffectlife = 0.5f;
    private bool actflag = false;
    private Vector3 BScale;
    private int _leftammo;
    /// <summary>
    /// Parking position for recycled bullets and for the hit effect once it has expired.
    /// </summary>
    private Vector3 RestPos = new Vector3(2130f, 2130f, 2130f);
    #endregion

    #region 私有方法

    void Awake()
    {
        m_tr = this.transform;
        // Start replaces this with delayShootTime, so the first shot waits for the delay and not
        // one fire interval.
        timer = this.fireRate;
        // The inspector values are kept here so that SetFireRate and SetMoveSpeed always scale
        // from the originals and repeated calls do not compound.
        tmpRate = this.fireRate;
        tmpSpeed = this.moveSpeed;
        BScale = new Vector3(bulletScale.x, bulletScale.y, 1f);
        this.ang = m_tr.localEulerAngles.z;
        _leftammo = Ammo;
        // The sign of WaveStep picks the first swing direction and only the magnitude is kept: a
        // WaveStep of -30 gives symbol -1 and a step of 30.
        symbol = (WaveStep >= 0) ? 1 : -1;
        WaveStep = Mathf.Abs(WaveStep);
    }

    // Use this for initialization
    void Start()
    {
        sid = NGUITools.AddMissingComponent<Identity>(base.gameObject).mid;
        // tValue is a float, so this is a copy taken at Start, and later changes to the AnyValue
        // are not passed on to bullets.
        this.tValue = NGUITools.AddMissingComponent<AnyValue>(base.gameObject).mValue;
        this.timer = this.delayShootTime;
    }

    // Update is called once per frame
    protected override void UpdateProcess()
    {
        // A loop rather than a single check lets a long frame fire several shots: with fireRate
        // 0.1 and timer at -0.15, it fires, reaches -0.05, fires again, and stops at 0.05.
        while (this.timer <= 0f)
        {
            if (_leftammo > 0)//发射子弹
            {
                this.timer += this.fireRate;
                GameObject tmpa = GetBullet();

                //After 1.8 version,temp bullet on field was mounted to the Misc object under BattleStaticRef
                //enhance the performance
                //20150505
                if (BattleSceneStaticRef.instance != null && BattleSceneStaticRef.instance.Misc != null)
                {
                    // Without a Misc object, the bullet keeps whatever parent GetBullet left it
                    // with.
                    tmpa.transform.parent = BattleSceneStaticRef.instance.Misc.transform;
                }

                tmpa.transform.position = m_tr.position;
                tmpa.transform.rotation = m_tr.rotation;
                tmpa.transform.localScale = BScale;

                // Position, rotation and scale are set before InitBullet, so the bullet starts
                // from the gun's current pose.
                tmpa.GetComponent<SimpleBullet>().InitBullet(this, moveSpeed);
                NGUITools.AddMissingComponent<Identity>(tmpa).mid = sid;

                //send the values of this weapon to the bullet
                NGUITools.AddMissingComponent<AnyValue>(tmpa).mValue = this.tValue;

                _leftammo--;
            }
            else//换弹
            {
                this.timer += this.ReloadTime;
                _leftammo = Ammo;
            }
        }
        if (WaveMax != 0f)
        {
            ang += WaveStep * symbol * Time.deltaTime;
            // The angle is clamped on the side it was heading and then reversed: with WaveMax 30,
            // step 60, ang 28 and a 0.05 s frame, ang reaches 31, is set to 30, and symbol flips.
            if (Mathf.Abs(ang) > WaveMax)
            {
                ang = WaveMax * symbol;
                symbol = -symbol;
            }
            m_tr.localEulerAngles = Vector3.forward * ang;
        }

        this.timer -= Time.deltaTime;
        // Each hit in Recycle resets this to 0.5, so the effect is parked only after half a second
        // with no new hit.
        hiteffectlife -= Time.deltaTime;
        if (hiteffectlife <= 0f && HitEffect)
        {
            HitEffect.transform.position = RestPos;
        }
    }
    #endregion
    public void SetFireRate(float _rate)
    {
        // fireRate is a time interval, so a larger _rate lengthens it: 0.1 / (1 - 0.5) = 0.2.
        // _rate has to stay below 1 to keep the interval positive.
        this.fireRate = this.tmpRate / (1f - _rate);
    }

    public void SetMoveSpeed(float _rate)
    {
        // Only bullets fired after this call get the new speed, through InitBullet: 10 / (1 +
        // 0.25) = 8.
        this.moveSpeed = this.tmpSpeed / (1f + _rate);
    }

    #region 对象池
    GameObject GetBullet()
    {
        GameObject tmp = null;

        if (BulletPool.Count > MinimalPooling)
        {
            tmp = BulletPool.Dequeue();
            tmp.SetActive(true);
        }
        else
        {
            tmp = GameObject.Instantiate(bullet) as GameObject;
        }
        return tmp;
    }

    public void Recycle(GameObject s)
    {
        s.transform.position = RestPos;
        BulletPool.Enqueue(s);
        s.SetActive(false);
        s.transform.parent = m_tr;
        s.transform.localPosition = Vector3.zero;
    }

    public void Recycle(SimpleBullet s, Transform h)
    {
        // The effect shows only in high quality and while the gun is enabled. A single instance is
        // reused and moved to each hit point.
        if (GameData.isHighQuality && actflag)
        {
            if (HitEffect == null)
            {
                HitEffect = GameObject.Instantiate(s.hitEffect) as GameObject;
            }
            HitEffect.transform.position = h.position;
            hiteffectlife = 0.5f;
        }
        // Piercing bullets are not queued or deactivated by this overload.
        if (!s.Piercing)
        {
            this.BulletPool.Enqueue(s.gameObject);
            s.gameObject.SetActive(false);
            s.transform.parent = m_tr;
            s.transform.localPosition = Vector3.zero;
        }
    }
    protected override void OnDisable()
    {
        // Only bullets waiting in the queue are destroyed; bullets still in flight are untouched.
        foreach (GameObject go in BulletPool)
        {
            GameObject.Destroy(go);
        }
        BulletPool.Clear();
        actflag = false;
        if (HitEffect)
        {
            GameObject.Destroy(HitEffect);
        }
        base.OnDisable();
    }

    protected override void OnEnable()
    {
        actflag = true;
        base.OnEnable();
    }
    void OnDestroy()
    {
        foreach (GameObject go in BulletPool)
        {
            GameObject.Destroy(go);
        }
        BulletPool.Clear();
    }
    #endregion
}
