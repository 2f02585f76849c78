/*
 * Quality upgrade panel. UpdateUI lays out one cost widget per non-coin entry of QualityCost,
 * shows the coin cost beside the gold icon, and previews the equipment at the next quality against
 * the current one. QualityUp sends the upgrade for one quality step once the costs are checked.
 */
using UnityEngine;
using System.Collections.Generic;

public class UI_Equipment_QualityUp : UI_Equipment_LevelUpBase {

    [SerializeField] private UILabel lvBefore;
    [SerializeField] private UILabel lvAfter;

    protected override void UpdateUI()
    {
        List<ItemClassBase> costList = AttributeData.GetIns.GetItemClassByCostStr(_equip.QualityCost);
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
            costBg.height = baseWidth + ratioWidth * col;
            costBg.gameObject.SetActive(true);
        }
        if (g != null)
        {
            goldIcon.atlas = CPermanentUI.getPerInstance.getAtlas(g.Icon);
            goldIcon.spriteName = g.Icon;
            goldCost.text = g.Count.ToString();
            gold.SetActive(true);
        }
        else
        {
            gold.SetActive(false);
        }
        lvBefore.text = _equip.QualityName;
        EquipmentDataClass next = new EquipmentDataClass(_equip.Id);
        // The preview copies the equipment at its level and star with quality raised by one but
        // held at QualityMax, so at the cap before and after show the same values.
        next.SetEquipValue(_equip.Level, (_equip.Quality + 1) <= _equip.QualityMax ? (_equip.Quality + 1) : _equip.QualityMax, _equip.Star);
        lvAfter.text = next.QualityName;
        forceBefore.text = _equip.Force.ToString();
        forceAfter.text = next.Force.ToString();
        for (int i = 0; i < titAttr.Length; i++)
        {
            if (i < _equip.EquAttribute.Count)
            {
                titAttr[i].alpha = 1;
                titAttr[i].text = _equip.EquAttribute[i].Name;
                attrBefore[i].text = Mathf.CeilToInt(_equip.EquAttribute[i].Value).ToString();
                // Reads next's attribute at the same index, so the preview needs at least as many
                // attributes as the current equipment.
                attrAfter[i].text = Mathf.CeilToInt(next.EquAttribute[i].Value).ToString();
            }
            else
            {
                titAttr[i].alpha = 0;
            }
        }
    }

    public void QualityUp()
    {
        // At QualityMax nothing is sent and no message is shown.
        if (_equip.Quality >= _equip.QualityMax)
        {
            return;
        }
        ItemClassBase errormsg = null;
        if (!GameLogic.Client.CheckCostEnough(_equip.QualityCost, out errormsg))
        {
            // On a shortage, a timed warning shows the missing item's name followed by the text
            // stored under key 100001.
            CPermanentUI.getPerInstance.newWarningTimeLayer(errormsg.Name + TextClientInfo.GetIns.GetText("100001"));
            return;
        }
        GameLogic.EquipQualityUp(_equip.BagId, _equip.Quality + 1);
    }

    protected override void OnOperateResponse()
    {
        base.OnOperateResponse();
    }
}
