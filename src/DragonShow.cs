/*
 * Shows the current dragon's name and description and spawns a display model under spwanPos. Awake
 * fills the labels first, because building the model needs the dragonData they load. Close
 * destroys the model before leaving the layer, and OnDestroy unloads assets that are no longer
 * used.
 */
using UnityEngine;

public class DragonShow : MonoBehaviour {
    [SerializeField]
    private UILabel dragonName;
    [SerializeField]
    private UILabel dragonDiscription;
    [SerializeField]
    private GameObject spwanPos;

    private GameObject dragonShowPanel;
    private DragonDataClass dragonData;

    public void Awake() {
        RefreshAllUI();
        dragonShowPanel = CPermanentUI.getPerInstance.getRes_Obj("BattleMainForUIShow", null);

        DragonCreaterForUI dragonDef = dragonShowPanel.GetComponent<DragonCreaterForUI>();
        // Builds the model from the dragon's id and its current star level.
        dragonDef.UI_CreateDragon_Guns(dragonData.id, dragonData.nowStarLv, -1);

        // The model is reparented and its local transform reset so it sits exactly at the spawn
        // point with no rotation or scaling.
        dragonShowPanel.transform.parent = spwanPos.transform;
        dragonShowPanel.transform.localEulerAngles = Vector3.zero;
        dragonShowPanel.transform.localPosition = Vector3.zero;
        dragonShowPanel.transform.localScale = Vector3.one;
    }

    private void RefreshAllUI()
    {
		dragonData = AttributeData.GetIns.GetCurrentDragon(AttributeData.GetIns.currentDragon);
        dragonName.text = dragonData.name;
        dragonDiscription.text = dragonData.description;
    }
    private void DeleteDelegate()
    {
        if (dragonShowPanel != null)
        {
            Destroy(dragonShowPanel.gameObject);
            dragonShowPanel = null;
        }
    }

    public void Close()
    {
        DeleteDelegate();
        //最后关闭子界面
        //这里清除
        CPermanentUI.getPerInstance.backDeletLayer();
    }
    /// <summary>
    /// 销毁
    /// </summary>
    private void OnDestroy() {
        Resources.UnloadUnusedAssets();
    }
}
