/*
 * Cycles a UISprite through numbered sprite names, changing one frame every frameCD seconds from a
 * coroutine started on each enable. The frame counter runs from start to max and then restarts at
 * start.
 */
using UnityEngine;
using System.Collections;

public class BNFrameAnimation : MonoBehaviour
{
    public UISprite target;

    public string nameFormat;
    public string numFormat;
    public int start;
    public int max;
    public float frameCD;

    int index;

    void Start()
    {
        if (!target)
            target = GetComponent<UISprite>();
    }

    void OnEnable()
    {
        index = start;
        StartCoroutine(PlayFrame());
    }

    IEnumerator PlayFrame()
    {
        while (true)
        {
            if (index > max)
                index = start;

            yield return new WaitForSeconds(frameCD);
            // A missing sprite skips the frame without advancing index, so playback resumes from
            // the same number.
            if (!target)
                continue;

            // With nameFormat "run_{0}", numFormat "D2" and index 3, the sprite name becomes
            // "run_03".
            target.spriteName = string.Format(nameFormat, index.ToString(numFormat));

            ++index;
        }
    }
}
