/*
 * Shows one equipment slot in the detail panel. UpdateUI(equip) stores the slot index taken from
 * equip.Part, and the private UpdateUI reloads that slot from useRoleData.equipList. It then shows
 * either the unlocked view (level, force, up to two attributes, the level or quality button and
 * the star button) or the locked view with the first unlock task still open. LevelUp, StarUp and
 * DoEquipTask act on _equip and task as the last refresh left them. Start subscribes to
 * equipment-operation and task-award events so the view refreshes itself, and OnDestroy removes
 * those subscriptions.
 */
using UnityEngine;


public class UI_Equipment_Detail : MonoBehaviour
{
    [SerializeField]
    private UILabel name;

    [SerializeField]
    private UILabel level;

    [SerializeField]
    private UILabel force;

    [SerializeField]
    private UILabel attrTitle;

    [SerializeField]
    private UILabel attrValue;

    [SerializeField]
    private UILabel attrTitle2;

    [SerializeField]
    private UILabel attrValue2;

    [SerializeField]
    private UILabel labBtnLv;

    [SerializeField]
    private UILabel labBtnStar;

    [SerializeField]
    private UILabel labBtnTask;

    [SerializeField]
    private UILabel labTaskTitle;

    [SerializeField]
    private UILabel labTaskInfo;

    [SerializeField]
    private UILabel labTaskCost;

    [SerializeField]
    private UILabel labSchidule;

    [SerializeField]
    private GameObject[] star;

    [SerializeField]
    private UIButton btnStar;

    [SerializeField]
    private UIButton btnQuality;

    [SerializeField]
    private UIButton btnTask;

    [SerializeField]
    private GameObject equAttr;

    [SerializeField]
    private GameObject equTask;

    [SerializeField]
    private GameObject costObj;
    /// <summary>
    /// The equipment last shown. Each refresh replaces it with the list entry, so the object passed
    /// to UpdateUI(equip) is used only for its Part.
    /// </summary>
    private EquipmentDataClass _equip;
    /// <summary>
    /// Slot index into equipList. It starts at 0, so an Equip_Operate_Response that arrives before
    /// UpdateUI(equip) shows slot 0.
    /// </summary>
    private int _bid;

    [SerializeField]
    private Color colorAble;

    [SerializeField]
    private Color colorAbleShadow;

    [SerializeField]
    private Color colorDisable;

    [SerializeField]
    private Color colorDisableShadow;

    [SerializeField]
    private UISprite sprCostIcon;
    /// <summary>
    /// The task the locked view's button acts on. Set by the private UpdateUI; null until a locked
    /// equipment has been shown.
    /// </summary>
    private TaskMainDataClass task;

    public void DoEquipTask()
    {
        if (this.task.BeDone)
        {
            if (this.task.BeTaken)
            {
                GameLogic.EquipUnLock(this._equip.BagId);
            }
            else
            {
                ItemClassBase errormsg = null;
                // The cost check reports a missing item through errormsg. The warning names that
                // item, and confirming it jumps to the item's Link.
                if (GameLogic.Client.CheckCostEnough(this.task.taskCost, out errormsg))
                {
                    GameLogic.Task_GetAward(this.task.Id);
                }
                else
                {
                    CPermanentUI.getPerInstance.newWarningLayer(errormsg.Name + TextClientInfo.GetIns.GetText("100001"), WarningLayerID.Determine, delegate {
                        CPermanentUI.getPerInstance.upLayerUp(errormsg.Link);
                    }, null, null);
                }
            }
        }
        else
        {
            // Link "0" has no action; UpdateUI disables the button in this same case.
            if (this.task.Link == "0")
            {
                return;
            }
            // Link "-1" pays the task cost directly and claims the award, the same path as a
            // finished task that hasn't been taken.
            if (this.task.Link == "-1")
            {
                ItemClassBase errormsg = null;
                if (GameLogic.Client.CheckCostEnough(this.task.taskCost, out errormsg))
                {
                    GameLogic.Task_GetAward(this.task.Id);
                }
                else
                {
                    CPermanentUI.getPerInstance.newWarningLayer(errormsg.Name + TextClientInfo.GetIns.GetText("100001"), WarningLayerID.Determine, delegate {
                        CPermanentUI.getPerInstance.upLayerUp(errormsg.Link);
                    }, null, null);
                }
            }
            else
            {
                // Any other link is passed to upLayerUp so another layer opens for the task.
                CPermanentUI.getPerInstance.upLayerUp(this.task.Link);
            }
        }
    }

