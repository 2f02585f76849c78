/*
 * Keeps the latest instance in a static field. ShowCamera deactivates every object in camObjs,
 * then activates only the one at the given index.
 */
using UnityEngine;

public class GameStartSetting : MonoBehaviour {
	
	public static GameStartSetting instance;
	
	public GameObject[] camObjs;
	
	void Awake()
	{
		instance = this;
	}

	void OnDestroy()
	{
		if(instance!=null)
		{
			instance = null;
		}
	}

	public void ShowCamera(int index)
	{
		for(int i = 0; i < camObjs.Length; i++)
		{
			camObjs[i].SetActive(false);
		}
		camObjs[index].SetActive(true);
	}
}
