/*
 * A short-lived popup that destroys its object 1.2 s after Awake. Start uses effectType to
 * schedule a method 1 s later that shows floating text for each nonzero amount, so a message
 * appears about 0.2 s before removal. effectType and the amounts must be set before Start, which
 * runs only after the creating code returns.
 */
using UnityEngine;

public class DragonEffect : MonoBehaviour {
    [HideInInspector]
    public GameLogic.EDragonEffect effectType;

    [HideInInspector]
    public int addAbility;
    [HideInInspector]
    public float addAttribute;
    [HideInInspector]
    public int addFondle;

    void Awake() {
        Invoke("DelEffect", 1.2f);
    }

    // Use this for initialization
    void Start() {
        // Any other effectType schedules no message, but the Awake timer still removes the object.
        switch (effectType) {
            case GameLogic.EDragonEffect.UpLevel:
                Invoke("UpLevelEffect", 1f);
                break;
            case GameLogic.EDragonEffect.UpFeel:
                Invoke("UpFeelEffect", 1f);
                break;
            case GameLogic.EDragonEffect.UpQt:
                Invoke("UpQtEffect", 1f);
                break;
        }
    }



    void UpLevelEffect() {
        if (addAbility != 0) {
            CPermanentUI.getPerInstance.newWarningUpLayer(TextClientInfo.GetIns.GetText("100042") + "+" + addAbility);
        }
    }

    void UpFeelEffect() {
        if (addAttribute != 0) {
            CPermanentUI.getPerInstance.newWarningUpLayer(TextClientInfo.GetIns.GetText("920108") + "+" + addAttribute + "%");
        }

        if (addFondle != 0) {
            CPermanentUI.getPerInstance.newWarningUpLayer(TextClientInfo.GetIns.GetText("920017") + "+" + addFondle);
        }
    }

    void UpQtEffect() {
        if (addAbility != 0) {
            CPermanentUI.getPerInstance.newWarningUpLayer(TextClientInfo.GetIns.GetText("100042") + "+" + addAbility);
        }
    }

    void DelEffect() {
        Destroy(gameObject);
    }
}
