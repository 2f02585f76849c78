/*
 * Hides the renderers found under the object in Awake, then enables them again waitToShow seconds
 * after Start begins.
 */
using UnityEngine;
using System.Collections;

public class MeshsSetting : MonoBehaviour {

	public Renderer[] mySkinMeshs;

	public float waitToShow = 0.2f;
	
	void Awake()
	{
		mySkinMeshs = gameObject.GetComponentsInChildren<Renderer>();
		
		foreach(Renderer mesh in mySkinMeshs)
		{
			if(mesh.enabled)
				mesh.enabled = false;
		}
	}
	
	IEnumerator Start () 
	{
		yield return new WaitForSeconds(waitToShow);
		
		foreach(Renderer mesh in mySkinMeshs)
		{
			if(!mesh.enabled)
				mesh.enabled = true;
		}
	}
}
