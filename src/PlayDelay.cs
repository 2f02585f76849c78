/*
 * Activates gos[i] after delaytime[i] seconds; the pairs are matched by index over the length of
 * delaytime.
 */
using UnityEngine;
using System.Collections;

public class PlayDelay : MonoBehaviour {

	public GameObject[] gos;
	public float[] delaytime;

	void Start () 
	{
		for(int i = 0; i < delaytime.Length; i++)
		{
			StartCoroutine(SetA(gos[i],delaytime[i]));
		}
	}
	
	void Update () 
	{
	
	}

	IEnumerator SetA(GameObject go, float time)
	{
		yield return new WaitForSeconds(time);
		go.SetActive(true);
	}
}
