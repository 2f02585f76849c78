/*
 * A pausable object that bounces around inside the game-plane rectangle read from GameData. Unless
 * dontDestroyOutside is set, Start destroys it when its y position or posInPlane's x lies outside
 * the plane; otherwise it gets a random upward heading. Each unpaused update moves it at
 * freeMoveSpeed, clamps it onto any edge it reaches and mirrors its direction. With
 * dontDestroyOutside it stays still until it is inside the plane, then detaches from its parent
 * once.
 */
using UnityEngine;

public class FlyInPlane : PausableObject {

    public Vector3 posInPlane;

    public Vector3 moveDir = Vector3.zero;
    public bool dontDestroyOutside;
    private float sTop;
    private float sBottom;
    private float sLeft;
    private float sRight;

    [SerializeField]
    private float freeMoveSpeed = 10;
    private float flySpeed = 60;

    private int state;
    private Transform pos;

    private bool _first = true;
    Transform tr;

    void Awake() {
        sTop = GameData.gamePlaneData.GamePlane_Top;
        sBottom = GameData.gamePlaneData.GamePlane_Bottom;
        sLeft = GameData.gamePlaneData.GamePlane_Left;
        sRight = GameData.gamePlaneData.GamePlane_Right;
        tr = transform;
    }

    void Start() {
        if (!dontDestroyOutside && (tr.position.y < sBottom || tr.position.y > sTop || posInPlane.x < sLeft || posInPlane.x > sRight)) {
            Destroy(gameObject);
        }
        // x is random in [-1, 1] and y is 1 before normalizing, so it always starts upward; x = 1
        // gives about (0.707, 0.707), a 45° heading.
        moveDir = new Vector3(Random.Range(-1f, 1f), 1, 0);
        moveDir = moveDir.normalized;
        tr.position = new Vector3(tr.position.x, tr.position.y, 0);
    }

    protected override void UpdateProcess() {
        if (dontDestroyOutside) {
            if (tr.position.x < sLeft || tr.position.x > sRight || tr.position.y < sBottom || tr.position.y > sTop) {
                return;
            }
            if (_first) {
                _first = false;
                // Detaching once means the object no longer follows its parent's movement while it
                // bounces.
                ResetParent();
            }
        }
        // Only state 0 moves the object; any other state leaves it standing still.
        if (state == 0) {
            base.transform.position += moveDir * freeMoveSpeed * Time.deltaTime;                
            if (tr.position.x >= sRight) {
                tr.position = new Vector3(sRight, tr.position.y, 0);
                // Reflecting off a horizontal normal flips only x, so (0.6, 0.8) becomes (-0.6,
                // 0.8); the vertical cases flip only y.
                moveDir = Vector3.Reflect(moveDir, Vector3.left);
            } else if (tr.position.x <= sLeft) {
                tr.position = new Vector3(sLeft, tr.position.y, 0);
                moveDir = Vector3.Reflect(moveDir, Vector3.right);
            }

            if (tr.position.y <= sBottom) {
                tr.position = new Vector3(tr.position.x, sBottom, 0);
                moveDir = Vector3.Reflect(moveDir, Vector3.up);
            } else if (tr.position.y >= sTop) {
                tr.position = new Vector3(tr.position.x, sTop, 0);
                moveDir = Vector3.Reflect(moveDir, Vector3.down);
            }

        } 
    }

    private void SetState(int val) {
        state = val;
    }

    private void ResetParent() {
        transform.parent = null;
    }
}
