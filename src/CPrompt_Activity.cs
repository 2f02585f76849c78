/*
 * Drives two activity badges from CPermanentUI flags, rechecked every second: prompt follows the
 * activities flag. Only while that flag is off does promptNew follow activityForNew, with the
 * animator moved by upAim. Start, OnEnable and OnDisable run the loop as in CPrompt: started
 * blocks a second loop on the first enable, and disabling stops it.
 */
using UnityEngine;
using System.Collections;

public class CPrompt_Activity : MonoBehaviour {
    public GameObject prompt;
    public GameObject promptNew;
    public Animator ain;
    private GameObject obj_this;
    /// <summary>
    /// Set in Start. While false, OnEnable starts nothing, so Start's loop is the only one.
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
    /// A trigger is set only when layer 0 is in the matching state: UI_mail for inum 1 and New
    /// State for inum 0. Repeated calls each second therefore act only from that state.
    /// </summary>
    void upAim(int inum)
    {
        if(!ain)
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
    IEnumerator CheckPrompt()
    {
        while (true)
        {
            // While activities is on, promptNew and the animator stay as the last pass through the
            // else branch left them.
            if (CPermanentUI.getPerInstance.CheckPromt(Prompt_ID.activities))
            {
                if (prompt.activeSelf == false)
                {
                    prompt.SetActive(true);
                }
            }
            else
            {
                if (prompt.activeSelf == true)
                {
                    prompt.SetActive(false);
                }
                if (CPermanentUI.getPerInstance.CheckPromt(Prompt_ID.activityForNew))
                {
                    if (promptNew.activeSelf == false)
                    {
                        promptNew.SetActive(true);
                    }
                    //活动 new有 动画特效
                    upAim(0);
                }
                else
                {
                    if (promptNew.activeSelf == true)
                    {
                        promptNew.SetActive(false);
                    }
                    //活动 new没有 动画特效
                    upAim(1);
                }
            }
            // One-second poll interval. Flag changes show up here only after up to a second's
            // delay.
            yield return new WaitForSeconds(1.0f);
        }
    }
}
