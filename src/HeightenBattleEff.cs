/*
 * Popup that animates a score label rising after a role ability change. The first event shows the
 * panel and starts counting 0.5 s later; EnableThis steps the label each frame up to the target,
 * waits DurationTime, then floats a "+difference" label up 70 units while fading it over
 * raiseSpeed seconds, after which OnRaiseOver hides everything. cor and CountNum let a later event
 * restart the count.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class HeightenBattleEff : MonoBehaviour 
{
    public GameObject HeightBatPos;
    public UILabel ScoreLabel;

    //对象数值，目标数值，跳动时间，当前时间，差值
    private float CurrentScore;
    private int BattleEffScore;
    private float mIntervalTime;
    private float minScore;
    public float DeltaSpeed = 521f;
    public float DurationTime = 3f;
    public float raiseSpeed = 3f;

    public Animator animator;
    public UILabel ScoreChangeLabel;

    private bool CountNum;
    void Awake()
    {
        AttributeData.GetIns.OnRoleAbilityValueChange += ShowMaxBattleEff;
        HeightBatPos.SetActive(false);
    }
    void OnDestroy()
    { AttributeData.GetIns.OnRoleAbilityValueChange -= ShowMaxBattleEff; }

    Coroutine cor; // 对协程的引用
    IEnumerator EnableThis(float start)// 开放一个动态调整数值的方法
    {
        CountNum = true;
        float current = start;
        // When the target is not above the start, the loop is skipped and the final value shows at
        // once.
        while (BattleEffScore - current > 0)
        {
            ScoreLabel.text = Mathf.CeilToInt(current).ToString();
            current = current + minScore;
            yield return null;
        }
        ScoreLabel.text = BattleEffScore.ToString();
        CountNum = false;
        yield return new WaitForSeconds(DurationTime);
        ScoreChangeLabel.alpha = 1;
        ScoreChangeLabel.text = "+"+(BattleEffScore - CurrentScore).ToString();
        ScoreChangeLabel.transform.localPosition = Vector3.zero;
        ScoreChangeLabel.gameObject.SetActive(true);
        TweenPosition tp=TweenPosition.Begin(ScoreChangeLabel.gameObject,raiseSpeed,new Vector3(0,70,0));
        TweenAlpha.Begin(ScoreChangeLabel.gameObject,raiseSpeed,0);
        tp.SetOnFinished(OnRaiseOver);
        cor = null;//初始化为Null
    }

    public void ShowMaxBattleEff(int SurNum, int MaxNum)
    {
        if (!HeightBatPos.activeSelf)
        {
            HeightBatPos.SetActive(true);
            CurrentScore = SurNum;
            BattleEffScore = MaxNum;
            ScoreLabel.text = SurNum.ToString();
            // The per-frame step is the whole gap times DeltaSpeed; for example, 1000 to 1010 with
            // 521 gives 5210, so the count finishes in one frame.
            minScore = (BattleEffScore - CurrentScore) * DeltaSpeed;
            Invoke("CountScore", 0.5f);
        }
        else
        {
            BattleEffScore = MaxNum;
            minScore = (BattleEffScore - CurrentScore) * DeltaSpeed;
            // Restarts only in the wait after counting, while cor is still set; CurrentScore keeps
            // the first value, so the + label shows the growth since the panel opened.
            if (!CountNum && cor != null)
            {
                StopCoroutine(cor);
                cor = StartCoroutine(EnableThis(SurNum));
            }
        }
    }
    public void CountScore()
    {
        cor = StartCoroutine(EnableThis(CurrentScore));
    }
    public void OnRaiseOver()
    {
        animator.SetTrigger("hide");
        Invoke("HideObject", 0.5f);
    }
    void HideObject()
    {
        ScoreChangeLabel.gameObject.SetActive(false);
        HeightBatPos.SetActive(false);
    }
}
