/*
 * When another object collides with this one, asks it to run its DestroyMessage handler if it has
 * one.
 */
using UnityEngine;
public class DestroyOthersCollisionMe : MonoBehaviour
{
	void Start () {
	
	}
	
	void Update () {
	
	}

	void OnCollisionEnter(Collision collision)
	{
		//让碰撞到自己的物体自己消除
		collision.gameObject.SendMessage("DestroyMessage", SendMessageOptions.DontRequireReceiver);
	}
}
