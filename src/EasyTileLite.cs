/*
 * Scrolls the object along its local axes at speed units per second, without speedRatio;
 * mapDirection selects 0 down, 1 left, 2 up or 3 right.
 */
using UnityEngine;

public class EasyTileLite : PausableObject
{	
	public int mapDirection;
	public int toolbarSelect;
	public int brushTypeSelect;
public float speed = 1 ;
public int scaleToUnits = 100;
public int tileBasePixel = 64;
public Sprite currentSprite;
public Texture2D tileTexture; 
public int layerSelect=-30;	
	private Vector3[] direction ={
            -Vector3.up,
            -Vector3.right,
            Vector3.up,
            Vector3.right
        };

	void Start(){
	}
	
	protected override void UpdateProcess()
    {
        transform.Translate(direction[mapDirection] * speed * Time.deltaTime);
    }

}
