/*
 * Shows one equipment slot of the role in use, picked by part, and plays a short effect when that
 * slot's equipment is upgraded or unlocked. It redraws from AttributeData's equipment list on
 * start and on each equipment or role-use event. Each upgrade event passes a bag id, which is
 * matched against this slot's equipment before any effect plays. Subscriptions made in Start are
 * undone in OnDestroy, so the two lists must stay in step.
 */
using UnityEngine;
public class UI_Equipment_Slot : MonoBehaviour {

    [SerializeField] private UILabel lv;
    [SerializeField] private UISprite icon;
    [SerializeField] private UISprite border;
    [SerializeField] public EquipmentPartName part;
    [SerializeField] private GameObject effectLvup;
    [SerializeField] private GameObject effectStageUp;
    [SerializeField] private GameObject effectStarUp;
    [SerializeField] private GameObject effectFocus;
    [SerializeField] private GameObject effectUnlcok;
    [SerializeField] private UI_Equipment_CharacterPanel characterPanel;
    [SerializeField] private BoxCollider boxcollider;
    [SerializeField] private GameObject[] stars;

    void Start () {
        UpdateUI();
        GameLogic.Delegate.Equip_Init_Prepared += UpdateUI;
        GameLogic.Delegate.Equip_LevelUp_Response += LevelUp;
        GameLogic.Delegate.Equip_StageUp_Response += StageUp;
        GameLogic.Delegate.Equip_StarUp_Response += StarUp;
        // The unlock effect is optional; without one, the slot neither subscribes to unlock
        // responses nor unsubscribes from them.
        if (effectUnlcok)
        {
            GameLogic.Delegate.Equip_Unlock_Response += UnlockUp;
        }
        GameLogic.Delegate.Equip_Operate_Response += UpdateUI;
        GameLogic.Delegate.OnRoleUseResponse += UpdateUI;
    }

    void OnDestroy()
    {
        GameLogic.Delegate.Equip_Init_Prepared -= UpdateUI;
        GameLogic.Delegate.Equip_LevelUp_Response -= LevelUp;
        GameLogic.Delegate.Equip_StageUp_Response -= StageUp;
        GameLogic.Delegate.Equip_StarUp_Response -= StarUp;
        if (effectUnlcok)
        {
            GameLogic.Delegate.Equip_Unlock_Response -= UnlockUp;
        }
        GameLogic.Delegate.Equip_Operate_Response -= UpdateUI;
        GameLogic.Delegate.OnRoleUseResponse -= UpdateUI;
    }

    void UpdateUI()
    {
        // The part's enum value is the index into equipList.
        EquipmentDataClass c_eqio = AttributeData.GetIns.useRoleData.equipList[(int)part];
        if (c_eqio != null)
        {
            if (c_eqio.Unlock)
            {
                lv.text = "Lv " + c_eqio.Level;
                icon.spriteName = c_eqio.Icon;
                icon.alpha = 1;
                border.spriteName = c_eqio.Border;
                border.alpha = 1;
                for (int i = 0; i < stars.Length; i++)
                {
                    // Shows the first Star stars; with 3 stars and five objects, the last two are
                    // hidden.
                    if (i < c_eqio.Star)
                    {
                        stars[i].SetActive(true);
                    }
                    else
                    {
                        stars[i].SetActive(false);
                    }
                }
            }
            else
            {
                // Locked slots hide the icon and border through alpha and show the locked label
                // instead of a level.
                lv.text = "未開啟";
                icon.alpha = 0;
                border.alpha = 0;
                for (int i = 0; i < stars.Length; i++)
                {
                    stars[i].SetActive(false);
                }
            }
        }
        else
        {
            Debuger.Log("this part had none equip");
        }
    }

    void OnClick()
    {
        characterPanel.ShowEquipInfo(part);
        characterPanel.HideEffect(part);
    }

    void LevelUp(long bid)
    {
        if (bid == AttributeData.GetIns.useRoleData.equipList[(int)part].BagId)
        {
            effectLvup.SetActive(true);
            // Invoke finds CloseEffect by name, so renaming that method breaks the timer; the
            // effect turns off 1.5 seconds later.
            Invoke("CloseEffect", 1.5f);
        }
    }

    void StageUp(long bid)
    {
        if (bid == AttributeData.GetIns.useRoleData.equipList[(int)part].BagId)
        {
            effectStageUp.SetActive(true);
            Invoke("CloseEffect", 1.5f);
        }
    }

    void StarUp(long bid)
    {
        if (bid == AttributeData.GetIns.useRoleData.equipList[(int)part].BagId)
        {
            effectStarUp.SetActive(true);
            Invoke("CloseEffect", 1.5f);
        }
    }

    void UnlockUp(long bid)
    {
        if (bid == AttributeData.GetIns.useRoleData.equipList[(int)part].BagId)
        {
            if (effectUnlcok)
            {
                effectUnlcok.SetActive(true);
            }
            // The delayed close is scheduled even when no unlock effect is assigned; CloseEffect
            // then skips it.
            Invoke("CloseEffect", 1.5f);
        }
    }

    public void OnToggChange(bool state)
    {
        // While the slot is selected, its focus effect is on and its collider is off, so it cannot
        // be clicked again until it is deselected.
        effectFocus.SetActive(state);
        boxcollider.enabled = !state;
    }

    void CloseEffect()
    {
        // Turns off every active effect, so one delayed call clears whichever effect an event
        // started.
        if (effectLvup.activeSelf)
        {
            effectLvup.SetActive(false);
        }
        if (effectStageUp.activeSelf)
        {
            effectStageUp.SetActive(false);
        }
        if (effectStarUp.activeSelf)
        {
            effectStarUp.SetActive(false);
        }
        if (effectUnlcok)
        {
            if (effectUnlcok.activeSelf)
            {
                effectUnlcok.SetActive(false);
            }
        }
    }

}
