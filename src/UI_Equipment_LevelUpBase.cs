/*
 * Shared base for the equipment upgrade panels. Callers pass the equipment to the public UpdateUI,
 * which stores it in _equip before running the subclass's own UpdateUI, so subclasses can rely on
 * _equip being set. The panel listens to Equip_Operate_Response from Awake until OnDestroy, and on
 * each response it calls CPermanentUI's backDeletLayer.
 */
using UnityEngine;
using System.Collections.Generic;

public abstract class UI_Equipment_LevelUpBase : MonoBehaviour {

    [SerializeField] protected int baseWidth;
    [SerializeField] protected int ratioWidth;
    [SerializeField] protected UIGrid grid;
    [SerializeField] protected UILabel forceBefore;
    [SerializeField] protected UILabel forceAfter;
    [SerializeField] protected UILabel goldCost;
    [SerializeField] protected UILabel[] titAttr;
    [SerializeField] protected UILabel[] attrBefore;
    [SerializeField] protected UILabel[] attrAfter;
    [SerializeField] protected GameObject prefab;
    [SerializeField] protected GameObject gold;
    [SerializeField] protected GameObject btnEnable;
    [SerializeField] protected GameObject btnDisable;
    [SerializeField] protected UISprite costBg;
    [SerializeField] protected UISprite goldIcon;

    protected EquipmentDataClass _equip;
    protected int _iCost;
    protected abstract void UpdateUI();

    /// <summary>
    /// Cost item widgets in the order the subclass created them. Subclasses index this list in step
    /// with their non-coin cost entries.
    /// </summary>
    protected List<UI_Equipment_CostItemScript> costScripts = new List<UI_Equipment_CostItemScript>();

    protected void Awake()
    {
        GameLogic.Delegate.Equip_Operate_Response += OnOperateResponse;

    }

    public void UpdateUI(EquipmentDataClass equip)
    {
        _equip = equip;
        UpdateUI();
    }

    protected void OnDestroy()
    {
        GameLogic.Delegate.Equip_Operate_Response -= OnOperateResponse;
    }

    protected virtual void OnOperateResponse()
    {
        CPermanentUI.getPerInstance.backDeletLayer();
    }

}
