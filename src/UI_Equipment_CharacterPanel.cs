/*
 * Drives the character equipment screen. Awake sets a static instance for other scripts. The
 * detail view is hidden at start and whenever Equip_Init_Prepared fires. Start also loads the
 * role's display model through charAsync and plays the Animator's Start trigger once the model has
 * been added. Selecting a slot swaps the detail panel and the property info panel, and other
 * screen changes are Animator triggers; two of them first clear the render target.
 */
using UnityEngine;


public class UI_Equipment_CharacterPanel : MonoBehaviour
{
    /// <summary>
    /// Set in Awake and cleared in OnDestroy; null while no panel exists.
    /// </summary>
    public static UI_Equipment_CharacterPanel getIns;
    public UI_Equipment_Detail detail;

    [SerializeField]
    private UI_Equipment_Slot[] slots;

    [SerializeField]
    private GameObject main;

    [SerializeField]
    private GameObject propInfo;

    [SerializeField]
    private GameObject roleSys;

    [SerializeField]
    private UI_Equipment_CharacterAsync charAsync;

    [SerializeField]
    public Animator animator;

    private void Awake()
    {
        getIns = this;
    }

    private void InitUI()
    {
        this.HideEquipInfo();
    }

    private void OnDestroy()
    {
        GameLogic.Delegate.Equip_Init_Prepared -= new GameLogic.GameLogicDelegateNoPam(this.InitUI);
        getIns = null;
    }

    private void Start()
    {
        this.InitUI();
        GameLogic.RoleListInit();
        GameLogic.Delegate.Equip_Init_Prepared += new GameLogic.GameLogicDelegateNoPam(this.InitUI);
        // The loaded object's name must equal this name for charAsync to make that model the
        // current one.
        this.charAsync.modelName = AttributeData.GetIns.useRoleData.model + "_show";
        // ShowMain is queued before the load starts so it fires when OnModelLoadOver adds the
        // model.
        this.charAsync.onFinished.Add(new EventDelegate(new EventDelegate.Callback(this.ShowMain)));
        this.charAsync.LoadModelAsync();
    }

    public bool ShowEquipmentMain(string objname)
    {
        // Only this exact name returns true and plays the close trigger.
        if (objname == "UI_Equipment_CharacterPanel")
        {
            // GL.Clear clears both colour and depth of the current render target to black.
            GL.Clear(true, true, Color.black);
            this.animator.SetTrigger("JSQH_Close");
            return true;
        }
        return false;
    }

    public void ShowMain()
    {
        this.animator.SetTrigger("Start");
    }

    public void HideEffect(EquipmentPartName part)
    {
        for (int i = 0; i < this.slots.Length; i++)
        {
            // Only the slot whose part matches gets true. HideEquipInfo passes Other, which turns
            // off every slot not of part Other.
            if (this.slots[i].part == part)
            {
                this.slots[i].OnToggChange(true);
            }
            else
            {
                this.slots[i].OnToggChange(false);
            }
        }
    }

    public void ShowEquipInfo(EquipmentPartName part)
    {
        // Deactivating first and reactivating after UpdateUI makes the detail object go through
        // disable and enable again, even when it was already showing.
        if (this.detail.gameObject.activeSelf)
        {
            this.detail.gameObject.SetActive(false);
        }
        // equipList is indexed by the part's integer value.
        this.detail.UpdateUI(AttributeData.GetIns.useRoleData.equipList[(int) part]);
        this.detail.gameObject.SetActive(true);
        if (this.propInfo.activeSelf)
        {
            this.propInfo.SetActive(false);
        }
    }

    public void HideEquipInfo()
    {
        this.detail.gameObject.SetActive(false);
        this.HideEffect(EquipmentPartName.Other);
        this.propInfo.SetActive(true);
    }

    public void ShowRoleSys()
    {
        GL.Clear(true, true, Color.black);
        this.animator.SetTrigger("JSQH_Open");
        this.HideEquipInfo();
    }

    public void HideRoleModule()
    {
        this.animator.SetTrigger("JS_MB_Close");
    }

    public void ShowRoleModule()
    {
        this.animator.SetTrigger("JS_MB_Open");
    }

    public void ShowEquipAttrbuteDetail()
    {
        CPermanentUI.getPerInstance.newDynamicLayer("UI_Equipment_CharacterInfo", false, null, null);
    }
}
