using UnityEngine;

/// <summary>
/// While on a boss QTE object, eases the player camera over this object each frame, keeping the
/// camera's depth. The QTE removes it when its opening move is over.
/// </summary>
public class CameraMove_QTE : MonoBehaviour
{
    public float speed = 2f;

    void Update()
    {
        Transform cam = BattleSceneStaticRef.instance.PlayerCamera.transform;
        Vector3 target = transform.position;
        target.z = cam.position.z;
        cam.position = Vector3.Lerp(cam.position, target, Time.deltaTime * speed);
    }
}
