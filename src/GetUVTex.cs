/*
 * Shows one tile of an x by y texture atlas by scaling and offsetting the main texture of the
 * shared material.
 */
using UnityEngine;

public class GetUVTex : MonoBehaviour
{
	public Renderer render;
	
	public int x;
	
	public int y;
	
	public int id;
	
	int tileNum;
	
	float u;
	
	float v;

	void Start ()
	{
	}
	
	/// <summary>
	/// index is 1-based and counted row by row from the top. Example: x=4, y=2 and index 6 give
	/// column 1 and row 0, so the offset is (0.25, 0).
	/// </summary>
	void SetTex(int index)
	{
		id = index;
		index--;
		u = 1f / x;
		v = 1f / y;
		tileNum = x * y;
		
		int column = index % x;
		int row = y - (index / x + 1);
		
		float xTimes = u * column;
		float yTimes = v * row;
		
		render.sharedMaterial.SetTextureScale("_MainTex", new Vector2(u, v));
		render.sharedMaterial.SetTextureOffset("_MainTex", new Vector2(xTimes, yTimes));
	}
}
