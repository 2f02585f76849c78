/*
 * Drives the panel for a player without a corps, with join, create and find tabs whose toggles
 * show one of three sections. The join list is rebuilt from AttributeData's corps ids on Awake,
 * when the join tab is checked and whenever GameLogic raises Corps_Net_Prepared. The find card is
 * filled when Corps_Find_Prepared fires. The create, find and refresh buttons pass their input to
 * GameLogic, and the chosen icon lives in the static corpsIconId that CorpsIconItem writes.
 */
using UnityEngine;
using System.Collections.Generic;

public class CorpsNoPanel : MonoBehaviour {
    [SerializeField]
    GameObject joinInfo;
    [SerializeField]
    GameObject creatInfo;
    [SerializeField]
    GameObject findInfo;

    [SerializeField]
    UIGrid gridJoinInfo;
    [SerializeField]
    CorpsShowItem itemJoinPrefabs;

    /// <summary>
    /// Rows spawned by the last join refresh, kept so the next refresh can destroy them before
    /// rebuilding.
    /// </summary>
    List<GameObject> joinCorpsList;


    [SerializeField]
    UIInput inputCorpsName;
    [SerializeField]
    UISprite corpsIcon;

    [SerializeField]
    UISprite creatCostIcon;
    [SerializeField]
    UILabel creatCostVal;

    [SerializeField]
    UITable tableIconInfo;
    [SerializeField]
    CorpsIconItem itemIconPrefabs;

    /// <summary>
    /// Static so CorpsIconItem can set it without a panel reference. It starts at 0 and keeps its
    /// value after the panel is destroyed.
    /// </summary>
    public static int corpsIconId;


    [SerializeField]
    CorpsShowItem findCorpsInfo;
    [SerializeField]
    UIInput inputCorpsId;

    void Awake() {
        RegisteDelegate();
        joinCorpsList = new List<GameObject>();
        RefreshJoinUI();
    }



    void RefreshJoinUI() {
        NGUITools.SetActive(joinInfo, true);
        NGUITools.SetActive(creatInfo, false);
        NGUITools.SetActive(findInfo, false);
        for (int i = 0; i < joinCorpsList.Count; i++) {
            Destroy(joinCorpsList[i]);
        }
        joinCorpsList.Clear();


        int count = AttributeData.GetIns.corpsListIdList.Count;  
        for (int i = 0; i < count; i++) {
            GameObject item = NGUITools.AddChild(gridJoinInfo.gameObject, itemJoinPrefabs.gameObject);
        
            CorpsShowItem itc = item.GetComponent<CorpsShowItem>();
            itc.isFindCorps = false;
            itc.id = AttributeData.GetIns.corpsListIdList[i];
            itc.RefreshUI();
            // Names encode the index as i / 1000, so indices 0, 1 and 12 give "0", "0.001" and
            // "0.012".
            item.name = string.Empty + (i / 1000f);
            joinCorpsList.Add(item);
        }
        gridJoinInfo.repositionNow = true;
    }

    void RefreshCreatUI() {
        NGUITools.SetActive(joinInfo, false);
        NGUITools.SetActive(creatInfo, true);
        NGUITools.SetActive(findInfo, false);

        int count = AttributeData.GetIns.corpsIconList.Count;  
        // Only the entries not yet added are made, so reopening the tab adds no second set.
        for (int i = tableIconInfo.transform.childCount; i < count; i++) {
            GameObject item = NGUITools.AddChild(tableIconInfo.gameObject, itemIconPrefabs.gameObject);
            CorpsIconItem itemti = item.GetComponent<CorpsIconItem>();
            // id is the index into corpsIconList, and ButtonCreat later sends it as the icon.
            itemti.id = i;
            item.name = string.Empty + (i / 1000f);
        }
        RefreshIcon();
    }
    public static void RefreshIcon() {
        Debuger.Log("corpsIconId ======  " + corpsIconId);
    }

    void RefreshFindUI() {
        NGUITools.SetActive(joinInfo, false);
        NGUITools.SetActive(creatInfo, false);
        NGUITools.SetActive(findInfo, true);

        // The result card stays hidden until FindCorpsResult has a match.
        NGUITools.SetActive(findCorpsInfo.gameObject, false);
    }


    /// <summary>
    /// Only the first id of findCorpsIdList is shown. An empty list raises a warning dialog and
    /// leaves the card hidden.
    /// </summary>
    void FindCorpsResult() {
        int count = AttributeData.GetIns.findCorpsIdList.Count;
        if (count == 0) {
            CPermanentUI.getPerInstance.newWarningLayer("未搜索到军团", WarningLayerID.Determine, null, null, null);
            return;
        }

        NGUITools.SetActive(findCorpsInfo.gameObject, true);
        findCorpsInfo.isFindCorps = true;
        findCorpsInfo.id = AttributeData.GetIns.findCorpsIdList[0];
        findCorpsInfo.RefreshUI();
    }

    #region Button
    public void ButtonJoinTog() {
        // UIToggle.current is the toggle that fired, and these handlers also run when a toggle is
        // unchecked, so only the newly checked tab rebuilds.
        if (UIToggle.current.value == true) {
            RefreshJoinUI();
        }
    }

    public void ButtonCreatTog() {
        if (UIToggle.current.value == true) {
            RefreshCreatUI();
        }
    }

    public void ButtonFindTog() {
        if (UIToggle.current.value == true) {
            RefreshFindUI();
        }
    }

    public void ButtonRefresh() {
        GameLogic.Corps_Init();
    }

    public void ButtonCreat() {
        string name = inputCorpsName.value;
        Debuger.Log("name:::  " + name + "   corpsIconId:::  " + corpsIconId);
        // The icon id goes out as its decimal text, so 7 becomes "7"; the name is sent exactly as
        // typed.
        GameLogic.Corps_Create(name, string.Empty + corpsIconId);
    }

    public void ButtonFind() {
        string id = inputCorpsId.value;
        Debuger.Log("corpsId:::  " + id);
        GameLogic.Corps_Find(id);
    }
    #endregion

    /// <summary>
    /// DeleteDelegate removes these same handlers when the panel is destroyed.
    /// </summary>
    void RegisteDelegate() {
        GameLogic.Delegate.Corps_Net_Prepared += RefreshJoinUI;
        GameLogic.Delegate.Corps_Find_Prepared += FindCorpsResult;
    }

    /// <summary>
    /// The GameLogic.Delegate events hold this panel's methods, so without unsubscribing they would
    /// still call into a destroyed panel.
    /// </summary>
    void OnDestroy() {
        DeleteDelegate();
    }

    void DeleteDelegate() {
        GameLogic.Delegate.Corps_Net_Prepared -= RefreshJoinUI;
        GameLogic.Delegate.Corps_Find_Prepared -= FindCorpsResult;
    }
}
