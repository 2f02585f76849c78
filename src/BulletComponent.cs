/*
 * Moves a bullet along heading ik with speed, acceleration and spin, all scaled by speedRatio, and
 * destroys it once life runs out or, after minLife, when none of its renderers is visible. Motion
 * runs only while bulletActive is true and the Wait delay has elapsed. Set and CopyFrom add the
 * object to the owning EnemyBase's cache list, and OnDestroy removes it from that list and from
 * BattleStatic.BulletList.
 */
using UnityEngine;

[RequireComponent(typeof(Identity))]
public class BulletComponent : PausableObject {
    public float life = 6; // 出屏幕时的生命值
    public float minLife = 1; // 在屏幕上的最低生命值
    public float speed = 3; // 移动速度
    public float acceleration = 1; // 加速度
    public float angularSpeed; // 自转速度
    public GameObject dieEffect;
    public bool ResetParent = true;

    protected float waitTime;
    protected float ik;
    protected bool bulletActive = true;
    protected float initialSpeed;
    protected float activeTime;
    public EnemyBase mEnemyBase;
    Renderer[] m_renders;

    /// <summary>
    /// Copies motion and timing state but not life or minLife, and registers this object with the
    /// source's owner so OnDestroy can later remove it.
    /// </summary>
    public void CopyFrom(BulletComponent srcBullet) 
    {
        this.speed = srcBullet.speed;
        this.acceleration = srcBullet.acceleration;
        this.angularSpeed = srcBullet.angularSpeed;
        this.waitTime = srcBullet.waitTime;
        this.bulletActive = srcBullet.bulletActive;
        this.ik = srcBullet.ik;
        this.initialSpeed = srcBullet.initialSpeed;
        this.activeTime = srcBullet.activeTime;
        this.mEnemyBase = srcBullet.mEnemyBase;
        if (mEnemyBase)
        {
            mEnemyBase.mCacheBulletsList.Add(this.gameObject);
        }
    }

    protected virtual void Start() {
        activeTime = 0;
        m_renders = GetComponentsInChildren<Renderer>();
        // Reparents the bullet under the scene's Misc object when it exists; otherwise it keeps
        // its spawn parent.
        if (ResetParent && BattleSceneStaticRef.instance && BattleSceneStaticRef.instance.Misc)
        {
            transform.parent = BattleSceneStaticRef.instance.Misc.transform;
        }    
    }

    public float Angle {
        get { return ik; }
    }

    protected override void UpdateProcess()
    {
        if(bulletActive){
            // Once the wait reaches zero, movement starts in that same frame.
            if(waitTime > 0) {
                waitTime -= Time.deltaTime * speedRatio;
            }

            if(waitTime <= 0) {
                UpdateProcess(Time.deltaTime * speedRatio);
                activeTime += (Time.deltaTime * speedRatio);
            }
        }
        
    }

    public virtual void Set(float aSpeed, float aAcceleration, float aAngularSpeed, float fireAngle, Component comp) {
        speed = aSpeed;
        acceleration = aAcceleration;
        angularSpeed = aAngularSpeed;
        ik = fireAngle;
        initialSpeed = speed;
        if (comp)
        {
            // Expects comp to be an EnemyBase whenever it is non-null.
            mEnemyBase = comp as EnemyBase;
            mEnemyBase.mCacheBulletsList.Add(this.gameObject);
        }
    }

    public virtual void UpdateProcess(float deltaTime) {
        // bullet motion
        Vector3 vecUp = new Vector3(-Mathf.Sin(ik * Mathf.Deg2Rad),
                                      Mathf.Cos(ik * Mathf.Deg2Rad), 0);
        transform.Translate(vecUp * speed * deltaTime, Space.World);
        ik += angularSpeed * deltaTime;
        transform.Rotate(Vector3.forward, angularSpeed * deltaTime);

        // accelerate
        speed += acceleration * deltaTime;

        // check if bullet need to die
        CheckIfInvisable(deltaTime);
    }

    /// <summary>
    /// life caps total active time whatever the visibility; minLife is a grace period before an
    /// unseen bullet is removed, e.g. minLife 1 allows one second.
    /// </summary>
    public void CheckIfInvisable(float dt)
    {
        life -= dt;
        minLife -= dt;
        if (life < 0)
        {
            Destroy(gameObject);
        }

        bool viewFlag = false;
        for (int index = 0; index < m_renders.Length; ++index)
        {
            if (m_renders[index] && m_renders[index].isVisible == true)
            {
                viewFlag = true;
                break;
            }
        }

        if (minLife <= 0 && viewFlag == false)
        {
            Destroy(gameObject);
        }
    }

    public void Wait(float time) {
        waitTime = time;
    }

    public void Aim(float aimAngle) {
        ik = aimAngle;
        transform.rotation = Quaternion.AngleAxis(ik, Vector3.forward);
    }

    public void SetBulletActive(bool flag) {
        bulletActive = flag;
    }

    public void InitializeSpeed() { 
        speed = this.initialSpeed;
    }

    public void SetSpeed(float aSpeed, float aAcceleration) {
        speed = aSpeed;
        acceleration = aAcceleration;
    }

    public void SetSAcceleration(float aAcceleration) { 
        acceleration = aAcceleration;
    }

    /// <summary>
    /// Removes this object from both tracking lists.
    /// </summary>
    protected void OnDestroy() {
        if (mEnemyBase != null)
        {
            mEnemyBase.mCacheBulletsList.Remove(this.gameObject);
        }
        BattleStatic.BulletList.Remove(this.gameObject);
    }

    /// <summary>
    /// Spawns a death effect at the bullet's position flattened to z 0 and sends it StartMove with
    /// the bullet's up vector. When no dieEffect is set, the scene's BulletDieEct is stored in
    /// dieEffect and taken from the pool, so later calls use Instantiate. The bullet itself is not
    /// destroyed here.
    /// </summary>
    public void ClearBullet(){
        if(dieEffect){
            GameObject effect = Instantiate(dieEffect, transform.position, Quaternion.identity) as GameObject;
            if (effect) {
                effect.transform.position = new Vector3(transform.position.x, transform.position.y, 0);
                effect.SendMessage("StartMove", transform.up, SendMessageOptions.DontRequireReceiver);
            }
        }
        else
        {
            dieEffect = (!dieEffect) ? BattleSceneStaticRef.instance.BulletDieEct : dieEffect;
            if (dieEffect)
            {
                GameObject effect = ObjectAdapterManager.GetIns().AdapterPoolInstantiate(dieEffect, transform.position, Quaternion.identity);
                if (effect)
                {
                    effect.transform.position = new Vector3(transform.position.x, transform.position.y, 0);
                    effect.SendMessage("StartMove", transform.up, SendMessageOptions.DontRequireReceiver);
                }
            }
        }
    }
}
