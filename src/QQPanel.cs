/*
 * Shows two member pages, qq and super, each with reward grids for new and renewing members, plus
 * one confirm button whose meaning is held in openType. Awake builds all four grids once. It picks
 * the super page if qq_vip already equals QQ_Super_Insider_Received, and subscribes RefreshAllUI
 * to QQ_Net_Prepared; OnDestroy removes that subscription. RefreshAllUI hides every page and
 * label, then shows the active page and, in the non-isShowIos layout, the button label and
 * openType that match qq_vip. ButtonSure passes openType to the SDK, and PayCallBack turns the
 * returned code into a recharge call, a warning or a forced logout.
 */
using UnityEngine;
using System.Collections.Generic;

public class QQPanel : MonoBehaviour
{

    [SerializeField] GameObject qqMemberPanel;
    [SerializeField] UISprite qqOpenBtnLable;
    [SerializeField] UISprite qqKeepBtnLable;
    [SerializeField] UIGrid qqNewGrid;
    [SerializeField] UIGrid qqKeepGrid;
    [SerializeField] UILabel qqContent;
    [SerializeField] GameObject qqAndroid;
    [SerializeField] GameObject qqShowPos;
    [SerializeField] GameObject superMemberPanel;
    [SerializeField] UISprite superOpenBtnLable;
    [SerializeField] UISprite superKeepBtnLable;
    [SerializeField] UIGrid superNewGrid;
    [SerializeField] UIGrid superKeepGrid;
    [SerializeField] UILabel superContent;
    [SerializeField] GameObject superAndroid;
    [SerializeField] GameObject superShowPos;

    [SerializeField] GameObject mainAndroid;
    [SerializeField] GameObject mainShowPos;
    [SerializeField] GameObject btnAndroid;

    [SerializeField] PrizeItem itemPrize;

    private List<GameObject> qqNewList;
    private List<GameObject> qqKeepList;
    private List<GameObject> superNewList;
    private List<GameObject> superKeepList;

    /// <summary>
    /// Code sent with the open request. It stays empty until RefreshAllUI matches a qq_vip state,
    /// and a refresh that matches no case leaves the previous value in place.
    /// </summary>
    private string openType = string.Empty;
    /// <summary>
    /// When true, RefreshAllUI hides the android objects, moves the show positions to y = 120 and
    /// picks no button label. When false, the positions sit at the origin and a label is chosen
    /// from qq_vip.
    /// </summary>
    private bool isShowIos;
    /// <summary>
    /// Selects which page RefreshAllUI shows; ButtonArrow flips it.
    /// </summary>
    private bool isShowSuperPage = false;

    void Awake()
    {
        qqNewList = new List<GameObject>();
        qqKeepList = new List<GameObject>();
        superNewList = new List<GameObject>();
        superKeepList = new List<GameObject>();

        RegisteDelegate();
        if (AttributeData.GetIns.qq_vip == (int)QQVip.QQ_Super_Insider_Received)
        {
            isShowSuperPage = true;
        }
        CreateQQUI();
        CreateSuperUI();
        RefreshAllUI();
    }

    void RefreshAllUI()
    {
        // Everything is hidden first so that only the page and label picked below end up visible,
        // whatever the previous refresh left on.
        NGUITools.SetActive(qqMemberPanel, false);
        NGUITools.SetActive(superMemberPanel, false);
        NGUITools.SetActive(qqOpenBtnLable.gameObject, false);
        NGUITools.SetActive(qqKeepBtnLable.gameObject, false);
        NGUITools.SetActive(superOpenBtnLable.gameObject, false);
        NGUITools.SetActive(superKeepBtnLable.gameObject, false);
        if (isShowIos)
        {
            NGUITools.SetActive(mainAndroid, false);
            NGUITools.SetActive(btnAndroid, false);
            mainShowPos.transform.localPosition = new Vector3(0,120,0);
        }
        else
        {
            NGUITools.SetActive(mainAndroid, true);
            NGUITools.SetActive(btnAndroid, true);
            mainShowPos.transform.localPosition = new Vector3(0, 0, 0);
        }
        int m_qqVipState = AttributeData.GetIns.qq_vip;
        if (isShowSuperPage)
        {
            NGUITools.SetActive(superMemberPanel, true);
            if (isShowIos)
            {
                NGUITools.SetActive(superAndroid, false);
                superShowPos.transform.localPosition = new Vector3(0, 120, 0);
            }
            else
            {
                NGUITools.SetActive(superAndroid, true);
                superShowPos.transform.localPosition = new Vector3(0, 0, 0);
                // Only these three super states show a label and set openType; any other qq_vip
                // value leaves both super labels hidden and openType unchanged.
                switch (m_qqVipState)
                {
                    case (int)QQVip.QQ_Super_Receive:
                        NGUITools.SetActive(superOpenBtnLable.gameObject, true);
                        openType = "3";
                        break;
                    case (int)QQVip.QQ_Super_Not_Received:
                        NGUITools.SetActive(superOpenBtnLable.gameObject, true);
                        openType = "5";
                        break;
                    case (int)QQVip.QQ_Super_Insider_Received:
                        NGUITools.SetActive(superKeepBtnLable.gameObject, true);
                        openType = "4";
                        break;
                }
            }
        }
        else
        {
            NGUITools.SetActive(qqMemberPanel, true);
            if (isShowIos)
            {
                NGUITools.SetActive(qqAndroid, false);
                qqShowPos.transform.localPosition = new Vector3(0, 120, 0);
            }
            else
            {
                NGUITools.SetActive(qqAndroid, true);
                qqShowPos.transform.localPosition = new Vector3(0, 0, 0);

                // Example: qq_vip equal to QQ_Not_Received shows the keep label and sets openType
                // to "2", and QQ_Super_Insider_Received does the same on this page.
                switch ((QQVip)m_qqVipState)
                {
                    case QQVip.QQ_Receive:
                        NGUITools.SetActive(qqOpenBtnLable.gameObject, true);
                        openType = "1";
                        break;
                    case QQVip.QQ_Not_Received:
                        NGUITools.SetActive(qqKeepBtnLable.gameObject, true);
                        openType = "2";
                        break;
                    case QQVip.QQ_Super_Insider_Received:
                        NGUITools.SetActive(qqKeepBtnLable.gameObject, true);
                        openType = "2";
                        break;
                }
            }
        }
    }

