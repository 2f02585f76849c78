using UnityEngine;

/// <summary>
/// Keeps this camera turned toward target every frame, with its top toward the up direction given
/// to SetTarget.
/// </summary>
public class LookAtCamera : MonoBehaviour
{
    public Transform target;
    private Vector3 worldUp = Vector3.up;

    public void SetTarget(Transform t, Vector3 up)
    {
        target = t;
        worldUp = up;
    }

    void LateUpdate()
    {
        if (target)
        {
            transform.LookAt(target, worldUp);
        }
    }
}
