/*
 * Moves selfTransform toward a target point on each OnUpdate with a speed that grows by at per
 * second, and reports arrival by sending finishedEvent to receiveGameObject, then calls
 * ExcuteFinish. The caller must fill selfTransform and targetTransform, since both are hidden from
 * the inspector.
 */
using UnityEngine;
using UnityEngine.AI;

[System.Serializable]
public class MoveTowards : CustomAIBase
{
    public float   at = 1;
    public bool    ignoreAways = true;
    public float maxSpeed;
    [HideInInspector]
    public Transform selfTransform;
    [HideInInspector]
    public Transform targetTransform;
    public bool ignoreVertical;
    [Range(0, 20)]
    public float finishDistance;
    
    public string finishedEvent = string.Empty;
    [HideInInspector]
    public GameObject receiveGameObject;

    private Vector3 targetPos;
    private bool dirty;

    public override void OnUpdate()
    {
        DoMoveTowards();
    }
    public void DoMoveTowards()
    {
        // With ignoreAways the target position is read once, on the first update with a target,
        // and kept; otherwise it is re-read every update. A missing target skips the move.
        if (ignoreAways)
        {
            if (!dirty)
            {
                if (!UpdateTargetPos())
                    return;
                dirty = true;
            }
        }
        else if (!UpdateTargetPos())
        {
            return;
        }
        // maxSpeed is the current speed rather than a cap: with at 1 and maxSpeed 0, the step
        // after one second is about 1 unit per second.
        maxSpeed += at*Time.deltaTime;
        selfTransform.position = Vector3.MoveTowards(selfTransform.position, targetPos, maxSpeed*Time.deltaTime);
        // finishDistance is compared against the squared distance, so a value of 4 means within 2
        // units.
        float dis = (selfTransform.position - targetPos).sqrMagnitude;
        if (dis <= finishDistance)
        {
            if (receiveGameObject != null)
            {
                receiveGameObject.SendMessage(finishedEvent, selfTransform.gameObject, SendMessageOptions.DontRequireReceiver);
            }
            // No flag guards arrival, so while the object stays in range the message and
            // ExcuteFinish repeat on every update.
            ExcuteFinish();
        }
    }
    bool UpdateTargetPos()
    {
        if (targetTransform == null)
            return false;
        targetPos = targetTransform.position;  
        if (ignoreVertical)
        {
            // Keeping self's z confines the movement and the arrival check to the x-y plane.
            targetPos.z = selfTransform.position.z;
        }
        return true;
    }
}
