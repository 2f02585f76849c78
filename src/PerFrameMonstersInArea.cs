/*
 * Records objects that collide with this one for GetMonstersInArea. A coroutine flips enabled
 * every frame, and OnEnable and OnDisable both clear the list, so it holds only collisions since
 * the last flip.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class PerFrameMonstersInArea : MonoBehaviour
{
	List<GameObject> monstersInArea = new List<GameObject>();

	void Start () 
	{
		StartCoroutine(PerFrameCalled());
	}

	IEnumerator PerFrameCalled()
	{
		while (true)
		{
			enabled = true;
			yield return null;
			enabled = false;
		}
	}

	void Update () 
	{
	}

	void OnEnable()
	{
		monstersInArea.Clear();
	}

	void OnDisable()
	{
		monstersInArea.Clear();
	}

	void OnCollisionEnter(Collision collision)
	{
		monstersInArea.Add(collision.collider.gameObject);
	}

	public GameObject[] GetMonstersInArea()
	{
		return monstersInArea.ToArray();
	}
}
