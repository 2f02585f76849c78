/*
 * A corps card used both in the join list and as the find result. Callers set isFindCorps and id
 * first. RefreshUI then loads a CorpsListNetInfo from AttributeData, either the find result or the
 * entry for id, and copies its fields into the labels.
 */
using UnityEngine;

public class CorpsShowItem : MonoBehaviour {
    [SerializeField]
    UISprite corpsIcon;
    [SerializeField]
    UILabel corpsName;
    [SerializeField]
    UILabel corpsId;
    [SerializeField]
    UILabel people;
    [SerializeField]
    UILabel needLevel;
    [SerializeField]
    UILabel explain;
    [SerializeField]
    UISprite applyBtnTrue;
    [SerializeField]
    UISprite applyBtnFalse;

    [HideInInspector]
    public bool isFindCorps;

    [HideInInspector]
    public string id;

    CorpsListNetInfo corpsDate;

    public void RefreshUI() {
        if (isFindCorps == true) {
            corpsDate = AttributeData.GetIns.GetFindCorps();
        }
        else {
            corpsDate = AttributeData.GetIns.GetCorpsInfo(id);
        }

        corpsIcon.spriteName = corpsDate.corps_icon;
        corpsName.text = corpsDate.corps_name;
        corpsId.text = corpsDate.corps_id;
        // Max comes first, so max 30 and now 12 show "(30/12)".
        people.text = "(" + corpsDate.max_people + "/" + corpsDate.now_people + ")";
        needLevel.text = corpsDate.limit_level.ToString();
        explain.text = corpsDate.caption;

        // Exactly one of the two apply sprites is visible, chosen by is_apply.
        if (corpsDate.is_apply == true) {
            NGUITools.SetActive(applyBtnTrue.gameObject, true);
            NGUITools.SetActive(applyBtnFalse.gameObject, false);
        }
        else {
            NGUITools.SetActive(applyBtnTrue.gameObject, false);
            NGUITools.SetActive(applyBtnFalse.gameObject, true);
        }
    }

    public void ButtonJoinCorps() {
        // Sends the card's id; for a find result this is the first id of findCorpsIdList.
        GameLogic.Corps_Join(this.id);
    }
}
