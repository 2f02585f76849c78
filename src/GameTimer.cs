/*
 * Runs named real-time countdowns as coroutines and exposes each key's remaining seconds through
 * time. Calling TimerStart again for a running key stops the old coroutine and starts over from
 * the full duration, so the old onFinish is never called.
 */
using System.Collections;
using System.Collections.Generic;
using static GameLogic;
using UnityEngine;

public class GameTimer:MonoBehaviour
{
	public static GameTimer GetIns;

	private Dictionary<string, float> timeDic;
    private Dictionary<string, Coroutine> timeCoroutine;

	void Awake ()
	{
		if (GetIns == null) {
			// Only the first instance becomes GetIns. OnDestroy clears it on whichever instance is
			// destroyed.
			GetIns = this;
		}
	}

    void Start() {
        // The dictionaries are created in Start, so TimerStart must not run before this object's
        // Start.
        timeDic = new Dictionary<string, float>();
        timeCoroutine = new Dictionary<string, Coroutine>();
    }

    public Dictionary<string, float> time {
        get { return timeDic; }
    }

	public void TimerStart(string key,int stime,float checkTime,GameLogicDelegateNoPam onFinish)
	{
		if (!timeDic.ContainsKey(key))
		{
			timeDic.Add(key, 0);
			Coroutine coroutine = StartCoroutine(TimeForCount(key,stime,checkTime,onFinish));
			timeCoroutine.Add(key,coroutine);
		} 
		else 
		{
			timeDic[key]=0;
            // A key is present in both dictionaries once it has started, so this lookup follows
            // from the ContainsKey check above.
            if (this.timeCoroutine[key] != null) {
                StopCoroutine(this.timeCoroutine[key]);
            }
			Coroutine coroutine = StartCoroutine(TimeForCount(key,stime,checkTime,onFinish));
            timeCoroutine[key]=coroutine;
		}
	}




    IEnumerator TimeForCount(string key, int stime, float checkTime, GameLogicDelegateNoPam onFinish) {
        // Example: stime 5 and checkTime 0.5 update the value about every half second from 5
        // downward, then write 0 and call onFinish. The target uses real time, but WaitForSeconds
        // follows Time.timeScale.
        float targetTime = Time.realtimeSinceStartup + stime;
        while (targetTime > Time.realtimeSinceStartup) {
            timeDic[key] = targetTime - Time.realtimeSinceStartup;

            yield return new WaitForSeconds(checkTime);
        }
        timeDic[key]=0;
        if (onFinish != null) onFinish();
    }

    void OnDestroy() {
        GetIns = null;
    }
}
