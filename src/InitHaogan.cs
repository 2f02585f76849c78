/*
 * Shows an effect for a fixed time: Awake starts a countdown from TimeInterval, Update decrements
 * it while showSys is set, then deactivates the object.
 */
using UnityEngine;

public class InitHaogan : MonoBehaviour {

    /// <summary>
    /// 播放时长
    /// </summary>
    public float TimeInterval=2;

    /// <summary>
    /// 控制周期
    /// </summary>
    public float timeInterval;

    /// <summary>
    /// 显示开关
    /// </summary>
    public bool showSys;

    void Awake()
    {
        showSys = true;
        timeInterval = TimeInterval;
    }

    void Update()
    {
        if (showSys)
        {
            //计时周期开启
            timeInterval -= Time.deltaTime;

            if (timeInterval <= 0)//周期结束
            {
                showSys = false;
                // Left at zero, so a restart must reload timeInterval, as ShowDragonFeel does.
                timeInterval = 0;

                this.gameObject.SetActive(false);
            }
        }


    }
}
