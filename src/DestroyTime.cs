/*
 * Each time the object is enabled, schedules its end after lifetime seconds: a delayed pool
 * release when isPool is set and a pool manager exists, otherwise a timed Destroy.
 */
using UnityEngine;

/// <summary>
/// 控制GameObject生命周期,到时间后销毁自身
/// 销毁所持有的GameObject对象
/// </summary>
public class DestroyTime : MonoBehaviour
{
    public float lifetime = 3;
    public bool isPool;

    #region unity function
    void OnEnable()
    {
        // Running in OnEnable rather than Start re-arms the timer every time a pooled copy is
        // spawned again.
        if(isPool && ObjectPoolManager.instance)
        {
            ObjectPoolManager.instance.DelayRelease(this.gameObject, lifetime);
        }
        else
        {
            Destroy(this.gameObject, lifetime);
        }
    }
    #endregion
}
