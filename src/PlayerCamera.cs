/*
 * Stores the latest instance's Animator in a static field, so CcShake can set its ccshake bool
 * from anywhere.
 */
using UnityEngine;

public class PlayerCamera : MonoBehaviour
{
	static Animator animator;
	
	void Awake()
	{
		animator = gameObject.GetComponent<Animator>();
	}
	
	void OnDestory()
	{
		animator = null;
		Destroy(this);
	}
	
	public static void CcShake(bool isplay)
	{
		animator.SetBool("ccshake", isplay);
	}
}
