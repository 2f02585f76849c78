/*
 * Moves a dropped soul through three states driven by UpdateProcess from PausableObject: a slowing
 * flight in a random direction for a random time, a hover, then an accelerating fall, while
 * turning to face the main camera every frame. Awake saves the inspector values, and Reset, run
 * from OnEnable, restores them, so a re-enabled object replays the motion from where it stands.
 */
using UnityEngine;

/// <summary>
/// enemy死亡后掉落的灵魂的移动方式
/// </summary>
public class EnemySoulMove : PausableObject
{
    public float speed = 30.0f;
    public Vector2 flytime = new Vector2(0.1f, 0.3f);
    public float at = 1.0f;
    public float dropAt;
    public float dropSpeed = 50.0f;
    public Vector2 rangeX = new Vector2(-2, 2);
    public Vector2 rangeY = new Vector2(0.5f, 2);
    public float waittime = 0.2f;

    private Transform tr;
    private int state = 0; //1表示飞行；2表示停留；3表示下坠
    private Vector3 flydir;
    private float sumtime;

    private float tmpSpeed;
    private float tmpAt;
    private float tmpMaxSpeed;
    private float randTime;
    private float tmpDropAt;
    private float tmpDropSpeed;
    private Vector3 tmpFlyTime;

    void Reset()
    {
        if (tr == null) return;
        speed = tmpSpeed;
        randTime = Random.Range(tmpFlyTime.x, tmpFlyTime.y);
        at = tmpAt;
        dropAt = tmpDropAt;
        dropSpeed = tmpDropSpeed;
        state = 1;
        // Reset sets the hover to a fixed 0.5 seconds instead of restoring the inspector waittime.
        waittime = 0.5f;
        sumtime = 0;
        tr.localEulerAngles = new Vector3(30.0f, Random.Range(0, 180), 0.0f);
        // The aim point has z = 0, so the direction also pulls toward z = 0. Example: from (0,0,0)
        // with offsets 1 and 1 the direction is (1,1,0) normalized, about (0.71,0.71,0). With the
        // default rangeY the offset's y lies between 0.5 and 2, so the flight heads upward.
        flydir = new Vector3(tr.position.x + Random.Range(rangeX.x, rangeX.y), tr.position.y + Random.Range(rangeY.x, rangeY.y), 0) - tr.position;
        flydir = flydir.normalized;
    }
    #region unity
    void Awake()
    {
        tmpSpeed = speed;
        tmpFlyTime = flytime;
        randTime = Random.Range(tmpFlyTime.x, tmpFlyTime.y);
        tmpAt = at;
        tmpDropAt = dropAt;
        tmpDropSpeed = dropSpeed;
        tr = transform;
    }
    /// <summary>
    /// Start runs after the first OnEnable, so on first activation the rotation and direction drawn
    /// by Reset are drawn again here; later re-enables rely on Reset alone.
    /// </summary>
    void Start()
    {
        state = 1;
        tr.localEulerAngles = new Vector3(30.0f, Random.Range(0, 180), 0.0f);
        flydir = new Vector3(tr.position.x + Random.Range(rangeX.x, rangeX.y), tr.position.y + Random.Range(rangeY.x, rangeY.y), 0) - tr.position;
        flydir = flydir.normalized;
    }
    protected override void UpdateProcess()
    {
        if (state == 1)
        {
            // With the defaults 30 and 1 and a flight of at most 0.3 seconds, speed only falls to
            // about 29.7.
            speed -= at * Time.deltaTime;
            tr.localPosition += flydir * speed * Time.deltaTime;
            randTime -= Time.deltaTime;
            if (randTime < 0)
            {
                state = 2;
            }
        }
        else if (state == 2)
        {
            sumtime += Time.deltaTime;
            if (sumtime > waittime)
            {
                state = 3;
            }
        }
        else if (state == 3)
        {
            // dropAt has no initializer and so is 0 unless set, which makes the default fall a
            // steady 50 units per second.
            dropSpeed += dropAt * Time.deltaTime;
            tr.position += Vector3.down * dropSpeed * Time.deltaTime;
        }
        // Facing the camera runs in every state, including the hover.
        tr.LookAt(Camera.main.transform);
    }
    #endregion
    void SetState(int ste)
    {
        state = ste;
    }
    void OnEnable()
    {
        Reset();
    }
}
