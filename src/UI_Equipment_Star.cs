/*
 * Star upgrade panel. UpdateUI builds one cost widget per non-coin StarCost entry and shows the
 * coin cost. It then compares the equipment now with a copy raised by one star, covering star
 * rows, attributes, force, icon and border. StarUp checks StarMax and the costs, then requests
 * exactly one more star.
 */
using UnityEngine;
using System.Collections.Generic;

public class UI_Equipment_Star : UI_Equipment_LevelUpBase {

    [SerializeField] private UILabel labName;
    [SerializeField] private GameObject[] starBefore;
    [SerializeField] private GameObject[] starAfter;
    [SerializeField] private UISprite borderBefore;
    [SerializeField] private UISprite borderAfter;
    [SerializeField] private UISprite iconBefore;
    [SerializeField] private UISprite iconAfter;

    protected override void UpdateUI()
    {
        List<ItemClassBase> costList = AttributeData.GetIns.GetItemClassByCostStr(_equip.StarCost);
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
        // starBefore shows the current count and starAfter shows one more; with Star 2, the first
        // two and the first three objects are shown.
        for (int i = 0; i < starBefore.Length; i++)
        {
            if (i < _equip.Star)
            {
                starBefore[i].SetActive(true);
            }
            else
            {
                starBefore[i].SetActive(false);
            }
        }
        for (int i = 0; i < starAfter.Length; i++)
        {
            if (i < _equip.Star + 1)
            {
                starAfter[i].SetActive(true);
            }
            else
            {
                starAfter[i].SetActive(false);
            }
        }
        if (col == 0)
        {
            costBg.height = 0;
            costBg.gameObject.SetActive(false);
        }
        else
        {
            // Background height grows by ratioWidth per non-coin cost; with none, the background
            // is hidden at height zero.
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
        labName.text = _equip.QualityName;
        EquipmentDataClass next = new EquipmentDataClass(_equip.Id);
        // The preview keeps level and quality and adds one star, held at StarMax, so at the cap
        // before and after match.
        next.SetEquipValue(_equip.Level, _equip.Quality, _equip.Star + 1 <= _equip.StarMax ? _equip.Star + 1 : _equip.StarMax);
        for (int i = 0; i < titAttr.Length; i++)
        {
            if (i < _equip.EquAttribute.Count)
            {
                titAttr[i].alpha = 1;
                titAttr[i].text = _equip.EquAttribute[i].Name;
                attrBefore[i].text = Mathf.CeilToInt(_equip.EquAttribute[i].Value).ToString();
                // next is read at the same index, so it must have at least as many attributes as
                // the current equipment.
                attrAfter[i].text = Mathf.CeilToInt(next.EquAttribute[i].Value).ToString();
            }
            else
            {
                titAttr[i].alpha = 0;
            }
        }
        forceBefore.text = _equip.Force.ToString();
        forceAfter.text = next.Force.ToString();
        iconBefore.spriteName = _equip.Icon;
        borderBefore.spriteName = _equip.Border;
        iconAfter.spriteName = next.Icon;
        borderAfter.spriteName = next.Border;
    }

    public void StarUp()
    {
        // At StarMax nothing is sent and no message is shown.
        if (_equip.Star >= _equip.StarMax)
        {
            return;
        }
        ItemClassBase errormsg = null;
        if (!GameLogic.Client.CheckCostEnough(_equip.StarCost, out errormsg))
        {
            // A timed warning shows the name of the item that is short, followed by the text under
            // key 100001.
            CPermanentUI.getPerInstance.newWarningTimeLayer(errormsg.Name + TextClientInfo.GetIns.GetText("100001"));
            return;
        }
        GameLogic.EquipStarUp(_equip.BagId, _equip.Star + 1);
    }

    protected override void OnOperateResponse()
    {
        base.OnOperateResponse();
    }
}
