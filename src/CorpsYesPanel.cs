/*
 * Panel for a player already in a corps. Awake fills the header from the corpsMyNetInfo entry
 * under corpsMyId. Checking the member toggle shows the member section and rebuilds one
 * CorpsMemberInfo row per entry of corpsPeopleInfo, destroying the previous rows first. The log
 * toggle only swaps which section is visible.
 */
using UnityEngine;
using System.Collections.Generic;

public class CorpsYesPanel : MonoBehaviour {
    [SerializeField]
    GameObject memberInfo;
    [SerializeField]
    GameObject logInfo;

    [SerializeField]
    UIGrid gridMember;
    [SerializeField]
    CorpsMemberInfo itemPrefabs;

    [SerializeField]
    UISprite corpsIcon;//军团图标
    [SerializeField]
    UILabel corpsName;//军团名字
    [SerializeField]
    UILabel corpsId;//军团 id
    [SerializeField]
    UILabel corpsCount;//军团人数（当前/的最大)
    [SerializeField]
    UILabel corpsLv;//军团等级
    [SerializeField]
    UILabel corpsExplain;//军团简介

    /// <summary>
    /// Rows from the last rebuild, kept so CleanList can destroy them.
    /// </summary>
    List<GameObject> memberList;

    CorpsMyNetInfo data;

    // Use this for initialization
    void Awake() {
        memberList = new List<GameObject>();
        RefreshAllUI();
    }





    void RefreshAllUI() {
        data = AttributeData.GetIns.corpsMyNetInfo[AttributeData.GetIns.corpsMyId];
        corpsIcon.spriteName = data.corps_icon;
        corpsName.text = data.corps_name;
        corpsId.text = data.corps_id;
        // Current count comes first, so 12 of 30 reads "12/30".
        corpsCount.text = data.now_people + "/" + data.max_people;
        corpsLv.text = data.corps_level.ToString();
        corpsExplain.text = data.caption;
    }

    void CleanList() {
        for (int i = 0; i < memberList.Count; i++) {
            Destroy(memberList[i]);
        }
        memberList.Clear();
    }

    void CreateItem() {
        CleanList();
        // The values are copied into a list so they can be read by index. Row order follows the
        // collection's own enumeration order.
        List<CorpsPeopleData> people = new List<CorpsPeopleData>(AttributeData.GetIns.corpsPeopleInfo.Values);
        int count = people.Count;
        for (int i = 0; i < count; i++) {
            GameObject item = NGUITools.AddChild(gridMember.gameObject, itemPrefabs.gameObject);

            CorpsMemberInfo itc = item.GetComponent<CorpsMemberInfo>();
            itc.data = people[i];
            itc.RefreshUI();
            // Rows are named by their index: "0", "1", … "10".
            item.name = string.Empty + i;
            memberList.Add(item);
        }
        gridMember.repositionNow = true;
    }

    #region Button
    public void ButtonMember() {
        // Only the toggle being checked acts, so the list is rebuilt each time the member tab is
        // opened.
        if (UIToggle.current.value == true) {
            NGUITools.SetActive(memberInfo, true);
            NGUITools.SetActive(logInfo, false);
            CreateItem();
        }
    }


    public void ButtonLogInfo() {
        if (UIToggle.current.value == true) {
            NGUITools.SetActive(memberInfo, false);
            NGUITools.SetActive(logInfo, true);
        }
    }
    #endregion
}
