/*
 * Lobs a bullet toward a random point within shiftingTime of the player on each axis, clamped to
 * the play area. The bullet travels there in a straight line on x and y while z rises and falls.
 * Its collider stays off until the last 0.1 s of flight, and on arrival it spawns bombEffect and
 * destroys itself; the target marker is removed in OnDestroy.
 */
using UnityEngine;

public class BulletMove_Jump : BulletComponent
{
    public float hSpeed;//高度上升速度
    public float vSpeed;//与目标方向速度
    float ySpeed;
    float xSpeed;
    public GameObject targetEffect;
    public GameObject bombEffect;
    float actTime;//激活时间
    public float shootTime = 0.2f;

    [SerializeField]
    private float shiftingTime = 8f;

    Collider2D c2D;
    Vector3 targetPos;
    Vector3 dir;
    float dis;
    float needTime;
    Transform tr;

    public override void Set(float aSpeed, float aAcceleration, float aAngularSpeed, float fireAngle, Component comp)
    {
        mEnemyBase = comp as EnemyBase;
        mEnemyBase.mCacheBulletsList.Add(this.gameObject);
        speed = aSpeed;
        c2D = gameObject.GetComponent<Collider2D>();
        c2D.enabled = false;
        tr = transform;
        targetPos = BattleSceneStaticRef.instance.Me.transform.position;
        float xShift = Random.Range(-1 * shiftingTime, shiftingTime);
        float yShift = Random.Range(-1 * shiftingTime, shiftingTime);

        float xPos = targetPos.x + xShift;
        float yPos = targetPos.y + yShift;

        if (yPos > GameData.gamePlaneData.GamePlane_Top)
        {
            yPos = GameData.gamePlaneData.GamePlane_Top;
        }
        else if (yPos < GameData.gamePlaneData.GamePlane_Bottom)
        {
            yPos = GameData.gamePlaneData.GamePlane_Bottom;
        }

        if (xPos < GameData.gamePlaneData.GamePlane_Left)
        {
            xPos = GameData.gamePlaneData.GamePlane_Left;
        }
        else if (xPos > GameData.gamePlaneData.GamePlane_Right)
        {
            xPos = GameData.gamePlaneData.GamePlane_Right;
        }

        targetPos = new Vector3(xPos, yPos, targetPos.z);

        dir = (targetPos - tr.position).normalized;
        // Atan returns an angle in -90..90, so leftward targets are flipped below, e.g. dir (-0.6,
        // 0.8) gives (0.6, -0.8)*vSpeed before the flip and (-0.6, 0.8)*vSpeed after it.
        float angle = Mathf.Atan(dir.y / dir.x);
        ySpeed = vSpeed * Mathf.Sin(angle);
        xSpeed = vSpeed * Mathf.Cos(angle);
        if (dir.y < 0 && dir.x < 0)
        {
            xSpeed = -xSpeed;
            ySpeed = -ySpeed;
        }
        if (dir.y > 0 && dir.x < 0)
        {
            xSpeed = -xSpeed;
            ySpeed = -ySpeed;
        }
        dis = Vector3.Distance(targetPos, tr.position);
        needTime = dis / vSpeed;
        // Brings the rise speed from hSpeed to -hSpeed over needTime, so z ends where it started,
        // e.g. hSpeed 4, distance 6, vSpeed 3 give needTime 2 and acceleration 4.
        acceleration = hSpeed / needTime * 2;
        if (targetEffect != null)
        {
            targetEffect =
                Instantiate(targetEffect, targetPos, Quaternion.identity) as GameObject;
        }
    }

    public override void UpdateProcess(float deltaTime)
    {
        // actTime uses unscaled Time.deltaTime, so the launch delay ignores speedRatio.
        if (actTime >= shootTime)
        {
        tr.position += new Vector3(xSpeed * deltaTime, ySpeed * deltaTime, hSpeed * deltaTime);
        hSpeed -= acceleration * deltaTime;
        needTime -= deltaTime;
            if (needTime < 0.1f && !c2D.enabled)
            {
                c2D.enabled = true;
            }
        if (needTime <= 0)
        {
            if (bombEffect)
            {
                Instantiate(bombEffect, targetPos, Quaternion.identity);
            }
                    Destroy(gameObject);
        }
        }
        else
        {
            actTime += Time.deltaTime;
        }
    }

    void OnDestroy()
    {
        base.OnDestroy();
        if (targetEffect)
        {
            Destroy(targetEffect);
        }
    }
}
