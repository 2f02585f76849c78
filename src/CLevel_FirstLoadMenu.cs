/*
 * Exposes three map GameObject references to the inspector, along with public Init and LoadMapData
 * entry points.
 */
using UnityEngine;

public class CLevel_FirstLoadMenu : MonoBehaviour
{
	public GameObject m_map1;
	public GameObject m_map2;
	public GameObject m_map3;


	// Use this for initialization
	void Awake ()
	{
	}

	void Start(){
	}

	public void Init()
	{
	}

	public void LoadMapData()
	{
	}
}
