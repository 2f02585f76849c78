/*
 * Panel for browsing every role in AttributeData.GetIns.roleDataList and unlocking or selecting
 * it. OnEnable subscribes to buy/use responses and the back-menu event, and starts at the in-use
 * role. OnDisable unsubscribes and reloads the in-use model. UpdateUI renders the role at
 * useRoleIndex by unlockState: 2 shows purchase buttons built from unlock_cost, 1 shows the unlock
 * condition, and anything else shows use/in-use buttons and a countdown. Purchases go through a
 * confirmation dialog, a cost check and GameLogic.BuyRoleData. The buy response then drives a
 * timed unlock animation and a refresh.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Text;

public class UI_Role_UnlockPanel : MonoBehaviour
{
    [SerializeField]
    GameObject modPos;
    [SerializeField]
    UILabel labName;
    [SerializeField]
    UILabel labInfo;
    [SerializeField]
    UILabel labBtnLeft;
    [SerializeField]
    UILabel labBtnRight;
    [SerializeField]
    UILabel labBtnMid;
    [SerializeField]
    UILabel labCostLeft;
    [SerializeField]
    UILabel labCostRight;
    [SerializeField]
    UILabel labCostMid;
    [SerializeField]
    UILabel labCountTime;
    [SerializeField]
    UILabel labLock;
    [SerializeField]
    UISprite sprCostLeft;
    [SerializeField]
    UISprite sprCostRight;
    [SerializeField]
    UISprite sprCostMid;
    [SerializeField]
    UILabel[] propKey;
    [SerializeField]
    UILabel[] propValue;
    [SerializeField]
    GameObject objLock;
    [SerializeField]
    GameObject btnLeft;
    [SerializeField]
    GameObject btnRight;
    [SerializeField]
    GameObject btnMid;
    [SerializeField]
    GameObject btnToUse;
    [SerializeField]
    GameObject btnBeUsed;
    [SerializeField]
    GameObject lockIcon;
    [SerializeField]
    GameObject unlocktit;
    [SerializeField]
    GameObject useEffect;
    [SerializeField]
    UI_Equipment_CharacterAsync charAsync;
    [SerializeField]
    Animator lockAnimator;
    [SerializeField]
    UI_RoleEqu_Slot[] roleSlots;

    /// <summary>
    /// Role currently displayed. The buy and use handlers read it, so it must match useRoleIndex.
    /// </summary>
    RoleData roleData;
    /// <summary>
    /// Position in roleDataList. It wraps around in ChangeRoleData.
    /// </summary>
    int useRoleIndex;
    /// <summary>
    /// Countdown coroutine started by UpdateUI for unlocked roles with a limited duration.
    /// </summary>
    Coroutine counttime;
    /// <summary>
    /// Pending timer that hides useEffect, kept so a new use response can restart it.
    /// </summary>
    Coroutine hideeffectCoroutine;


    void OnEnable()
    {
        CPermanentUI.getPerInstance.bDontGoBack = true;
        CPermanentUI.getPerInstance.onBackMenuEvent += UI_Equipment_CharacterPanel.getIns.ShowEquipmentMain;
        GameLogic.Delegate.OnRoleBuyResponse += OnBuyRoleSuccess;
        GameLogic.Delegate.OnRoleUseResponse += OnUseRoleSuccess;

        // Finds the in-use role's list position by looking its entry up in roleDataDic by job_id.
        useRoleIndex = AttributeData.GetIns.roleDataList.IndexOf(AttributeData.GetIns.roleDataDic[AttributeData.GetIns.useRoleData.job_id]);
        UpdateUI();
        SetLockTip(false);
    }

    void UpdateUI()
    {
        // Stops the previous role's countdown before a new one may start below.
        if (counttime != null)
        {
            StopCoroutine(counttime);
        }

        roleData = AttributeData.GetIns.roleDataList[useRoleIndex];
        if (roleData == null)
            return;

        // The preview model is the role's model name with "_show" appended, loaded asynchronously.
        charAsync.modelName = roleData.model + "_show";
        charAsync.LoadModelAsync();
        int i = 0;
        // Same key-digit formatting as the role info panel: a last digit of 1 shows a plain
        // number, and 2 shows a rounded percentage.
        foreach (var prop in roleData.pros_extend)
        {
            propKey[i].text = GameLogic.Client.GetAttributeDataById(prop.Key).PropertyName;
            propKey[i].gameObject.SetActive(true);

            int proType = prop.Key % 10;
            if (proType == 1)
            {
                propValue[i].text = prop.Value.ToString();
            }
            else if (proType == 2)
            {
                propValue[i].text = (Mathf.RoundToInt(prop.Value * 100)).ToString() + "%";
            }

            i++;
            if (i >= propKey.Length)
                break;
        }
        for (; i < propKey.Length; i++)
        {
            propKey[i].gameObject.SetActive(false);
        }

        labName.text = roleData.sJob;
        labInfo.text = roleData.sTxtSm;

        // Slots are indexed by equipment position, so equipList must not be longer than roleSlots.
        for (int e = 0; e < roleData.equipList.Count; e++)
        {
            roleSlots[e].UpdateUI(roleData.equipList[e]);
        }
        // Two unlock costs fill the left and right buttons, one cost fills the middle button, and
        // none hides all three. A cost with Type > 0 gets a label built from text 110148, the Type
        // number and text 110166. Type 0 uses text 110149. Only the first item parsed from each
        // cost string is shown.
        if (roleData.unlockState == 2)
        {
            if (roleData.unlock_cost.Count > 1)
            {
                if (roleData.unlock_cost[0].Type > 0)
                {
                    labBtnLeft.text = TextClientInfo.GetIns.GetText("110148") + roleData.unlock_cost[0].Type + TextClientInfo.GetIns.GetText("110166");
                }
                else
                {
                    labBtnLeft.text = TextClientInfo.GetIns.GetText("110149");
                }
                List<ItemClassBase> assets = AttributeData.GetIns.GetItemClassByCostStr(roleData.unlock_cost[0].Cost);
                labCostLeft.text = assets[0].Count.ToString();
                sprCostLeft.spriteName = assets[0].Icon;

                if (roleData.unlock_cost[1].Type > 0)
                {
                    labBtnRight.text = TextClientInfo.GetIns.GetText("110148") + roleData.unlock_cost[1].Type + TextClientInfo.GetIns.GetText("110166");
                }
                else
                {
                    labBtnRight.text = TextClientInfo.GetIns.GetText("110149");
                }
                assets = AttributeData.GetIns.GetItemClassByCostStr(roleData.unlock_cost[1].Cost);
                labCostRight.text = assets[0].Count.ToString();
                sprCostRight.spriteName = assets[0].Icon;

                btnLeft.SetActive(true);
                btnRight.SetActive(true);
                btnMid.SetActive(false);
            }
            else if (roleData.unlock_cost.Count > 0)
            {
                if (roleData.unlock_cost[0].Type > 0)
                {
                    labBtnMid.text = TextClientInfo.GetIns.GetText("110148") + roleData.unlock_cost[0].Type + TextClientInfo.GetIns.GetText("110166");
                }
                else
                {
                    labBtnMid.text = TextClientInfo.GetIns.GetText("110149");
                }
                List<ItemClassBase> assets = AttributeData.GetIns.GetItemClassByCostStr(roleData.unlock_cost[0].Cost);
                labCostMid.text = assets[0].Count.ToString();
                sprCostMid.spriteName = assets[0].Icon;

                btnLeft.SetActive(false);
                btnRight.SetActive(false);
                btnMid.SetActive(true);
            }
            else
            {
                btnLeft.SetActive(false);
                btnRight.SetActive(false);
                btnMid.SetActive(false);
            }

            labLock.alpha = 0;
            btnToUse.SetActive(false);
            btnBeUsed.SetActive(false);
            unlocktit.SetActive(true);
            labCountTime.gameObject.SetActive(false);
        }
        else if (roleData.unlockState == 1)
        {
            btnLeft.SetActive(false);
            btnRight.SetActive(false);
            btnMid.SetActive(false);
            btnToUse.SetActive(false);
            btnBeUsed.SetActive(false);
            unlocktit.SetActive(true);

            labLock.alpha = 1f;
            labCountTime.gameObject.SetActive(false);

            foreach (var con in roleData.unlock_condition)
            {
                switch (con.Key)
                {
                    case "1":
                        labLock.text = string.Format(TextClientInfo.GetIns.GetText("930002"), con.Value);
                        break;
                    case "2":
                        // Key "2" values are read as fixed-width digits. Char 0 picks text 930003
                        // when it is '1', otherwise 930004. Chars 1–2 give the lower bound and
                        // chars 3–5 the upper bound. For example, "105060" gives 5 and 60, which
                        // are formatted into text 930001. The value needs at least six characters.
                        char AorD = con.Value[0];
                        string lvlimit = con.Value.Substring(1, 2);
                        string uplimit = con.Value.Substring(3, 3);

                        string type = (AorD == '1') ? TextClientInfo.GetIns.GetText("930003") : TextClientInfo.GetIns.GetText("930004");
                        labLock.text = string.Format(TextClientInfo.GetIns.GetText("930001"), type, int.Parse(lvlimit), int.Parse(uplimit));
                        break;
                    default:
                        break;
                }
            }
        }
        else
        {
            btnLeft.SetActive(false);
            btnRight.SetActive(false);
            btnMid.SetActive(false);
            unlocktit.SetActive(false);
            labLock.alpha = 0;

            if (roleData.job_id == AttributeData.GetIns.useRoleData.job_id)
            {
                btnToUse.SetActive(false);
                btnBeUsed.SetActive(true);
            }
            else
            {
                btnToUse.SetActive(true);
                btnBeUsed.SetActive(false);
            }
            if (roleData.duration < 0)
            {
                labCountTime.gameObject.SetActive(false);
            }
            else
            {
                labCountTime.gameObject.SetActive(true);
                counttime = StartCoroutine(CountRoleUseTime());
            }
        }
    }

    /// <summary>
    /// 设置解锁提示
    /// </summary>
    void SetLockTip(bool isUnlock)
    {
        // For state 0, both duration branches act the same way. When isUnlock is true, objLock is
        // shown and its "lock" trigger fires; otherwise it is hidden. States 1 and 2 always show
        // objLock, and any other state leaves it unchanged.
        switch (roleData.unlockState)
        {
            case 0:
                if (roleData.duration < 0)
                {
                    if (isUnlock)
                    {
                        objLock.SetActive(true);
                        lockAnimator.SetTrigger("lock");
                    }
                    else
                    {
                        objLock.SetActive(false);
                    }
                }
                else
                {
                    if (isUnlock)
                    {
                        objLock.SetActive(true);
                        lockAnimator.SetTrigger("lock");
                    }
                    else
                    {
                        objLock.SetActive(false);
                    }
                }
                break;
            case 1:
            case 2:
                objLock.SetActive(true);
                break;
            default:
                break;
        }
    }

    void HideLockTip()
    {
        objLock.SetActive(false);
    }

    /// <summary>
    /// Same day/hour countdown as the info panel, but without the closing ")". When the time
    /// reaches zero, it waits one more second, re-renders from the current list data and plays the
    /// lock animation through SetLockTip(true).
    /// </summary>
    IEnumerator CountRoleUseTime()
    {
        string timekey = "role" + roleData.job_id;
        int time = Mathf.RoundToInt(GameTimer.GetIns.time[timekey]);

        StringBuilder sb = new StringBuilder();
        while (time > 0)
        {
            sb.Remove(0, sb.Length);
            sb.Append(TextClientInfo.GetIns.GetText("110142"));

            int day = time / (24 * 3600);
            int hour = (time - day * 3600 * 24) / 3600;
            if (day <= 0 && hour <= 0)
            {
                sb.Append(TextClientInfo.GetIns.GetText("110143"));
            }
            else
            {
                sb.AppendFormat(TextClientInfo.GetIns.GetText("110165"), day, hour);
            }

            labCountTime.text = sb.ToString();

            yield return new WaitForSeconds(1);
            time = Mathf.RoundToInt(GameTimer.GetIns.time[timekey]);
        }
        yield return new WaitForSeconds(1);
        UpdateUI();
        SetLockTip(true);
    }

    /// <summary>
    /// The index wraps at both ends. With 3 roles, stepping left from 0 goes to 2, and stepping
    /// right from 2 goes to 0. The lock tip is reset without animation, and useEffect is hidden.
    /// </summary>
    void ChangeRoleData(bool isleft)
    {
        if (isleft)
        {
            useRoleIndex--;
            if (useRoleIndex < 0)
            {
                useRoleIndex = AttributeData.GetIns.roleDataList.Count - 1;
            }
        }
        else
        {
            useRoleIndex++;
            if (useRoleIndex > AttributeData.GetIns.roleDataList.Count - 1)
            {
                useRoleIndex = 0;
            }
        }

        roleData = AttributeData.GetIns.roleDataList[useRoleIndex];
        UpdateUI();

        useEffect.SetActive(false);
        SetLockTip(false);
    }

    public void ChangeLeft()
    {
        ChangeRoleData(true);
    }
    public void ChangeRight()
    {
        ChangeRoleData(false);
    }


    void OnBuyRoleSuccess()
    {
        // The unlock sequence is timed, so it runs as a coroutine instead of refreshing
        // immediately.
        StartCoroutine(onBuyRoleSuccessCoroutine());
    }
    /// <summary>
    /// Refreshes the buttons, plays the Use animation if a model is loaded, and restarts the effect
    /// timer so only one hide is pending. It then calls backDeletLayer on the permanent UI.
    /// </summary>
    void OnUseRoleSuccess()
    {
        UpdateUI();
        SetLockTip(false);

        if (hideeffectCoroutine != null)
        {
            StopCoroutine(hideeffectCoroutine);
        }
        if (charAsync.roleAnimator != null)
            charAsync.roleAnimator.PlayModAnimation(UI_Role_ModAnimator.roleAnimatorType.Use);
        hideeffectCoroutine = StartCoroutine(HideUseEffect());

        CPermanentUI.getPerInstance.backDeletLayer();
    }

    IEnumerator HideUseEffect()
    {
        // useEffect is hidden 3 seconds after the last use response, unless another response
        // restarts the timer first.
        yield return new WaitForSeconds(3);
        if (useEffect.activeSelf)
            useEffect.SetActive(false);
    }

    /// <summary>
    /// Plays the lock animation right away. At 1.2 s it closes the panel's "roleMBState" if active
    /// and plays the model's UnLock animation. At 2.2 s it re-renders. At 3.5 s it reopens the
    /// panel through OpenModule.
    /// </summary>
    IEnumerator onBuyRoleSuccessCoroutine()
    {
        SetLockTip(true);
        yield return new WaitForSeconds(1.2f);
        if (UI_Equipment_CharacterPanel.getIns.animator.GetCurrentAnimatorStateInfo(0).IsName("roleMBState"))
        {
            UI_Equipment_CharacterPanel.getIns.animator.SetTrigger("JS_MB_Close");
        }
        if (charAsync.roleAnimator != null)
            charAsync.roleAnimator.PlayModAnimation(UI_Role_ModAnimator.roleAnimatorType.UnLock);

        yield return new WaitForSeconds(1);
        UpdateUI();
        yield return new WaitForSeconds(1.3f);
        OpenModule();
    }

    void OpenModule()
    {
        // The open trigger fires only if the panel animator has reached the closed state set
        // earlier in the sequence.
        if (UI_Equipment_CharacterPanel.getIns.animator.GetCurrentAnimatorStateInfo(0).IsName("juesejiesuo_MB_Close"))
        {
            UI_Equipment_CharacterPanel.getIns.animator.SetTrigger("JS_MB_Open");
        }
    }

    void OnDisable()
    {
        // Restores the in-use role's model, so leaving the panel does not keep a browsed role's
        // preview.
        charAsync.modelName = AttributeData.GetIns.useRoleData.model + "_show";
        charAsync.LoadModelAsync();

        // Removes exactly the handlers added in OnEnable, so repeated enabling does not stack
        // subscriptions.
        CPermanentUI.getPerInstance.onBackMenuEvent -= UI_Equipment_CharacterPanel.getIns.ShowEquipmentMain;
        GameLogic.Delegate.OnRoleBuyResponse -= OnBuyRoleSuccess;
        GameLogic.Delegate.OnRoleUseResponse -= OnUseRoleSuccess;

        useEffect.SetActive(false);
    }

    /// <summary>
    /// Locked roles (state 1) only get the 110150 warning. Otherwise a ShopG dialog shows the first
    /// cost's count and icon, joined with "|", plus the job name. Confirming it calls BuyFirst.
    /// </summary>
    public void BuyRoleModelFirst()
    {
        if (roleData.unlockState == 1)
        {
            CPermanentUI.getPerInstance.newWarningTimeLayer(TextClientInfo.GetIns.GetText("110150"));
        }
        else
        {
            List<ItemClassBase> assets = AttributeData.GetIns.GetItemClassByCostStr(roleData.unlock_cost[0].Cost);
            CPermanentUI.getPerInstance.newWarningLayer(TextClientInfo.GetIns.GetText("110151") + roleData.unlock_cost[0].Cost[0].count.ToString() + "|" + assets[0].Icon + "|" + TextClientInfo.GetIns.GetText("110164") + roleData.sJob + "?",
                WarningLayerID.ShopG,
                BuyFirst,
                null,
                null);
        }
    }
    /// <summary>
    /// Same as BuyRoleModelFirst, but it uses the second unlock cost and confirms through
    /// BuySecond.
    /// </summary>
    public void BuyRoleModelSecond()
    {
        if (roleData.unlockState == 1)
        {
            CPermanentUI.getPerInstance.newWarningTimeLayer(TextClientInfo.GetIns.GetText("110150"));
        }
        else
        {
            List<ItemClassBase> assets = AttributeData.GetIns.GetItemClassByCostStr(roleData.unlock_cost[1].Cost);
            CPermanentUI.getPerInstance.newWarningLayer(TextClientInfo.GetIns.GetText("110151") + roleData.unlock_cost[1].Cost[0].count.ToString() + "|" + assets[0].Icon + "|" + TextClientInfo.GetIns.GetText("110164") + roleData.sJob + "?",
                WarningLayerID.ShopG,
                BuySecond,
                null,
                null);
        }
    }

    /// <summary>
    /// When the cost is not affordable, errormsg names the missing item. The dialog's confirm
    /// action opens that item's Link. Otherwise the buy request sends the job id and the cost's
    /// Type, and the reply arrives through OnBuyRoleSuccess.
    /// </summary>
    void BuyFirst()
    {
        ItemClassBase errormsg = null;
        if (!GameLogic.Client.CheckCostEnough(roleData.unlock_cost[0].Cost, out errormsg))
        {
            CPermanentUI.getPerInstance.newWarningLayer(errormsg.Name + TextClientInfo.GetIns.GetText("110068"),
                WarningLayerID.SpecialAndDetermine,
                () =>
                {
                    CPermanentUI.getPerInstance.upLayerUp(errormsg.Link);
                }, null, null);
            return;
        }
        GameLogic.BuyRoleData(roleData.job_id, roleData.unlock_cost[0].Type);
    }
    /// <summary>
    /// Mirrors BuyFirst for the second unlock cost.
    /// </summary>
    void BuySecond()
    {
        ItemClassBase errormsg = null;
        if (!GameLogic.Client.CheckCostEnough(roleData.unlock_cost[1].Cost, out errormsg))
        {
            CPermanentUI.getPerInstance.newWarningLayer(errormsg.Name + TextClientInfo.GetIns.GetText("110068"),
                WarningLayerID.SpecialAndDetermine,
                () =>
                {
                    CPermanentUI.getPerInstance.upLayerUp(errormsg.Link);
                }, null, null);
            return;
        }
        GameLogic.BuyRoleData(roleData.job_id, roleData.unlock_cost[1].Type);
    }

    /// <summary>
    /// Only owned roles (state 0) can be selected. The result comes back through OnUseRoleSuccess.
    /// </summary>
    public void UseRoleModel()
    {
        if (roleData.unlockState != 0)
        {
            return;
        }
        GameLogic.UseRoleData(roleData.job_id);
    }

}
