/*
 * Level-up panel that lets the player pick a target level on a slider and shows the cost of
 * reaching it. UpdateUI builds one cost widget per non-coin cost, computes the reachable cap
 * equMax and sets the slider's step count. OnSliderChange turns the slider value into targetLevel
 * and sums the per-level costs into the gold label and the cost widgets. LevelUp checks the same
 * summed costs and sends the request. steps, targetLevel and equMax are shared between these
 * calls, so UpdateUI must run before the slider or button handlers.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class UI_Equipment_LvUp : UI_Equipment_LevelUpBase {

    [SerializeField] private UILabel lvBefore;
    [SerializeField] private UILabel lvAfter;
    [SerializeField] private UILabel labval;
    [SerializeField] private UILabel labName;
    [SerializeField] private UISlider sliderCost;
    [SerializeField] private UI_NewbieGuide_DoNext donext;

    int steps;
    int targetLevel;
    int equMax;

    void Start()
    {
        if (UI_NewbieGuide_Controller.getins.guideModule == ENewbieModule.Equipment)
        {
            StartCoroutine(CheckValue());
        }
    }

    IEnumerator CheckValue()
    {
        while (true)
        {
            // Polls once per frame. The guide advances once, on the first mouse release seen while
            // the slider is at its end, and the coroutine then stops.
            if (Input.GetMouseButtonUp(0))
            {
                if(sliderCost.value >= 1)
                {
                    donext.DoNext();
                    break;
                }
            }
            yield return null;
        }
    }

    protected override void UpdateUI()
    {
        List<ItemClassBase> costList = AttributeData.GetIns.GetItemClassByCostStr(_equip.LevelCost);
        int col = 0;
        ItemClassBase g = null;
        for (int i = 0; i < costList.Count; i++)
        {
            if (costList[i].Type != BagItemType.Coin)
            {
                GameObject obj = NGUITools.AddChild(grid.gameObject, prefab);
                obj.transform.localScale = Vector3.one * 0.7f;
                UI_Equipment_CostItemScript script = obj.GetComponent<UI_Equipment_CostItemScript>();
                script.UpdateUI(costList[i]);
                costScripts.Add(script);
                col++;
            }
            else
            {
                g = costList[i];
            }
        }
        if (col == 0)
        {
            costBg.height = 0;
            costBg.gameObject.SetActive(false);
        }
        else
        {
            // Example: baseWidth 40, ratioWidth 60 and two non-coin costs give a background height
            // of 160.
            costBg.height = baseWidth + ratioWidth * col;
            costBg.gameObject.SetActive(true);
        }
        if (g != null)
        {
            goldIcon.atlas = CPermanentUI.getPerInstance.getAtlas(g.Icon);
            goldIcon.spriteName = g.Icon;
            gold.SetActive(true);
        }
        else
        {
            gold.SetActive(false);
        }

        lvBefore.text = "Lv " + _equip.Level;
        labName.text = _equip.QualityName;
        for (int i = 0; i < titAttr.Length; i++)
        {
            if (i < _equip.EquAttribute.Count)
            {
                titAttr[i].alpha = 1;
                titAttr[i].text = _equip.EquAttribute[i].Name;
                attrBefore[i].text = Mathf.CeilToInt(_equip.EquAttribute[i].Value).ToString();
            }
            else
            {
                titAttr[i].alpha = 0;
            }
        }
        forceBefore.text = _equip.Force.ToString();

        // The cap is the gear's own maximum held to the role's level, where the role's level counts
        // as at least 10.
        if (_equip.Level < 10)
        {
            equMax = Mathf.Min(_equip.LevelMax, Mathf.Max(10, GameData.me.useRoleData.iLevel));
        }
        else
        {
            equMax = (_equip.LevelMax <= GameData.me.useRoleData.iLevel) ? _equip.LevelMax : GameData.me.useRoleData.iLevel;
            if (equMax < 10)
            {
                equMax = 10;
            }
        }
        // steps is the number of levels still reachable. Example: Level 12, LevelMax 40 and role
        // level 30 give equMax 30 and 18 steps. One step hides the slider; zero or fewer steps
        // disables the button.
        steps = equMax - _equip.Level;
        sliderCost.numberOfSteps = steps;
        if (steps == 1)
        {
            sliderCost.value = 1;
            sliderCost.gameObject.SetActive(false);
            goldCost.gameObject.SetActive(true);
            btnEnable.SetActive(true);
            btnDisable.SetActive(false);
        }
        else if (steps < 1)
        {
            sliderCost.value = 1;
            sliderCost.gameObject.SetActive(false);
            goldCost.gameObject.SetActive(false);
            btnEnable.SetActive(false);
            btnDisable.SetActive(true);
        }
        else
        {
            sliderCost.value = 0;
            sliderCost.gameObject.SetActive(true);
            goldCost.gameObject.SetActive(true);
            btnEnable.SetActive(true);
            btnDisable.SetActive(false);
        }
    }

    public void OnSliderChange()
    {
        // Maps the slider's 0..1 range to Level+1..Level+steps. Example: Level 12, steps 5 and
        // value 0.5 give round(4 × 0.5 + 1) + 12 = 15. A value of 0 gives 13 and a value of 1
        // gives 17.
        int sliderValue = Mathf.RoundToInt((steps - 1) * sliderCost.value + 1) + _equip.Level;
        targetLevel = sliderValue;
        if (targetLevel > _equip.LevelMax)
        {
            targetLevel = _equip.LevelMax;
        }
        lvAfter.text = targetLevel.ToString();
        labval.text = targetLevel + "/" + equMax;
        int totalPrice = 0;
        // 待强化后的信息
        EquipmentDataClass c_equip = new EquipmentDataClass(_equip.Id);
        c_equip.SetEquipValue(targetLevel, _equip.Quality, _equip.Star);
        // 当前强化级别的信息
        EquipmentDataClass c_equate = new EquipmentDataClass(_equip.Id);
        c_equate.SetEquipValue(targetLevel - 1, _equip.Quality, _equip.Star);
        forceAfter.text = c_equip.Force.ToString();
        for (int i = 0; i < attrAfter.Length; i++)
        {
            if (i < c_equip.EquAttribute.Count)
            {
                attrAfter[i].text = Mathf.CeilToInt(c_equip.EquAttribute[i].Value).ToString();
            }
        }
        List<int> needTotals = new List<int>();
        // Adds up the cost of each single level step from Level to targetLevel. c_equate is reused
        // and set to level n - 1, so its LevelCost is the price of reaching n.
        for (int n = _equip.Level + 1; n <= targetLevel; n++)
        {
            c_equate.SetEquipValue(n - 1, _equip.Quality, _equip.Star);

            List<costClass> costList = c_equate.LevelCost.FindAll(c => c.type != ItemType.Coin);

            for (int i = 0; i < c_equate.LevelCost.Count; i++)
            {
                // Only the first coin entry of each level is counted. The label is rewritten after
                // every level, so it ends with the full sum.
                if (c_equate.LevelCost[i].type == ItemType.Coin)
                {
                    totalPrice += c_equate.LevelCost[i].count;
                    goldCost.text = totalPrice.ToString();
                    break;
                }
            }

            for (int i = 0; i < costList.Count; i++)
            {

                // needTotals grows to match the longest non-coin list and sums costs by position.
                // Entry i must therefore name the same item at every level and line up with
                // costScripts[i] from UpdateUI.
                if (needTotals.Count <= i)
                {
                    needTotals.Add(0);
                }
                needTotals[i] += costList[i].count;
                BagItemBase tin = GameData.me.Bag[costList[i].id];
                // A missing or empty bag entry counts as zero owned.
                if (tin != null && tin.Count > 0)
                {
                    if (needTotals[i] > tin.Count)
                    {
                        costScripts[i].UpdateUI(needTotals[i], tin.Count);
                    }
                    else
                    {
                        costScripts[i].UpdateUI(needTotals[i], tin.Count);
                    }
                }
                else
                {
                    costScripts[i].UpdateUI(needTotals[i], 0);
                }

            }
        }

    }

    public void SubSliderValue() //减一级
    {
        steps = sliderCost.numberOfSteps;
        // Moves by one slider step, which is 1 / (steps - 1) of the range; with 5 steps that is
        // 0.25.
        sliderCost.value = sliderCost.value - 1 / (steps * 1.0f - 1.0f);
    }

    public void AddSliderValue()//加一级
    {
        steps = sliderCost.numberOfSteps;
        sliderCost.value = sliderCost.value + 1 / (steps * 1.0f - 1.0f);
    }
    // 点击一个按钮，强化装备等级
    public void LevelUp()
    {

        // Rejects no change, levels above LevelMax, and levels above 10 that exceed the role's
        // level.
        if (targetLevel == _equip.Level || targetLevel > _equip.LevelMax)
        {
            Debuger.Log("已达到最大等级上限");
            return;
        }
        if (targetLevel > 10 && targetLevel > GameData.me.useRoleData.iLevel)
        {
            Debuger.Log("装备等级不能超过角色等级");
            return;
        }
        // Collects every level step's full LevelCost, coin included, so CheckCostEnough sees the
        // total for the whole jump.
        List<costClass> costList = new List<costClass>();
        EquipmentDataClass c_next = new EquipmentDataClass(_equip.Id);// 当前强化级别的信息
        c_next.SetEquipValue(targetLevel - 1, _equip.Quality, _equip.Star);
        for (int n = _equip.Level + 1; n <= targetLevel; n++)
        {
            c_next.SetEquipValue(n - 1, _equip.Quality, _equip.Star);
            costList.AddRange(c_next.LevelCost);
        }

        ItemClassBase errormsg = null;
        if (!GameLogic.Client.CheckCostEnough(costList, out errormsg))
        {
            // The warning names the item that is short; confirming it opens the layer given by
            // that item's Link.
            CPermanentUI.getPerInstance.newWarningLayer(errormsg.Name + "不足", WarningLayerID.Determine, () =>
            {
                CPermanentUI.getPerInstance.upLayerUp(errormsg.Link);
            });
            return;
        }
        GameLogic.EquipLevelUp(_equip.BagId, targetLevel);
    }

    protected override void OnOperateResponse()
    {
        base.OnOperateResponse();
    }

}
