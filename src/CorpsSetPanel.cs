/*
 * Settings panel for the player's own corps. Its arrows cycle the join type through 1 to 3 with
 * wraparound and clamp the minimum level to 30 to 120, writing the result to the labels. The icon
 * button shows a picker of twenty icons built on Awake. Because CorpsIconItem calls the static
 * RefreshIcon, the picker root is kept in the static obj so that call can hide it.
 */
using UnityEngine;

public class CorpsSetPanel : MonoBehaviour {
    [SerializeField]
    UISprite corpsIcon;

    [SerializeField]
    UILabel corpsType;

    [SerializeField]
    UILabel limitLevel;

    [SerializeField]
    UILabel caption;
    [SerializeField]
    UIInput inputCaption;

    [SerializeField]
    GameObject creatInfo;
    [SerializeField]
    UITable tableIconInfo;
    [SerializeField]
    CorpsIconItem itemIconPrefabs;


    public static int corpsIconId;
    int typeId;
    int minLv;
    /// <summary>
    /// Set in Awake; with several instances, the picker of the last one to wake is the one hidden.
    /// </summary>
    static GameObject obj;

    // Use this for initialization
    void Awake() {
        RefreshAllUI();
        obj = creatInfo;
        CreateIcon();
    }
    void RefreshAllUI() {
    }



    void CreateIcon() {
        int count = 20;
        for (int i = 0; i < count; i++) {
            GameObject item = NGUITools.AddChild(tableIconInfo.gameObject, itemIconPrefabs.gameObject);
            CorpsIconItem itemti = item.GetComponent<CorpsIconItem>();
            itemti.id = i;
            item.name = string.Empty + (i / 1000f);
        }
    }


    #region Button
    /// <summary>
    /// Id 2 and any other value, including 0, give the same text.
    /// </summary>
    string GetType(int id) {
        string str;
        switch (id) {
            case 1:
                str = "需要验证加入";
                break;
            case 2:
                str = "直接加入";
                break;
            case 3:
                str = "禁止加入";
                break;
            default:
                str = "直接加入";
                break;
        }
        return str;
    }

    void ChangeTypeToNext(bool isForward) {
        // typeId starts at 0, so the first Next gives 1. Forward from 1 gives 0 and wraps to 3,
        // and Next from 3 gives 4 and wraps to 1.
        typeId = typeId + (isForward == false ? -1 : 1);
        if (typeId > 3) {
            typeId = 1;
        }
        else if (typeId < 1) {
            typeId = 3;
        }
        corpsType.text = GetType(typeId);
    }

    public void ButtonTypeNext() {
        ChangeTypeToNext(true);
    }

    public void ButtonTypeForward() {
        ChangeTypeToNext(false);
    }



    void ChangeLimitToNext(bool isForward) {
        // minLv starts at 0, so the first press in either direction gives 30. Next at 120 reaches
        // 121 and is pulled back to 120.
        minLv = minLv + (isForward == false ? -1 : 1);
        if (minLv <= 30) {
            minLv = 30;
        }
        else if (minLv >= 120) {
            minLv = 120;
        }
        limitLevel.text = minLv.ToString();
    }

    public void ButtonLimitNext() {
        ChangeLimitToNext(true);
    }

    public void ButtonLimitForward() {
        ChangeLimitToNext(false);
    }

    public void ButtonIcon() {
        NGUITools.SetActive(creatInfo, true);
    }

    public static void RefreshIcon() {
        NGUITools.SetActive(obj, false);
    }

    public void ButtonChange() {
        string text;
        // An empty input falls back to the caption stored for the player's corps under corpsMyId.
        if (inputCaption.value != string.Empty) {
            text = inputCaption.value;
        }
        else {
            data = AttributeData.GetIns.corpsMyNetInfo[AttributeData.GetIns.corpsMyId];
            text = data.caption;
        }
    }
    #endregion

    CorpsMyNetInfo data;


    public void Close() { 

    }
}
