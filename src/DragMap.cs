/*
 * Keeps two cloud layers moving in step with a scrolled map, and at start scrolls the map to the
 * part for the open level. Each cloud's local position is the target's local position times its
 * own strength. Awake sets it, and Update refreshes it only when the target has moved. Start picks
 * a part from mapParts by AttributeData's openLevelNum and runs SpringMap, which either snaps the
 * target at once or springs it after a delay.
 */
using UnityEngine;
using System.Collections;

public class DragMap : MonoBehaviour {

    [SerializeField] private Transform cloudUp;
    [SerializeField] private Transform cloudDown;
    [SerializeField] private Transform target;
    [SerializeField] private float moveStrengthUp;
    [SerializeField] private float moveStrengthDown;
    [SerializeField] private float waitForSecond;
    [SerializeField] private float springStrength;
    [SerializeField] private Vector3 posStar;
    [SerializeField] private Vector3 posNoneSpr;
    [SerializeField] private Transform[] mapParts;
    

    private Vector3 tar_last_pos;

    void Awake()
    {
        tar_last_pos = target.localPosition;
        cloudUp.localPosition = tar_last_pos * moveStrengthUp;
        cloudDown.localPosition = tar_last_pos * moveStrengthDown;
    }

    void Start()
    {
        int openLevel = AttributeData.GetIns.openLevelNum;
        // An open level of -1 selects the last map part.
        if (openLevel == -1)
            openLevel = mapParts.Length - 1;
        StartCoroutine(SpringMap(mapParts[openLevel].localPosition));
    }

    void Update()
    {
        if (target.localPosition == tar_last_pos)
        {
            return;
        }
        tar_last_pos = target.localPosition; 
        cloudUp.localPosition = tar_last_pos * moveStrengthUp;
        cloudDown.localPosition = tar_last_pos * moveStrengthDown;
    }

    public IEnumerator SpringMap(Vector3 tarPos)
    {
        Vector3 realPos = new Vector3(0, tarPos.y, 0) + posNoneSpr;
        // Moves only when the start y lies above realPos.y by more than posNoneSpr.y. Example:
        // tarPos.y = -800, posNoneSpr.y = 200 and posStar.y = 0 give realPos.y = -600. The gap of
        // 600 is more than 200, so the target goes to y = 600.
        if (posStar.y > realPos.y && Mathf.Abs(posStar.y - realPos.y) > posNoneSpr.y)
        {
            if (AttributeData.GetIns.expeditionStopMove)
            {
                AttributeData.GetIns.expeditionStopMove = false;
                // Snapping sets the panel to -y and its clip offset to +y together, and clears the
                // flag so the next call springs instead.
                target.localPosition = new Vector3(0, realPos.y * -1, 0);
                target.GetComponent<UIPanel>().clipOffset = new Vector2(0, realPos.y);
            }
            else
            {
                yield return new WaitForSeconds(waitForSecond);
                SpringPanel tp = SpringPanel.Begin(target.gameObject, new Vector3(0, realPos.y * -1, 0), springStrength); 
            }
        }
    }
}
