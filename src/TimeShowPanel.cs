/*
 * Awake assigns RefreshAllUI to GameLogic.Delegate.Use_Hp_Prepared, replacing any earlier handler.
 * Show opens HpShowPanel as a dynamic layer, and Close removes the top layer.
 */
using System;
using UnityEngine;


public class TimeShowPanel : MonoBehaviour
{
    [SerializeField]
    private UILabel hp;

    public void Awake()
    {
        RegisteDelegate();
    }

    public void RefreshAllUI()
    {
       
        CPermanentUI.getPerInstance.upMainUIMoney();
           
      
    }
    public void Show()
    {
        CPermanentUI.getPerInstance.newDynamicLayer("HpShowPanel", false, null, null);
    }

    public void Close()
    {
        CPermanentUI.getPerInstance.backDeletLayer();
    }

    /// <summary>
    /// 注册委托
    /// </summary>
    private void RegisteDelegate()
    {
        GameLogic.Delegate.Use_Hp_Prepared = RefreshAllUI;
    }

}
