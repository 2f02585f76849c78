/*
 * After delayTime seconds, clones the given rock at this object's position, forwards any event
 * args to its Init, and then destroys itself whether or not the rock existed.
 */
using System;
using System.Collections;
using UnityEngine;

public class RockLine : MonoBehaviour
{
	public float delayTime;

	public void TaskDone(GameObject rockbody, BattleEventArgs args)
	{
		// The coroutine runs on this object, so disabling or destroying it before the delay ends
		// cancels the spawn.
		base.StartCoroutine(this.Begin(rockbody, args));
	}

	private IEnumerator Begin(GameObject rockbody, BattleEventArgs args)
	{
		yield return new WaitForSeconds(this.delayTime);
		if (rockbody)
		{
			GameObject gameObject = UnityEngine.Object.Instantiate(rockbody, base.transform.position, Quaternion.identity) as GameObject;
			if (args != null)
			{
				gameObject.SendMessage("Init", args);
			}
		}
		UnityEngine.Object.Destroy(base.gameObject);
		yield break;
	}
}
