/*
 * Keeps a widget's alpha at 1 while the x component of its transform's rotation is between -0.7
 * and 0.7, and at 0 otherwise.
 */
using UnityEngine;

public class UI_Battle_laohujiplan : MonoBehaviour {

    Transform trThis;

    /// <summary>
    /// UIWidget
    /// </summary>
    [SerializeField]
    UIWidget widget;

    /// <summary>
    /// start
    /// </summary>
    void Start() {
        trThis = this.transform;
        if (!this.widget)
            widget = base.GetComponent<UISprite>();
    }

    /// <summary>
    /// update
    /// </summary>
    void Update() {
        if (!widget)
            return;

        // rotation.x is a quaternion component, not an angle. For a turn about the x axis alone it
        // equals sin(angle / 2), so 0.7 matches about 89 degrees.
        if (trThis.rotation.x < 0.7f && trThis.rotation.x > -0.7f ) {
            if (widget.alpha == 0) {
                widget.alpha = 1;
            }
        }
        else {
            if (widget.alpha == 1) {
                widget.alpha = 0;
            }
        }
    }
}
