/*
 * Spawns bullet patterns along chords of a circle: each line runs from one angle to the next
 * angleStep further on, and bullets are placed along it in timed batches, fanned by spray and
 * layered by barrage. Every spawned bullet receives the shared mArray through SetObject, its
 * motion through BulletComponent.Set, and a Wait delay so that a whole round activates at about
 * the same moment. After all lines are built, the builder pauses and then starts again. SetBuilder
 * must run whenever lineIndex changes.
 */
using UnityEngine;

[RequireComponent(typeof(Identity))]
public class BulletBuilder : PausableObject
{
    public GameObject bullet; // 构建物体
    public float radius = 2; // 发射距离中心点的距离
    public float startAngle = 45; // 构建起始位置
    public float angleStep = 90; // 构建时角度增量
    public float sprayAngle = 0; // 每条线的喷射角度
    public bool useLineNormal; // 构建物体是否按构建线的法线发射
    public int buildLineNumber = 4; // 构建线数
    public int bulletNumberPerLine = 10; // 每条线构建总粒子数
    public int bulletNumberPerBuild = 4; // 每次构建的粒子数
    public float buildTime = 0.03f; // 每次构建时间间隔
    public float waitTimeToActive = 1; // 粒子延迟发动时间，表盘计时
    public float buildInterval = 3; // 每轮构建间隔
    public int sprayNumber = 1; // 喷射数目
    public int barrageNumber = 1; // 弹幕数目

    public float nextRadiusDelta; // 弹幕半径增量
    public float speed = 3; // 出射初速度
    public float waveRadius;
    public float waveCycle;
    public float waveInterval;
    public float speedVariation;
    public float accelerationVariation;
    public float angularSpeedVariation;
    public float acceleration;
    public float angularSpeed;
    public Identity idty;
    /// <summary>
    /// Payload broadcast to every spawned bullet: element 0 is this builder's mid, element 1 the
    /// owning component; the same array reference goes to all of them.
    /// </summary>
    object[] mArray;
    Component mCacheComponent;

    // Private
    int lineIndex; // 当前构建线数
    int bulletIndex; // 当前粒子发射数
    float timer;
    float nowWaitTime;
    float buildIntervalTimer; // 构建延迟表盘
    Vector3 vecStartPoint; // 构建线起始点
    Vector3 vecEndPoint; // 构建线结束点
    Vector3 vecBuildDir; // 构建线方向	

    void Awake()
    {
        // Identity
        idty = gameObject.GetComponent<Identity>();
        if (idty == null)
        {
            idty = gameObject.AddComponent<Identity>();
        }

        mArray = new object[2];
        mArray[0] = idty.mid;
        mArray[1] = mCacheComponent;

    }

    // Use this for initialization
    void Start()
    {
        InitalizeBuild();
    }

    void SetOwner(Component comp)
    {
        mCacheComponent = comp;
        mArray[0] = idty.mid;
        mArray[1] = mCacheComponent;

    }

    void SetObject(object[] array)
    {
        mCacheComponent = (Component)array[1];
        mArray = array;
    }

    protected override void UpdateProcess()
    {
        UpdateProcess(Time.deltaTime * speedRatio);
    }

