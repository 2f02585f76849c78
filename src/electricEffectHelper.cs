/*
 * Fires one animator trigger 0.1 s after start: a random UV1 to UV5 when UV_Index is below 1,
 * otherwise "UV" followed by UV_Index.
 */
using UnityEngine;

[RequireComponent(typeof(Animator))]
public class electricEffectHelper : MonoBehaviour {
	
	public int UV_Index = 0;
	
	void Start()
	{
		//产生随机动画
		Invoke( "SetTrigger", 0.1f);
	}
	
	void SetTrigger()
	{
		if (UV_Index < 1)
		{
			// Random.Range(1,100) returns 1 to 99, so taking it modulo 5 and adding 1 always lands
			// in 1 to 5.
			GetComponent<Animator>().SetTrigger( "UV" + (Random.Range(1,100 )%5 + 1).ToString() );
		}
		else
		{
			GetComponent<Animator>().SetTrigger( "UV" + UV_Index.ToString() );
		}
	}
}
