/*
 * Each time the object is enabled, it jumps to from, waits shinTime, then eases its local position
 * toward to every frame. Once it is within 10 units, it runs the finish delegates and deactivates
 * itself.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class UI_Battle_CatchPetEffect : MonoBehaviour {
	[SerializeField]	public Vector3 from;
	[SerializeField]	private Vector3 to;
	[SerializeField]	private Transform trThis;
	[SerializeField]	private float time;
	[SerializeField]	private float shinTime;

	[SerializeField]
	private List<EventDelegate> onfinish;

#region

	private void OnEnable(){
		if (!trThis) {
			trThis = transform;
		}
		// from is applied as a world position, while to is compared and lerped as a local
		// position.
		trThis.position = from;
		StartCoroutine (MoveToTarget ());
	}

	IEnumerator MoveToTarget(){
		yield return new WaitForSeconds (shinTime);
		// Each frame covers Time.deltaTime * time of the remaining gap, so the position never
		// lands exactly on to; the 10-unit threshold ends the loop.
		while (Mathf.Abs(Vector3.Distance (trThis.localPosition,to))>10) {
			trThis.localPosition = Vector3.Lerp (trThis.localPosition, to, Time.deltaTime * time);
			yield return new WaitForEndOfFrame ();
		}

		for (int i = 0; i < onfinish.Count; i++) {
			onfinish[i].Execute();
		}
		trThis.gameObject.SetActive (false);

	}

	void OnDisable(){
		StopAllCoroutines ();
	}

#endregion
}
