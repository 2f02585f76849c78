/*
 * Moves the object in a straight line toward t at flySpeed, widening its x scale with the distance
 * flown so it spans a sector of angX degrees. It is destroyed once that distance passes maxDis.
 */
using UnityEngine;

public class BulletLogic_Sector : MonoBehaviour {

    private Transform target;

    public float angX;
    private float widht;
    public float flySpeed;
    private float flyDis;
    public float maxDis;
    private float frameDis;
    Vector3 dir;

    bool isFly;
    public Transform t;
    Transform tr;

    void Start() {
        tr = transform;
        OnStart(t);
    }

    void OnStart(Transform target) {
        dir = t.position - tr.position;
        dir = dir.normalized;
        tr.rotation = Quaternion.LookRotation(dir, Vector3.back);
        isFly = true;
    }

    // Update is called once per frame
    void Update() {

        if (isFly) {
            frameDis = Time.deltaTime * flySpeed;
            flyDis += frameDis;
            // Width is 2·d·tan(angX/2), with angX in degrees turned into a half-angle in radians;
            // angX 90 at d = 5 gives 2·5·tan(45°) = 10.
            tr.localScale = new Vector3(2f * flyDis * Mathf.Tan(angX * Mathf.PI / 360), 0.1f, 0.1f);
            transform.position += dir * frameDis;
        }
        if (flyDis > maxDis) {
            Destroy(gameObject);
        }
    }
}
