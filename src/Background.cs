/*
 * Scales a textured quad at depth 10 so it covers the main orthographic camera's view, then
 * scrolls its texture vertically over time.
 */
using UnityEngine;

public class Background : PausableObject
{
	public float speed = 1;
	float uvSpeed = 1;
	// Use this for initialization
	void Start () {
        GetComponent<Renderer>().material.mainTexture.wrapMode = TextureWrapMode.Repeat;
        transform.position = new Vector3(0, 0, 10);
        transform.localScale = Vector3.one;
		float aspect;
		float objAspect = (GetComponent<Renderer>().bounds.extents.x/GetComponent<Renderer>().bounds.extents.y);
		// A quad narrower than the view is fitted by width; otherwise it is fitted by height.
		if(objAspect < Camera.main.aspect)
		{
			aspect = Camera.main.aspect * Camera.main.orthographicSize / GetComponent<Renderer>().bounds.extents.x;
		}
		else{
			aspect = Camera.main.orthographicSize / GetComponent<Renderer>().bounds.extents.y;
		}
		transform.localScale = Vector3.one * aspect;
		// Converts world speed to UV per second, e.g. a rendered height of 20 and speed 1 gives
		// 0.05 per second.
		uvSpeed = speed/(GetComponent<Renderer>().bounds.extents.y*2);
	}
	
	protected override void UpdateProcess()
    {
        float offset = Time.time * uvSpeed;
		GetComponent<Renderer>().material.SetTextureOffset ("_MainTex", new Vector2(0, offset));
	}
}
