/*
 * After delaytime seconds from Start, activates obj if it is set, then deactivates this
 * GameObject.
 */
using UnityEngine;

public class SetActiveDelay : MonoBehaviour {


	public GameObject obj;
	public float delaytime;

	// Use this for initialization
	void Start () {
		Invoke("SetObjActive",delaytime);
	}

	void SetObjActive()
	{
		if(obj){
			obj.SetActive(true);
		}
		this.gameObject.SetActive(false);
	}
}