    private void OnDestroy()
    {
        // Removing a handler that was never added is a no-op in C#, so this runs safely even if
        // Start never ran.
        GameLogic.Delegate.Equip_Operate_Response -= new GameLogic.GameLogicDelegateNoPam(this.UpdateUI);
        GameLogic.Delegate.Task_GetAward_Prepared -= new GameLogic.GameLogicDelegateByPar(this.UpdateUI);
    }

    public void LevelUp()
    {
        if (this._equip != null)
        {
            // Same check as the level button's label in UpdateUI: at the level cap, that one
            // button opens the quality panel instead of the level-up panel.
            if (this._equip.Level >= this._equip.LevelMax)
            {
                GameObject obj2 = CPermanentUI.getPerInstance.newDynamicLayer("UI_Equipment_QualityUp", false, null, null);
                obj2.GetComponent<UI_Equipment_QualityUp>().UpdateUI(this._equip);
            }
            else
            {
                GameObject obj3 = CPermanentUI.getPerInstance.newDynamicLayer("UI_Equipment_LevelUp", false, null, null);
                obj3.GetComponent<UI_Equipment_LvUp>().UpdateUI(this._equip);
            }
        }
    }

    public void StarUp()
    {
        if (this._equip != null)
        {
            GameObject obj2 = CPermanentUI.getPerInstance.newDynamicLayer("UI_Equipment_StarUp", false, null, null);
            obj2.GetComponent<UI_Equipment_Star>().UpdateUI(this._equip);
        }
    }

    private void Start()
    {
        // Subscribed in Start, so events raised before the object's first active frame do not
        // refresh it.
        GameLogic.Delegate.Equip_Operate_Response += new GameLogic.GameLogicDelegateNoPam(this.UpdateUI);
        GameLogic.Delegate.Task_GetAward_Prepared += new GameLogic.GameLogicDelegateByPar(this.UpdateUI);
    }

    public void UpdateUI(EquipmentDataClass equip)
    {
        // A null equipment clears the name, level and first attribute and drops _equip, so LevelUp
        // and StarUp then do nothing. Stars, force, the second attribute and the other buttons
        // keep their previous state.
        if (equip != null)
        {
            this._equip = equip;
            this._bid = (int) equip.Part;
            this.UpdateUI();
        }
        else
        {
            this.name.text = string.Empty;
            this.level.text = string.Empty;
            this.attrTitle.text = string.Empty;
            this.attrValue.text = string.Empty;
            this._equip = null;
            // With no equipment the level button label goes back to its level-up text.
            this.labBtnLv.text = TextClientInfo.GetIns.GetText("110127");
        }
    }

