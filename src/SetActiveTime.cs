/*
 * Hides its object in Start and calls ActivateAfterWait after activeWaitTime seconds. That method
 * reactivates the object through NGUITools, together with its children when includeChildren is
 * set.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// 设置隐藏和激活
/// </summary>
public class SetActiveTime : MonoBehaviour {
	
	[SerializeField]
	float activeWaitTime;

	[SerializeField]
	bool includeChildren = false;

	IEnumerator Start ()
	{
		Invoke("ActivateAfterWait", activeWaitTime);
		gameObject.SetActive(false);
		yield break;
	}

	private void ActivateAfterWait ()
	{
		if(includeChildren){
			NGUITools.SetActive(gameObject, true);
		}else{
			NGUITools.SetActiveSelf(gameObject, true);
		}
	}
}
