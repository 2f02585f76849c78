/*
 * SetObjectNonActive deactivates the assigned targetObject; nothing in this class calls it.
 */
using UnityEngine;

/// <summary>
/// 设置非激活方式
/// </summary>
public class SetObjectNonActiveEvent : MonoBehaviour {
	
	public GameObject targetObject;
	
	void SetObjectNonActive()
	{
		targetObject.SetActive(false);
	}
}
