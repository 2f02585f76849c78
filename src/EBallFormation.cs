using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// 关7场景里的
/// </summary>
public class EBallFormation : MonoBehaviour {
	
	
	public LineRenderer[] EletricBalls;
	
	private List<int> _sort= new List<int>();
	
	
	void Start () {
		// Picking and removing a random index until none remain yields a random permutation of 0
		// to 5, so each ball appears once in _sort.
		List<int> temp = new List<int>(new int[]{0,1,2,3,4,5});
		int _i = 0;
		while (temp.Count > 0 )
		{
			_i = Random.Range(0,temp.Count);
			_sort.Add(temp[_i]);
			temp.RemoveAt(_i);
		}
		StartCoroutine( StartSpawn());
	}
	
	IEnumerator StartSpawn()
	{
		yield return new WaitForSeconds(3.2f);
		EletricBalls[EletricBalls.Length - 1].transform.position = EletricBalls[_sort[0]].transform.position;

		for (int i = 0 ; i < _sort.Count ; i ++)
		{
			// The first ball in the order has no predecessor, so lines start from the second one.
			if (i> 0)
			{
				yield return new WaitForSeconds(0.1f);
				// End point 1 is set to the offset from this ball to the previous ball in the
				// order; for example, balls at (0,0) and (2,1) give (2,1) for the ball at the
				// origin.
				EletricBalls[_sort[i]].SetPosition(1,EletricBalls[_sort[i - 1]].transform.position - EletricBalls[_sort[i]].transform.position);
				EletricBalls[_sort[i]].gameObject.GetComponent<Animator>().SetTrigger("UV2");
			}
		}
		EletricBalls[EletricBalls.Length - 1].transform.position = EletricBalls[_sort[0]].transform.position ;
		// The closing line starts at the first ball in the order and points to the last, which
		// completes the loop before its UV2 trigger fires.
		EletricBalls[EletricBalls.Length - 1].SetPosition(1, EletricBalls[_sort[_sort.Count - 1]].transform.position - EletricBalls[_sort[0]].transform.position);
		yield return new WaitForSeconds(0.1f);
		EletricBalls[EletricBalls.Length - 1].gameObject.GetComponent<Animator>().SetTrigger("UV2");
	}
}
