/*
 * If the object has an Animation, destroys the object after the length of that Animation's default
 * clip.
 */
using UnityEngine;

public class DestroyPlayFinished : MonoBehaviour {
	void Start () 
	{
		if (GetComponent<Animation>())
		{
			Destroy(gameObject, GetComponent<Animation>().clip.length);
		}
	}
}
