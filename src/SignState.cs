/*
 * Shows the next login-reward entry as an icon with a status caption. Start and OnDestroy pair the
 * subscription to two GameLogic response events, and both events rerun refreshItem. refreshItem
 * walks GameData.me.loginRewardList to pick one node. It hides the object when none fits or
 * anything throws, and otherwise fills the caption, count, icon and a marker for DragonStuff
 * items. Clicking opens the activity layer stored under key 21.
 */
using UnityEngine;

public class SignState : MonoBehaviour
{

    public GameObject signProfab;
    public UISprite iconBg;
    public UISprite icon;
    public UILabel num;
    public UILabel des;
    public UISprite meat;
    public UISprite numbg;
    public UISprite desbg;
    public GameObject signEffect;

    void Start()
    {
        GameLogic.Delegate.OnSetActivesRewardResponse += refreshItem;
        GameLogic.Delegate.OnSetActivesLisResponse += refreshItem;
        if (GameData.me.loginRewardList.Count <= 0) {
            gameObject.active = false;
            return;
        }
        gameObject.active = true;
        refreshItem();
    }

    void OnDestroy()
    {
        GameLogic.Delegate.OnSetActivesRewardResponse -= refreshItem;
        GameLogic.Delegate.OnSetActivesLisResponse -= refreshItem;
    }

    public void refreshItem()
    {
        if (GameData.me.loginRewardList.Count < 1) return;
        ActivesNode froNode = null;
        bool isFir = false;
        ActivesNode preNode = null;
        ActivesNode nextNode = null;
        int i;
        try{
            // Scans adjacent pairs. The first node with state 1 is chosen with isFir set;
            // otherwise a next node with state 0 is chosen. E.g. states [2,0,…] stop at i=0,
            // choosing node 1 with isFir false.
            for (i = 0; i < GameData.me.loginRewardList.Count - 1; i++) {
                if (GameData.me.loginRewardList.Count > i && GameData.me.loginRewardList.Count > i + 1) {
                    preNode = GameData.me.loginRewardList[i];
                    nextNode = GameData.me.loginRewardList[i + 1];
                    if (preNode.getState() == 1) {
                        froNode = preNode;
                        isFir = true;
                    } else {
                        if (nextNode.getState() == 0) {
                            froNode = nextNode;
                        }
                    }
                    if (froNode != null) break;
                } else {
                    gameObject.active = false;
                    return;
                }
            }
            // If no pair matched, i is the last index and only the last node is still checked for
            // state 1; a one-entry list reaches here with i=0.
            if (GameData.me.loginRewardList.Count > i) {
                if (froNode == null) {
                    if (GameData.me.loginRewardList[i].getState() == 1) {
                        froNode = GameData.me.loginRewardList[i];
                        isFir = true;
                    }
                }
            } else {
                gameObject.active = false;
                return;
            }
        }catch{
            gameObject.active = false;
            return;
        }
        if (froNode == null || froNode.rewards.Count == 0) {
            gameObject.active = false;
            return;
        }
        gameObject.active = true;
        if (isFir) {
            signEffect.active = false;
            des.gameObject.active = true;
            des.text = "本次領取";
        } else {
            signEffect.active = false;
            des.gameObject.active = true;
            // The day count is the difference of the two nodes' totals; preNode and nextNode are
            // still the pair that produced froNode.
            int iDay = nextNode.getTotal() - preNode.getTotal();
            if (iDay == 1) {
                des.text = "次日可領";
            } else {
                des.text = iDay + "日后可領";
                // The caption background grows by 15 every time this branch runs, not only once.
                desbg.width += 15;
            }
        }

        CReward_Data reward = froNode.rewards[0];
        // A zero count hides both the number and its background.
        if (reward.iNumCount == 0) {
            numbg.gameObject.active = false;
            num.gameObject.active = false;
        } else {
            num.text = reward.iNumCount.ToString();
            if (numbg != null) {
                numbg.width = num.width + 13;
            }
        }

        string sIcon = reward.sIcon;
        UIAtlas iconBgAtlas = iconBg.atlas;
        iconBg.spriteName = reward.sIconBack;

        UISprite iconSprite = icon.GetComponent<UISprite>();
        icon.spriteName = sIcon;
        bool isAwakeItem = false;
        if (reward.UseType == ItemUseType.DragonStuff) {
            isAwakeItem = true;
        }
        meat.gameObject.SetActive(isAwakeItem);
    }

    void OnClick()
    {
        // Opens only when an entry for key 21 exists; the layer is built from that entry's
        // template name and then given its id.
        if (AttributeData.GetIns.activesViewInfoDic.ContainsKey(21)) {
            ActivesTopInfo top = AttributeData.GetIns.activesViewInfoDic[21];
            GameObject layer = CPermanentUI.getPerInstance.newDynamicLayer(top.templet, false, null, null);
            layer.GetComponent<UI_Activity_TempletBase>().UpdateUI(top.id);
        }
    }

}
