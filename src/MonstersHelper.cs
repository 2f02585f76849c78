/*
 * Gates a monster's activity and removes it once it is off screen. Awake disables the collider,
 * and Start calls Pause(true), waits minLifeTime, then calls Pause(false). StartRenderering,
 * triggered from outside, re-enables the collider and turns on visibility checks. From then on,
 * UpdateProcess destroys the object on every tenth frame if none of its child renderers is visible
 * to any camera.
 */
using UnityEngine;
using System.Collections;

public class MonstersHelper : PausableObject
{
    [SerializeField]
    private Renderer[] mRenders;

    [SerializeField]
    private bool isRenderFlag;

    [SerializeField]
    private bool isVisibleFlag;

    private Collider2D m_Cod2D;

    public float minLifeTime = 1f;

    private GameObject shadow;
    private void Awake()
    {
        mRenders = GetComponentsInChildren<Renderer>();
        m_Cod2D = gameObject.GetComponent<Collider2D>();
        m_Cod2D.enabled = false;
        isRenderFlag = false;
        isVisibleFlag = true;
    }


    IEnumerator Start()
    {
        Pause(true);
        yield return new WaitForSeconds(minLifeTime);
        Pause(false);
    }

    private void StartRenderering()
    {
        isRenderFlag = true;
        m_Cod2D.enabled = true;
    }
	
    protected override void UpdateProcess()
    {
        // Checking only when frameCount is a multiple of 10 spreads the renderer scan out, so an
        // off-screen monster can survive up to nine more frames.
        if (isRenderFlag && Time.frameCount % 10 == 0)
        {
            isVisibleFlag = false;
            foreach (var item in mRenders)
            {
                if (item.isVisible)
                {
                    isVisibleFlag = true;
                    break;
                }
            }
            if (!isVisibleFlag)
                Destroy(gameObject);
        }
    }
}
