/*
 * Sets this object's renderer material to render queue iRenderNum in Start and again every frame,
 * so the value keeps being restored. Without a Renderer it does nothing.
 */
using UnityEngine;

public class CRenderQueueUp : MonoBehaviour 
{
    public int iRenderNum = 3001;
    private GameObject obj_this;
    private Renderer rend;
	// Use this for initialization
    void Awake()
    {
        obj_this = this.gameObject;
    }
	void Start () {
        rend = obj_this.GetComponent<Renderer>();
        if (rend)
        {
            rend.material.renderQueue = iRenderNum;
        }
	}
	
	// Update is called once per frame
	void Update () {
        if (rend)
        {
            rend.material.renderQueue = iRenderNum;
        }
	}
}
