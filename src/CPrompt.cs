/*
 * Keeps a prompt object shown or hidden to match CPermanentUI.CheckPromt(pt_ID), rechecked once a
 * second by a coroutine. Start begins the loop and sets started, OnEnable restarts it only after
 * that, and OnDisable stops it, so the first enable and Start do not run two loops. For the
 * activities ID the same loop also moves the animator through upAim.
 */
using UnityEngine;
using System.Collections;
using proto_file;

public class CPrompt : MonoBehaviour
{
    public Prompt_ID pt_ID;
    public GameObject prompt;
    public Animator ain;
    private GameObject obj_this;
    /// <summary>
    /// False until Start runs, so the OnEnable that Unity calls before the first Start does not
    /// launch a second loop.
    /// </summary>
    private bool started;
    void Awake()
    {
        obj_this = this.gameObject;
    }
    void Start()
    {
        started = true;
        StartCoroutine(CheckPrompt());
    }
    void OnEnable()
    {
        if (started)
        {
            StartCoroutine(CheckPrompt());
        }
    }
    void OnDisable()
    {
        StopAllCoroutines();
    }
    /// <summary>
    /// inum 1 fires stopToAct_1 only while layer 0 is in UI_mail, and inum 0 fires stopToAct_0 only
    /// while it is in New State. Any other value does nothing, and so does a missing Animator.
    /// </summary>
    public void upAim(int inum)
    {
        if (!ain)
        {
            return;
        }
        if (inum == 1)
        {
            AnimatorStateInfo neto = ain.GetCurrentAnimatorStateInfo(0);
            if (neto.IsName("UI_mail"))
            {
                ain.SetTrigger("stopToAct_1");
            }
        }
        else if (inum == 0)
        {
            if (ain.GetCurrentAnimatorStateInfo(0).IsName("New State"))
            {
                ain.SetTrigger("stopToAct_0");
            }
        }
    }
    /// <summary>
    /// Polls forever. The coroutine stops only when the object is disabled or destroyed, and it
    /// restarts through OnEnable, so a reactivated object polls again.
    /// </summary>
    IEnumerator CheckPrompt()
    {
        while (true)
        {
            if (CPermanentUI.getPerInstance.CheckPromt(pt_ID))
            {
                if (prompt.activeSelf == false)
                {
                    prompt.SetActive(true);
                }
                //活动有 动画特效
                if(pt_ID == Prompt_ID.activities)
                {
                    upAim(0);
                }
            }
            else
            {
                if (prompt.activeSelf == true)
                {
                    prompt.SetActive(false);
                }
                //活动没有 动画特效
                if (pt_ID == Prompt_ID.activities)
                {
                    upAim(1);
                }
            }
            yield return new WaitForSeconds(1.0f);
        }
    }
}
