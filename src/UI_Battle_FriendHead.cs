/*
 * Shows a friend's head with the points still needed to beat that friend's highest score, and
 * drops the head once the player's fight score reaches it. It is active only when sLevel_UseKey is
 * "999". Start takes the first entry of the panel's playDataAfterList and sets up the head with
 * GetScoreCount(0). Later scores arrive through FightScoreChangedHandler, and that subscription is
 * removed when no friend is set or the friend is passed; ShowHead moves to the next friend in the
 * list and subscribes again.
 */
using UnityEngine;

public class UI_Battle_FriendHead : MonoBehaviour
{
    [SerializeField]
    private UILabel scoreS;
    [SerializeField]
    private UILabel scoreF;
    [SerializeField]
    private UILabel nameS;
    [SerializeField]
    private UILabel nameF;

    [SerializeField]
    private UITexture headS;
    [SerializeField]
    private UITexture headF;

    [SerializeField]
    private GameObject FriendS;
    [SerializeField]
    private GameObject FriendF;    

    [SerializeField]
    private UISprite borderS;
    [SerializeField]
    private UISprite borderF;
    private int playerIndex=0;
    private CFriends_HttpData playDataAfter;    

    /// <summary>
    /// Latest score received, kept so ShowHead can compute the gap against the next friend.
    /// </summary>
    private long _score;

    void Start()
    {
        if(AttributeData.GetIns.sLevel_UseKey !="999"){
            gameObject.SetActive(false);
            return;
        }
        if(UI_Battle_BattlePanelControl.getIns.playDataAfterList.Count>0)
        {
            playDataAfter = UI_Battle_BattlePanelControl.getIns.playDataAfterList[0];
        }
        GetScoreCount(0);
        if(playDataAfter!=null){
            // Subscribing with the method group binds the two-parameter overload. That overload
            // unboxes the event value as an int and forwards it to the long overload.
            BattleMsgCenter.FightScoreChangedHandler += GetScoreCount;
        }
        
    }

    void GetScoreCount(GameObject o, BattleEventArgs e)
    {
        int value = (int)e.Arg["value"];
        GetScoreCount(value);
    }
    
    void GetScoreCount(long score)
    {
        _score = score;
        if(playDataAfter==null)
        {
            // Removing a handler that was never added does nothing, so this is harmless when Start
            // never subscribed.
            BattleMsgCenter.FightScoreChangedHandler -= GetScoreCount;
            FriendS.SetActive(false);
            FriendF.SetActive(false);
            return;
        }
        // A score of 0 is the initial setup. The standing head is shown with its texture, name and
        // VIP border, the falling head is hidden, and the whole highest score is shown as the gap.
        if(score==0)
        {
            headS.mainTexture = playDataAfter.texture_Unity3D;
            nameS.text = playDataAfter.nickname_game;
            headF.mainTexture = playDataAfter.texture_Unity3D;
            borderS.spriteName = AttributeData.GetIns.GetVipDic(playDataAfter.vip_level).vip_head;
            borderF.spriteName = borderS.spriteName;
            FriendS.SetActive(true);
            FriendF.SetActive(false);
            scoreS.text = (playDataAfter.highest_score - score).ToString();
            return;
        }

        // Example: with highest_score 5000, a score of 3200 shows 1800. A score of 5200 takes the
        // else branch, where the gap of -200 is clamped to 0 and the head falls.
        if(score < playDataAfter.highest_score)
        {
            scoreS.text = (playDataAfter.highest_score - score).ToString();
            nameS.text = playDataAfter.nickname_game;
        }
        else
        {
            BattleMsgCenter.FightScoreChangedHandler -= GetScoreCount;
            long x =playDataAfter.highest_score-score;
            if(x<0)x=0; 
            scoreS.text = x.ToString();
            nameS.text = playDataAfter.nickname_game;
            FallHead();
        }
        
    }

    void FallHead()
    {        
        FriendF.SetActive(true);
        UI_EnableFriendHeadPic.Instance.BeginMoveHead(playDataAfter);
        FriendS.SetActive(false);
    }

    void ShowHead()
    {
        // With three friends, playerIndex moves from 0 to 1 to 2. Once on the last friend,
        // playDataAfter becomes null, and the next score update hides both heads.
        if(playerIndex<UI_Battle_BattlePanelControl.getIns.playDataAfterList.Count-1)
        {
            playerIndex++;
            playDataAfter = UI_Battle_BattlePanelControl.getIns.playDataAfterList[playerIndex];
            headS.mainTexture = playDataAfter.texture_Unity3D;
            nameS.text = playDataAfter.nickname_game;
            headF.mainTexture = playDataAfter.texture_Unity3D;
            borderS.spriteName = AttributeData.GetIns.GetVipDic(playDataAfter.vip_level).vip_head;
            borderF.spriteName = borderS.spriteName;
            scoreS.text = (playDataAfter.highest_score - _score).ToString();
            FriendS.SetActive(true);
            FriendF.SetActive(false);
            BattleMsgCenter.FightScoreChangedHandler += GetScoreCount;
        }
        else
        {
            playDataAfter = null;
        }
    }

    void OnDestroy()
    {
        BattleMsgCenter.FightScoreChangedHandler -= GetScoreCount;
    }
}
