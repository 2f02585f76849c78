/*
 * Builds the corps overview panel once, on Awake. The building grid gets five CorpsBuildItem
 * clones and the item grid gets three CorpsLvUpItem clones, and each grid is then flagged to lay
 * out its children. This code never writes to the serialized label and sprite fields.
 */
using UnityEngine;

public class CorpsBasePanel : MonoBehaviour {
    [SerializeField]
    UILabel costName;               //军团名称

    [SerializeField]
    UILabel costLevel;              //军团等级

    [SerializeField]
    UILabel costPeopel;             //军团人数

    [SerializeField]
    UISprite costBuildIcon;         //军团图标

    [SerializeField]
    UILabel costBuildVal;           //军团资金

    [SerializeField]
    UIGrid gridBuildInfo;           //军团建筑列表

    [SerializeField]
    CorpsBuildItem itemBuildPrefabs;


    [SerializeField]
    UIGrid gridItemInfo;           //道具列表

    [SerializeField]
    CorpsLvUpItem itemLvUpPrefabs;


    // Use this for initialization
    void Awake() {
        RefreshAllUI();
    }

    void RefreshAllUI() {
        RefreshBuild();
        RefreshItem();
    }

    void RefreshBuild() {
        int count = 5;   //TestVal
        for (int i = 0; i < count; i++) {
            // NGUITools.AddChild parents the clone under the grid so the grid lays it out. Clones
            // are not tracked, so each further call would add five more.
            GameObject item = NGUITools.AddChild(gridBuildInfo.gameObject, itemBuildPrefabs.gameObject);
        }
        // repositionNow makes the grid arrange its children on its next update rather than at
        // once.
        gridBuildInfo.repositionNow = true;
    }

    void RefreshItem() {
        int count = 3;   //TestVal
        for (int i = 0; i < count; i++) {
            GameObject item = NGUITools.AddChild(gridItemInfo.gameObject, itemLvUpPrefabs.gameObject);
        }
        gridItemInfo.repositionNow = true;
    }
}
