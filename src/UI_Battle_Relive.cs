/*
 * Revive dialog shown when the player dies in battle. UpdateUI works out the revives left from the
 * VIP level and sums the diamond price from GameData.battleReliveCost. It then shows one of three
 * states: no revives left, too few diamonds, or an offer to revive. On levels with use key "999",
 * the offer also compares the score with a leaderboard entry. Showing the object pauses the battle
 * and hiding it unpauses. The buttons report the outcome through ShowReliveRetureHandler, with
 * "result" true for a revive and false for quitting.
 */
using System.Text;
using UnityEngine;
/// <summary>
/// 死亡复活时显示
/// </summary>
public class UI_Battle_Relive : MonoBehaviour
{
    [SerializeField]
    private UI_Battle_CoundDown counddown;
    [SerializeField]
    private UILabel labReliveCount;
    [SerializeField]
    private UILabel labText;
    [SerializeField]
    private UILabel labCost;
    [SerializeField]
    private GameObject btnEnter;
    [SerializeField]
    private GameObject btnCanel;
    [SerializeField]
    private GameObject btnQuit;
    [SerializeField]
    private UITexture textureHead;
    [SerializeField]
    private UISprite biaoqing;
    //戒指免费复活次数后，
    //复活钻石会增加的次数
    private int _reliveCount = -1;

	void Start () 
    {
       
	}

    /// <summary>
    /// 战斗玩家死亡时调用
    /// </summary>
    /// <param name="score">玩家死亡时金币数量</param>
    public void UpdateUI(int score)
    {
        // -1 marks the counter as not yet loaded. With a VIP revive count of 3, successive calls
        // pass 3, 2, 1, 0, 0 and so on, since the value is lowered after each call and clamped at
        // 0.
        if (_reliveCount == -1)
        {
            _reliveCount = AttributeData.GetIns.GetVipDic(AttributeData.GetIns.VipLevel).revive_times;
        }
        UpdateUI(_reliveCount, score);
        _reliveCount--;
        if (_reliveCount < 0)
        {
            _reliveCount = 0;
        }
    }

