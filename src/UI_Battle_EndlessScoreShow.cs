/*
 * Shows and hides the endless-mode score window in response to level-end events. ShowScore fills
 * the labels from the LevelAccount in the event arguments, activates the title, window and stars,
 * and plays every tween forward. HideScoreShow deactivates the same objects and rewinds the
 * tweens, so the next ShowScore plays from the start. Both panels start hidden in Start.
 */
using UnityEngine;

public class UI_Battle_EndlessScoreShow : MonoBehaviour
{
    [SerializeField]
    private UILabel labKill;
    [SerializeField]
    private UILabel labCombo;
    [SerializeField]
    private UILabel labDamage;
    [SerializeField]
    private UILabel labTime;
    [SerializeField]
    private UILabel labScore;
    [SerializeField]
    private UILabel TotalScore;
    [SerializeField]
    private UITweener[] tweens;
	[SerializeField]
	private TweenAlpha[] twalphas;
    [SerializeField]
    GameObject title;
    [SerializeField]
    GameObject windows;

    [SerializeField]
    GameObject[] stars;

    void Start()
    {
        BattleMsgCenter.ShowLevelEndUIHandler += ShowScore;
        BattleMsgCenter.CloseLevelEndUIHandler += HideScoreShow;
        title.SetActive(false);
        windows.SetActive(false);
    }

    void OnDestroy()
    {
        BattleMsgCenter.ShowLevelEndUIHandler -= ShowScore;
        BattleMsgCenter.CloseLevelEndUIHandler -= HideScoreShow;
    }
    /// <summary>
    /// 无尽模式（训练场）显示分数界面
    /// </summary>
    public void ShowScore(GameObject sender, BattleEventArgs args)
    {
        LevelAccount data = (LevelAccount)args.Arg["leveldata"];
        // totalScore is converted to float and rounded to the nearest whole number. Score and kill
        // count are shown as absolute values, so a negative value displays without its sign.
        TotalScore.text = Mathf.RoundToInt((float)data.totalScore).ToString();
        labScore.text = Mathf.Abs(data.score).ToString();
        labKill.text = Mathf.Abs(data.killMonsters).ToString();

        title.SetActive(true);
        windows.SetActive(true);
        // Every star is switched on; the number shown does not depend on the score.
        for(int i=0;i<stars.Length;i++)
        {
            stars[i].SetActive(true);
        }

        for(int i=0;i<tweens.Length;i++)
        {
            tweens[i].PlayForward();
        }

		for(int i=0;i<twalphas.Length;i++)
		{
			twalphas[i].PlayForward();
		}
    }


    /// <summary>
    /// 无尽模式（训练场）隐藏分数界面
    /// </summary>
    public void HideScoreShow(GameObject sender, BattleEventArgs args)
    {
        title.SetActive(false);
        windows.SetActive(false);
        for(var i=0;i<stars.Length;i++)
        {
            stars[i].SetActive(false);
        }

        for(int i=0;i<tweens.Length;i++)
        {
            tweens[i].ResetToBeginning();
        }

		for(int i=0;i<twalphas.Length;i++)
		{
			twalphas[i].ResetToBeginning();
		}
    }
}
