/*
 * Shows a cooldown sprite and counters for a safe or skill button. count holds the cooldown share,
 * and the buttons only act when it is 0 or below. setSafeLabelNum writes the safe number and
 * unlocks the buttons when it is positive. ButtonSafe and ButtonSkill run resume for 20 or 10
 * steps. Each step lowers the fill, and at the end one is taken off the safe number.
 */
using System.Collections;
using UnityEngine;

public class UI_Battle_SafeorSkillControl : MonoBehaviour
{
    public UISprite sprite_cd;

    public UILabel label_safeNum;
    public UILabel label_count;
    private float lastV;
    private float count;

    void Start()
    {
        sprite_cd.fillAmount = 1;
        count = 1;
    }

    void OnDestroy()
    {
    }

    void setSafeLabelNum(GameObject go, BattleEventArgs e)
    {
        setSafeLabelNum((int) e.Arg["value"]);
    }

    void setSafeLabelNum(int safenum)
    {
        if (label_safeNum)
        {
            label_safeNum.text = safenum.ToString();
            if (safenum <= 0)
            {
                sprite_cd.fillAmount = 1;
                count = 1;
            }
            else
            {
                count = 0;
				sprite_cd.fillAmount = 0;
                NGUITools.SetActive(label_safeNum.gameObject, true);
            }
        }
    }

    public void UpdateUI(float value, int labelTime)
    {
        value = Mathf.Clamp01(value);
        sprite_cd.fillAmount = value;
        label_count.text = labelTime.ToString();
        // A time of 0 hides the countdown number by making it transparent.
        label_count.alpha = labelTime == 0 ? 0 : 1;
    }

    TweenScale ts;
    void CheckCD(float value)
    {
        lastV = value;

        Debuger.Log("Button safe CheckCD ; lastV = " + lastV);
    }

    public void ButtonSafe()
    {

        if (count <= 0)
        {
            count = 1;
            Debuger.Log("Button safe ");
            StartCoroutine("resume",20);
        }
        
    }

    public void ButtonSkill()
    {
        if (count <= 0)
        {
            count = 1;
            StartCoroutine("resume",10);
            
        }       
    }

    IEnumerator resume(int cdtime)
    {
        for (int i = cdtime; i >= 0; i--)
        {
            // Each of the cdtime+1 steps subtracts 1/cdtime. With cdtime 10 the value goes 0.9,
            // 0.8 and so on down to -0.1. UpdateUI clamps that to 0, and count stays below zero so
            // the button works again.
            count -= (1f/cdtime);
            UpdateUI(count,i);
            yield return new WaitForSeconds(1);
        }
        if (label_safeNum)
        {
            // The safe number is kept only in the label text, so it is parsed, lowered by one and
            // written back. At zero the button is locked again by setting count to 1.
            label_safeNum.text = (int.Parse(label_safeNum.text) - 1) + "";
            if (int.Parse(label_safeNum.text) <= 0)
            {
                sprite_cd.fillAmount = 1;
                count = 1;
                NGUITools.SetActive(label_safeNum.gameObject, false);
            }
        }
    }
}
