using UnityEngine;

/// <summary>
/// Receives the action number of an animation event (through CAutoGetAnimator) and plays that
/// action on its Animator, through the "stopToAct_" + number trigger the other screens use.
/// </summary>
public class CMod_KeyMove : MonoBehaviour
{
    public Animator animator;

    public void upKeyAnimator(int iNumAct)
    {
        if (animator)
        {
            animator.SetTrigger("stopToAct_" + iNumAct);
        }
    }
}
