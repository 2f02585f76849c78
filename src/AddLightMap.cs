using UnityEngine;

/// <summary>
/// The two lightmap textures are held but nothing reads them.
/// </summary>
public class AddLightMap : MonoBehaviour {

	public Texture2D lightMap1;
	public Texture2D lightMap2;
	

	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {

	}
	

}