    private void UpdateUI()
    {
        this._equip = AttributeData.GetIns.useRoleData.equipList[this._bid];
        this.name.text = this._equip.QualityName;
        // The first Star objects are shown: Star 2 with five objects shows indexes 0 and 1 and
        // hides 2 to 4.
        for (int i = 0; i < this.star.Length; i++)
        {
            if (i < this._equip.Star)
            {
                this.star[i].SetActive(true);
            }
            else
            {
                this.star[i].SetActive(false);
            }
        }
        if (this._equip.Unlock)
        {
            this.equTask.SetActive(false);
            this.equAttr.SetActive(true);
            this.level.text = "[97f209]" + this._equip.Level.ToString() + "[-]/" + this._equip.LevelMax.ToString();
            this.force.text = this._equip.Force.ToString();
            // The unlocked view needs at least one entry in EquAttribute.
            this.attrTitle.text = this._equip.EquAttribute[0].Name;
            this.attrValue.text = Mathf.RoundToInt(this._equip.EquAttribute[0].Value).ToString();
            if (this._equip.EquAttribute.Count > 1)
            {
                // The second attribute is hidden through alpha only, so its labels keep their old
                // text.
                this.attrValue2.alpha = 1f;
                this.attrTitle2.alpha = 1f;
                this.attrTitle2.text = this._equip.EquAttribute[1].Name;
                this.attrValue2.text = Mathf.RoundToInt(this._equip.EquAttribute[1].Value).ToString();
            }
            else
            {
                this.attrTitle2.alpha = 0f;
                this.attrValue2.alpha = 0f;
            }
            // The level button has three states: below the level cap it levels up; at the cap with
            // quality left it raises quality; with both at max it is disabled.
            if (this._equip.Level >= this._equip.LevelMax)
            {
                if (this._equip.Quality >= this._equip.QualityMax)
                {
                    this.btnQuality.GetComponent<Collider>().enabled = false;
                    this.btnQuality.state = UIButtonColor.State.Disabled;
                    this.labBtnLv.color = this.colorDisable;
                    this.labBtnLv.effectColor = this.colorDisableShadow;
                    this.labBtnLv.text = TextClientInfo.GetIns.GetText("110168");
                }
                else
                {
                    this.btnQuality.GetComponent<Collider>().enabled = true;
                    this.btnQuality.state = UIButtonColor.State.Normal;
                    this.labBtnLv.color = this.colorAble;
                    this.labBtnLv.effectColor = this.colorAbleShadow;
                    this.labBtnLv.text = TextClientInfo.GetIns.GetText("110126");
                }
            }
            else
            {
                this.btnQuality.GetComponent<Collider>().enabled = true;
                this.btnQuality.state = UIButtonColor.State.Normal;
                this.labBtnLv.color = this.colorAble;
                this.labBtnLv.effectColor = this.colorAbleShadow;
                this.labBtnLv.text = TextClientInfo.GetIns.GetText("110127");
            }
            // The star button is disabled once Star reaches StarMax.
            if (this._equip.Star >= this._equip.StarMax)
            {
                this.btnStar.GetComponent<Collider>().enabled = false;
                this.btnStar.state = UIButtonColor.State.Disabled;
                this.labBtnStar.color = this.colorDisable;
                this.labBtnStar.effectColor = this.colorDisableShadow;
                this.labBtnStar.text = TextClientInfo.GetIns.GetText("110128");
            }
            else
            {
                this.btnStar.GetComponent<Collider>().enabled = true;
                this.btnStar.state = UIButtonColor.State.Normal;
                this.labBtnStar.color = this.colorAble;
                this.labBtnStar.effectColor = this.colorAbleShadow;
                this.labBtnStar.text = TextClientInfo.GetIns.GetText("110129");
            }
        }
        else
        {
            ItemClassBase base3;
            this.equTask.SetActive(true);
            this.equAttr.SetActive(false);
            int index = -1;
            // TaskList is scanned in order, and the first task found in taskEquipUnlockDic that is
            // not both done and taken is picked. Ids missing from the dictionary are skipped.
            for (int i = 0; i < this._equip.TaskList.Count; i++)
            {
                if (AttributeData.GetIns.taskEquipUnlockDic.ContainsKey(this._equip.TaskList[i]))
                {
                    // task is assigned for every id found, so after a loop with no match it holds
                    // the last finished task, which is replaced below.
                    this.task = AttributeData.GetIns.taskEquipUnlockDic[this._equip.TaskList[i]];
                    if (!this.task.BeDone || !this.task.BeTaken)
                    {
                        index = i;
                        break;
                    }
                }
            }
            if (index > -1)
            {
                this.labTaskTitle.text = this.task.Name;
                // A finished task always enables the button. Link "-1" also shows the cost of the
                // first entry parsed from taskCost; the progress line is hidden.
                if (this.task.BeDone)
                {
                    this.btnTask.GetComponent<Collider>().enabled = true;
                    this.btnTask.state = UIButtonColor.State.Normal;
                    this.labBtnTask.color = this.colorAble;
                    this.labBtnTask.effectColor = this.colorAbleShadow;
                    if (this.task.Link == "-1")
                    {
                        this.labBtnTask.text = TextClientInfo.GetIns.GetText("300035");
                        base3 = AttributeData.GetIns.GetItemClassByCostStr(this.task.taskCost)[0];
                        this.labTaskCost.text = base3.Count.ToString();
                        this.sprCostIcon.atlas = CPermanentUI.getPerInstance.getAtlas(base3.Icon);
                        this.sprCostIcon.spriteName = base3.Icon;
                        this.costObj.SetActive(true);
                    }
                    else
                    {
                        this.labBtnTask.text = TextClientInfo.GetIns.GetText("110130");
                        this.costObj.SetActive(false);
                    }
                    this.labSchidule.alpha = 0f;
                }
                else
                {
                    // An unfinished task is handled by its Link: "0" disables the button, "-1"
                    // shows the cost to pay, and anything else offers a jump. The progress line
                    // then shows Schedule/Target.
                    if (this.task.Link == "0")
                    {
                        this.btnTask.GetComponent<Collider>().enabled = false;
                        this.btnTask.state = UIButtonColor.State.Disabled;
                        this.labBtnTask.color = this.colorDisable;
                        this.labBtnTask.effectColor = this.colorDisableShadow;
                        this.labBtnTask.text = TextClientInfo.GetIns.GetText("110131");
                        this.costObj.SetActive(false);
                    }
                    else if (this.task.Link == "-1")
                    {
                        this.btnTask.GetComponent<Collider>().enabled = true;
                        this.btnTask.state = UIButtonColor.State.Normal;
                        this.labBtnTask.color = this.colorAble;
                        this.labBtnTask.effectColor = this.colorAbleShadow;
                        this.labBtnTask.text = TextClientInfo.GetIns.GetText("300035");
                        base3 = AttributeData.GetIns.GetItemClassByCostStr(this.task.taskCost)[0];
                        this.labTaskCost.text = base3.Count.ToString();
                        this.sprCostIcon.atlas = CPermanentUI.getPerInstance.getAtlas(base3.Icon);
                        this.sprCostIcon.spriteName = base3.Icon;
                        this.costObj.SetActive(true);
                    }
                    else
                    {
                        this.btnTask.GetComponent<Collider>().enabled = true;
                        this.btnTask.state = UIButtonColor.State.Normal;
                        this.labBtnTask.color = this.colorAble;
                        this.labBtnTask.effectColor = this.colorAbleShadow;
                        this.labBtnTask.text = TextClientInfo.GetIns.GetText("110132");
                        this.costObj.SetActive(false);
                    }
                    this.labSchidule.alpha = 1f;
                    this.labSchidule.text = TextClientInfo.GetIns.GetText("110133") + this.task.Schedule + "/" + this.task.Target;
                }
            }
            else
            {
                this.task = new TaskMainDataClass(this._equip.TaskList[this._equip.TaskList.Count - 1].ToString());
                this.task.BeDone = true;
                this.task.BeTaken = true;
                this.labTaskTitle.text = this.task.Name + TextClientInfo.GetIns.GetText("110169");
                this.btnTask.GetComponent<Collider>().enabled = true;
                this.btnTask.state = UIButtonColor.State.Normal;
                this.labBtnTask.color = this.colorAble;
                this.labBtnTask.effectColor = this.colorAbleShadow;
                this.labBtnTask.text = TextClientInfo.GetIns.GetText("110134");
                this.labSchidule.alpha = 0f;
                this.costObj.SetActive(false);
            }
            this.labTaskInfo.text = this.task.Info;
        }
    }

    private void UpdateUI(UIEventArgs args, GameObject obj)
    {
        // The event's "id" is a task id. The view refreshes only when that id is in the current
        // equipment's TaskList, so awards for other tasks are ignored.
        int num = (int) args.Arg["id"];
        if (this._equip != null && this._equip.TaskList.Contains(num))
        {
            this.UpdateUI();
        }
    }
}
