/*
 * Scrolls this object along local x by moveSpeed each frame while enabled, and wraps it back to
 * Start once x drops below End.x.
 */
using UnityEngine;
using System.Collections;

public class UI_LoginPanel_MoveMaterial : MonoBehaviour
{
    [SerializeField]
    Vector3 Start;
    [SerializeField]
    Vector3 End;
    [SerializeField]
    float moveSpeed;
    Transform tr_this;
    Transform Tr_This
    {
        get { if (!tr_this) { tr_this = transform; } return tr_this; }
    }

    void OnEnable()
    {
        StartCoroutine(MoveMaterial());
    }
    IEnumerator MoveMaterial()
    {
        while (true)
        {
            Tr_This.localPosition += new Vector3(moveSpeed, 0, 0);
            yield return null;
            // The check runs after the yield, so a position past End is drawn for one frame before
            // the reset.
            if (Tr_This.localPosition.x < End.x)
            {
                Tr_This.localPosition = Start;
            }

        }
    }
}
