/*
 * Plays a sprite-sheet animation. Every frameSpeed seconds it sets the material's scale and offset
 * to the next of tileX by tileY cells, and loops back to the first cell after the last.
 */
using UnityEngine;

public class UVMove : MonoBehaviour {
	
	public int tileX;

	public int tileY;


	[SerializeField]
	[Range(0.02f,1)]
	private float frameSpeed;


	[SerializeField]
	private string texName = "_MainTex";

	public string TexName{
		set{
			texName = value;
		}
	}

	private int tileNum;
	private int achievementIndex;
	private float uWidth;
	private float vHeight;

	// Use this for initialization
	void Start ()
	{
		if(string.IsNullOrEmpty(texName))
		{
			texName = "_MainTex";
		}
		Begin();
	}
	
	public void Begin()
	{
		tileNum = tileX * tileY;
		uWidth = 1f/tileX;
		vHeight = 1f/tileY;

		// Each call to Begin starts another repeating invocation.
		InvokeRepeating("MoveTexture",0.02f,frameSpeed);
	}

	void MoveTexture()
	{
		if(achievementIndex >= tileNum)
		{
			achievementIndex = 0;
		}

		int row = achievementIndex % tileX;

		// Cells count from the top-left. With tileX 4, tileY 2 and index 5, row is 1, giving x
		// 0.25, and cloumn is 0, giving y 0.
		int cloumn = tileY -( achievementIndex / tileX +1);

		float x = row * uWidth;

		float y = cloumn * vHeight;

		GetComponent<Renderer>().material.SetTextureScale(texName,new Vector2(uWidth,vHeight));

		GetComponent<Renderer>().material.SetTextureOffset(texName,new Vector2(x,y));

		achievementIndex ++;
	}
}
