/*
 * A coroutine started in Start loops forever, waiting 10 to 20 seconds and then firing the
 * Emission animator trigger once or twice.
 */
using UnityEngine;
using System.Collections;

public class Thunder : MonoBehaviour 
{
	
	private Animator     Ani;

	void Start () 
	{
		Ani = GetComponent<Animator>();
		
		StartCoroutine("Emission");
		
	}

	IEnumerator Emission()
	{
		while(true)
		{
			yield return new WaitForSeconds(Random.Range(10.0f,20.0f));
			
			if(Ani)
			{
				// Integer Range excludes 99, so 30 of the values 0 to 98 give the double flash,
				// about 30%.
				if(Random.Range(0,99)<30)
				{
					Ani.SetTrigger("Emission");
					yield return new WaitForSeconds(0.5f);
					Ani.SetTrigger("Emission");
					
				}
				else
				{
					Ani.SetTrigger("Emission");
				}
			}
		}

	}
	
}