    /// <summary>
    /// 战斗玩家死亡时调用
    /// </summary>
    /// <param name="count">玩家死亡时当前关卡复活次数</param>
    /// <param name="score">玩家死亡时金币数量</param>
    public void UpdateUI(int count, int score)
    {
        // With VIP revive_times 3 and count 1, vipTime is 2.
        int vipTime = AttributeData.GetIns.GetVipDic(AttributeData.GetIns.VipLevel).revive_times - count;//根据vip计算当前剩余免费次数
        int cost = 0;
        textureHead.gameObject.SetActive(false);
        // With no revives left, the dialog shows the no-revive text. If the VIP data yields a
        // seconds value, that text is formatted with it. Only the quit button stays visible.
        if (count <= 0)
        {
            labText.text = TextClientInfo.GetIns.GetText("750101");
            VipInfoDataClass vipDataClass = new VipInfoDataClass(AttributeData.GetIns.VipLevel);
            int seconds=0;
            if (!vipDataClass.Revive_times(out seconds)) {
                labReliveCount.text = TextClientInfo.GetIns.GetText("500141");
            }
            else 
            {
            StringBuilder sb=new StringBuilder();
            sb.AppendFormat(TextClientInfo.GetIns.GetText("500140"), seconds);
            labReliveCount.text = sb.ToString();
            }
            btnQuit.SetActive(true);
            btnEnter.SetActive(false);
            btnCanel.SetActive(false);
        }
        else
        {
            // Sums the prices from index 0 through vipTime, and any index past the end of the
            // table reuses the last price. With costs {10, 20} and vipTime 2, the sum is 10 + 20 +
            // 20 = 50, while labCost shows only the final 20.
            for (int i = 0; i < vipTime + 1; i++)
            {
                if (i == vipTime)
                {
                    if (i >= GameData.battleReliveCost.Length)
                    {
                        labCost.text = GameData.battleReliveCost[GameData.battleReliveCost.Length - 1];
                        cost += int.Parse(GameData.battleReliveCost[GameData.battleReliveCost.Length - 1]);
                    }
                    else
                    {
                        labCost.text = GameData.battleReliveCost[i];
                        cost += int.Parse(GameData.battleReliveCost[i]);
                    }
                    break;
                }
                if (i >= GameData.battleReliveCost.Length)
                {
                    cost += int.Parse(GameData.battleReliveCost[GameData.battleReliveCost.Length - 1]);
                }
                else
                {
                    cost += int.Parse(GameData.battleReliveCost[i]);
                }
                
            }
            bool isFree = false;//是否是免费复活            
            // A free revive replaces the price text with the free label and skips the diamond
            // check below.
            if (AttributeData.GetIns.FreeReliveCount > 0)
            {
                labCost.text = TextClientInfo.GetIns.GetText("110114");
                isFree = true;
            }

            // The diamond balance is compared with the whole summed cost, not just the price shown
            // on the label.
            if (!isFree && (GameData.me.Coins[CoinType.Diamond].Count - cost) < 0)//钻石不足
            {
                labReliveCount.text = TextClientInfo.GetIns.GetText("750107");
                labText.text = TextClientInfo.GetIns.GetText("750101");
                btnQuit.SetActive(true);
                btnEnter.SetActive(false);
                btnCanel.SetActive(false);
            }
            else
            {
                if (!isFree)
                {
                    labReliveCount.text = string.Format(TextClientInfo.GetIns.GetText("750106"), count);
                }
                else
                {
                    labReliveCount.text = TextClientInfo.GetIns.GetText("110167");
                }
                
                if (GameData.me.sLevel_UseKey == "999")
                {
                    CFriends_HttpData contrastUser = null;
                    // Takes the first entry in list order whose best score is above this score; if
                    // none is, the last entry is used.
                    for (int j = 0; j < UI_Battle_BattlePanelControl.getIns.playDataAfterList.Count; j++)
                    {
                        if (UI_Battle_BattlePanelControl.getIns.playDataAfterList[j].highest_score > score)//找排行榜第一个比我分数高的
                        {
                            contrastUser = UI_Battle_BattlePanelControl.getIns.playDataAfterList[j];
                            break;
                        }
                    }
                    if (contrastUser == null && UI_Battle_BattlePanelControl.getIns.playDataAfterList.Count > 0)
                    {
                        contrastUser = UI_Battle_BattlePanelControl.getIns.playDataAfterList[UI_Battle_BattlePanelControl.getIns.playDataAfterList.Count - 1];
                    }
                    // An empty list leaves contrastUser null, so the text is formatted with no
                    // argument.
                    if (contrastUser == null)
                    {
                        labText.text = string.Format(TextClientInfo.GetIns.GetText("750102"));
                        btnQuit.SetActive(false);
                        btnEnter.SetActive(true);
                        btnCanel.SetActive(true);
                    }
                    else
                    {
                        long differValue = contrastUser.highest_score - score;
                        // A negative difference only comes from the fallback last entry, when this
                        // score already beats every entry. A difference of 0 falls into the else
                        // branch.
                        if (differValue < 0)
                        {
                            labText.text = string.Format(TextClientInfo.GetIns.GetText("750102"), Mathf.Abs(differValue));
                            btnQuit.SetActive(false);
                            btnEnter.SetActive(true);
                            btnCanel.SetActive(true);
                        }
                        else
                        {
                            // If the entry is the player's own record, the own-record text is
                            // used. Otherwise the rival's head texture and a random expression
                            // sprite are shown as well.
                            if (contrastUser.uid == AttributeData.GetIns.iUIID)
                            {
                                labText.text = string.Format(TextClientInfo.GetIns.GetText("750103"), Mathf.Abs(differValue));
                                btnQuit.SetActive(false);
                                btnEnter.SetActive(true);
                                btnCanel.SetActive(true);
                            }
                            else
                            {
                                // Random.Range with int arguments excludes the upper bound, so r
                                // is always a valid index into expressions.
                                int r = Random.Range(0,GameData.expressions.Length);
                                labText.text = string.Format(TextClientInfo.GetIns.GetText("750104"), Mathf.Abs(differValue));
                                textureHead.gameObject.SetActive(true);
                                textureHead.mainTexture = contrastUser.texture_Unity3D;
                                biaoqing.spriteName = GameData.expressions[r];
                                btnQuit.SetActive(false);
                                btnEnter.SetActive(true);
                                btnCanel.SetActive(true);
                            }
                        }
                    }
                }
                else
                {
                    labText.text = TextClientInfo.GetIns.GetText("750105");
                    btnQuit.SetActive(false);
                    btnEnter.SetActive(true);
                    btnCanel.SetActive(true);
                }
            }
        }
        this.gameObject.SetActive(true);
    }

    /// <summary>
    /// Because disabling unpauses and enabling pauses, every path that hides the dialog also
    /// resumes the battle.
    /// </summary>
    private void OnDisable()
    {
        BattleSceneStaticRef.instance.Pause(false);
    }
    private void OnEnable()
    {
        BattleSceneStaticRef.instance.Pause(true);
    }

    void ShowCoundDown()
    {
        counddown.StartCound(3, 1.5f, OnCountFinish);
    }

    //点了退出选项
    public void ButtonCanel()
    {
        // Declining unpauses at once, then hides the dialog and reports a false result 0.1 seconds
        // later.
        BattleSceneStaticRef.instance.Pause(false);
        OnCountFinish();
    }

    public void ButtonEnter()
    {
        NGUITools.SetActive(gameObject, false);
        // A free revive is recorded by raising freeReliveCountLast; FreeReliveCount itself is not
        // changed here.
        if (AttributeData.GetIns.FreeReliveCount > 0)
        {
            AttributeData.GetIns.freeReliveCountLast++;
        }
        if (BattleMsgCenter.ShowReliveRetureHandler != null)
        {
            BattleEventArgs args = new BattleEventArgs();
            args.Arg.Add("result", true);
            BattleMsgCenter.ShowReliveRetureHandler(gameObject, args);
        }
    }
    //倒计时完毕。退出游戏
    private void OnCountFinish()
    {
        NGUITools.SetActive(gameObject, false);
        Invoke("QuitGame", 0.1f);
    }

    private void QuitGame()
    {
        if (BattleMsgCenter.ShowReliveRetureHandler != null)
        {
            BattleEventArgs args = new BattleEventArgs();
            args.Arg.Add("result", false);
            BattleMsgCenter.ShowReliveRetureHandler(gameObject, args);
        }
    }
}