    public void ButtonArrow()
    {
        // Flips between pages; the grids built in Awake are not rebuilt, so only visibility and
        // openType change.
        isShowSuperPage = !isShowSuperPage;
        RefreshAllUI();
    }

    public void ButtonSure()
    {
        // openType is whatever the last RefreshAllUI chose, so the request matches the page and
        // state currently shown.
        SDKInstance.Instance.CallFunction_OpenQQMember(openType, PayCallBack);
    }

    public void PayCallBack(string result)
    {
        // Result "0" calls QQ_Recharge, "1" shows a warning, "2" shows a warning whose confirm
        // logs out of both game and SDK; any other code does nothing.
        if (result == "0")
        {
            GameLogic.QQ_Recharge();
        }
        else if (result == "1")
        {
            CPermanentUI.getPerInstance.newWarningLayer(TextClientInfo.GetIns.GetText("100002"), WarningLayerID.Determine, null, null, null);
        }
        else if (result == "2")
        {
            CPermanentUI.getPerInstance.newWarningLayer(TextClientInfo.GetIns.GetText("100052"), WarningLayerID.Determine, delegate
            {
                GameLogic.GameLogoutAndSDKLogout();
            }, null, null);
        }

    }

    void CreateQQUI()
    {
        List<costClass> qqNew = costClass.GetList(BaseConfig.GetIns.qq_insider_chest);
        List<costClass> qqKeep = costClass.GetList(BaseConfig.GetIns.qq_insider_open_chest);
        CreateList(qqNewList, qqNew, qqNewGrid);
        CreateList(qqKeepList, qqKeep, qqKeepGrid);
        qqContent.text = TextClientInfo.GetIns.GetText("500152");

        float x, y;
        x = qqContent.gameObject.GetComponent<UILabel>().localSize.x;
        y = qqContent.gameObject.GetComponent<UILabel>().localSize.y;
        qqContent.gameObject.GetComponent<BoxCollider>().size = new Vector3(x, y, 0);
        // The collider takes the label's size, centred at x 210 and half the height downward; a
        // label 100 high gives a center of (210, -50, 0).
        qqContent.gameObject.GetComponent<BoxCollider>().center = new Vector3(210,-y/2,0);
    }

    void CreateSuperUI()
    {
        List<costClass> superNew = costClass.GetList(BaseConfig.GetIns.qq_super_insider_chest);
        List<costClass> superKeep = costClass.GetList(BaseConfig.GetIns.qq_super_insider_open_chest);
        CreateList(superNewList, superNew, superNewGrid);
        CreateList(superKeepList, superKeep, superKeepGrid);
        superContent.text = TextClientInfo.GetIns.GetText("500153");
        float x, y;
        x = superContent.gameObject.GetComponent<UILabel>().localSize.x;
        y = superContent.gameObject.GetComponent<UILabel>().localSize.y;
        superContent.gameObject.GetComponent<BoxCollider>().size = new Vector3(x, y, 0);
        superContent.gameObject.GetComponent<BoxCollider>().center = new Vector3(210, -y / 2, 0);

    }

    /// <summary>
    /// Destroys the objects already in list, then adds one PrizeItem per cost entry, named by
    /// index, and asks the grid to reposition. The caller's list is reused and holds the new rows
    /// afterward.
    /// </summary>
    void CreateList(List<GameObject> list,List<costClass> costList,UIGrid grid)
    {
        for (int i = 0; i < list.Count; i++)
        {
            Destroy(list[i]);
        }
        list.Clear();
        for (int i = 0; i < costList.Count; i++)
        {
            GameObject prize = NGUITools.AddChild(grid.gameObject, itemPrize.gameObject);
            PrizeItem itemTemp = prize.GetComponent<PrizeItem>();
            itemTemp.prizeType = costList[i].type;
            itemTemp.prizeId = costList[i].id;
            itemTemp.prizeCount = costList[i].count;
            itemTemp.RefreshUI();
            prize.name = string.Empty + i;
            list.Add(prize);
        }
        grid.repositionNow = true;
    }

    public void Close()
    {
        CPermanentUI.getPerInstance.backDeletLayer();
    }

    #region Delegate
    private void RegisteDelegate()
    {
        // Lets a network update re-run RefreshAllUI while the panel exists; OnDestroy removes the
        // handler so the event no longer reaches a destroyed panel.
        GameLogic.Delegate.QQ_Net_Prepared += RefreshAllUI;
    }

    private void DeleteDelegate()
    {
        GameLogic.Delegate.QQ_Net_Prepared -= RefreshAllUI;
    }

    void OnDestroy()
    {
        DeleteDelegate();
    }

    #endregion
}
