/*
 * Every startLifeTime seconds, instantiates a copy of target and destroys that copy after the same
 * startLifeTime.
 */
using UnityEngine;

public class EffectViewer :MonoBehaviour {

    public GameObject target;
    public float startLifeTime = 2.0f;
    private float t;
    private void Excute()
    {
        if (target)
        {
            GameObject g = Instantiate(target) as GameObject;
            Destroy(g, startLifeTime);
        }
    }
    // Update is called once per frame
    void Update () {

	    // The frame that spawns resets t without adding deltaTime, so each cycle lasts one frame
	    // longer than startLifeTime.
	    if(t >= startLifeTime)
        {
            Excute();
            t = 0;
        }
        else
        t += Time.deltaTime;
    }
}
