/*
 * Provides a coroutine that waits the given seconds and then calls the callback if it is not null.
 */
using UnityEngine;
using System.Collections;

public class CommonWrapper : MonoBehaviour {

    public static IEnumerator ExcuteDelayTime(float time, ExcuteFunc func)
    {
        yield return new WaitForSeconds(time);
        if (func != null)
        {
            func();
        }
    }
}
