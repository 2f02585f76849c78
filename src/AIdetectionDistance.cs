using UnityEngine;

/// <summary>
/// Distance check between two transforms: each DetectionUpdate calls targetEnteredDelegate with
/// tg2Transform while it is within distance of tg1Transform. ignoreVertical measures on the
/// horizontal plane only.
/// </summary>
public class AIdetectionDistance
{
    public delegate void TargetDetectionDelegate(Transform target);

    public Transform tg1Transform;
    public Transform tg2Transform;
    public TargetDetectionDelegate targetEnteredDelegate;
    public float distance;
    public bool ignoreVertical;

    public void DetectionUpdate()
    {
        if (!tg1Transform || !tg2Transform || targetEnteredDelegate == null)
        {
            return;
        }
        Vector3 offset = tg2Transform.position - tg1Transform.position;
        if (ignoreVertical)
        {
            offset.y = 0f;
        }
        if (offset.magnitude <= distance)
        {
            targetEnteredDelegate(tg2Transform);
        }
    }
}