    void UpdateProcess(float deltaTime)
    {
        // 间隔
        if (buildIntervalTimer > 0)
        {
            buildIntervalTimer -= deltaTime;
            return;
        }

        // nowWaitTime starts at the round's full build duration and shrinks as building goes on,
        // so a bullet spawned at time t waits about (T - t) + waitTimeToActive and every bullet
        // activates near T + waitTimeToActive.
        nowWaitTime -= deltaTime;
        timer += deltaTime;

        // 建造
        if (timer >= buildTime)
        {
            timer -= buildTime;

            for (int index = 0; index < bulletNumberPerBuild; index++)
            {
                // 喷射
                float sprayAngleCache = 0;
                float sprayAngleStep;

                // A full 360 spread divides by sprayNumber so the first and last streams do not
                // overlap; any other spread divides by sprayNumber-1 so it reaches both edges,
                // e.g. 90 with 3 streams gives 0, 45, 90.
                if (sprayAngle == 360 || sprayAngle == -360)
                {
                    sprayAngleStep = sprayAngle / sprayNumber;
                }
                else
                {
                    sprayAngleStep = sprayAngle / (sprayNumber - 1);
                }

                for (int indexSpray = 0; indexSpray < sprayNumber; indexSpray++)
                {
                    // 波动
                    int totalNumber = bulletNumberPerLine * buildLineNumber;
                    int waveIndex = bulletNumberPerLine * lineIndex + bulletIndex;
                    float fAngle = 2 * Mathf.PI * waveIndex * waveCycle / totalNumber;
                    float fWaveRadius = Mathf.Sin(fAngle) * waveRadius;

                    // 变化量
                    float deltaSpeed = 0;
                    float deltaAccel = 0;
                    float deltaAngularSpeed = 0;
                    float deltaWaveInt = 0;

                    // 弹幕
                    for (int indexB = 0; indexB < barrageNumber; indexB++)
                    {
                        // position
                        Vector3 bulletPos;

                        // angle
                        Vector3 vecDir = Vector3.up;
                        float fireAngle = 0;

                        float cacheRadius = radius + nextRadiusDelta * indexB + fWaveRadius;
                        // setting position
                        bulletPos = transform.position + vecStartPoint * cacheRadius;
                        bulletPos += vecBuildDir * bulletIndex * cacheRadius;

                        // setting angle
                        float fireAngleXDelta = 0;

                        if (useLineNormal)
                        { // 法线方向
                            if (bulletPos.y > transform.position.y)
                            {
                                fireAngleXDelta = Vector3.Angle(vecBuildDir, vecDir) - 90;
                            }
                            else
                            {
                                fireAngleXDelta = -Vector3.Angle(vecBuildDir, vecDir) - 90;
                            }
                        }
                        else
                        {  // 圆向外扩散
                            Vector3 vecRadius = bulletPos - transform.position;
                            vecRadius.z = 0;
                            vecRadius.Normalize();

                            if (bulletPos.x > transform.position.x)
                            {
                                fireAngleXDelta = -Vector3.Angle(vecRadius, vecDir);
                            }
                            else
                            {
                                fireAngleXDelta = Vector3.Angle(vecRadius, vecDir);
                            }
                        }

                        // Adds the spray offset and a half turn; the result sets the spawn
                        // rotation and the heading passed to Set.
                        fireAngleXDelta += sprayAngleCache;
                        fireAngleXDelta += 180;
                        fireAngle = fireAngleXDelta;
                        Quaternion _rotation = Quaternion.AngleAxis(fireAngle, Vector3.forward);

                        // create bullet
                        GameObject newBullet = Instantiate(bullet,
                                                            bulletPos,
                                                            _rotation)
                                                    as GameObject;
                        BattleStatic.BulletList.Add(newBullet);
                        // Swings the spawn point around the builder's centre by the spray offset,
                        // so each stream is a rotated copy of the pattern.
                        newBullet.transform.RotateAround(transform.position, Vector3.forward, sprayAngleCache);		// 喷射

                        // add component
                        BulletComponent bulletComp = newBullet.GetComponent<BulletComponent>();
                        if (bulletComp == null)
                        {
                            bulletComp = newBullet.AddComponent<BulletComponent>();
                        }
                        newBullet.BroadcastMessage("SetObject", mArray, SendMessageOptions.DontRequireReceiver);

                        // calculate speed
                        bulletComp.Set(speed + deltaSpeed, acceleration + deltaAccel, angularSpeed + deltaAngularSpeed, fireAngle, mCacheComponent);
                        bulletComp.Wait(nowWaitTime + waitTimeToActive + deltaWaveInt);

                        // next speed
                        deltaSpeed += speedVariation;
                        deltaAccel += accelerationVariation;
                        deltaAngularSpeed += angularSpeedVariation;

                        deltaWaveInt += waveInterval;
                    }

                    // next
                    sprayAngleCache += sprayAngleStep;
                }

                // bullet
                bulletIndex++;

                // every line
                if (bulletIndex >= bulletNumberPerLine)
                {
                    bulletIndex = 0;
                    lineIndex++;

                    // bud over
                    if (lineIndex >= buildLineNumber)
                    {
                        InitalizeBuild();
                        buildIntervalTimer = buildInterval + waitTimeToActive;
                        break;
                    }
                    else
                    {
                        SetBuilder();
                    }
                }
            }
        }

    }

    /// <summary>
    /// Example: buildTime 0.03, 4 lines, 10 per line and 4 per build give 0.03*4*10/4 = 0.3 s, the
    /// time a round takes to build.
    /// </summary>
    void InitalizeBuild()
    {
        // 初始化
        lineIndex = 0;
        bulletIndex = 0;
        timer = 0;
        SetBuilder();
        nowWaitTime = buildTime * buildLineNumber * bulletNumberPerLine / bulletNumberPerBuild;
    }

    /// <summary>
    /// Points are measured from up and turn counterclockwise; startAngle 45 with angleStep 90 gives
    /// chords 45-135, 135-225 and so on, so four lines close a square. bulletIndex stops one step
    /// short of the end point, which the next line's first bullet takes.
    /// </summary>
    void SetBuilder()
    {
        // 设置当前线
        float startAngle = this.startAngle + angleStep * lineIndex;
        float endAngle = startAngle + angleStep;

        vecStartPoint = new Vector3(-Mathf.Sin(startAngle * Mathf.Deg2Rad),
                                    Mathf.Cos(startAngle * Mathf.Deg2Rad), 0);
        vecEndPoint = new Vector3(-Mathf.Sin(endAngle * Mathf.Deg2Rad),
                                    Mathf.Cos(endAngle * Mathf.Deg2Rad), 0);

        vecBuildDir = (vecEndPoint - vecStartPoint) / bulletNumberPerLine;
    }
}
