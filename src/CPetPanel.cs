using UnityEngine;

/// <summary>
/// The pet screen: the equipped pet slots, and the upgrade and evolve panels that open beside
/// them. While a panel is open the slots move aside; closing it puts them back.
/// </summary>
public class CPetPanel : MonoBehaviour
{
    public static CPetPanel Instanse;

    public CPetItem[] petItems;
    public GameObject petParent;
    public GameObject upgradePanel;
    public CPetEvolved evolvePanel;
    /// <summary>
    /// Effect played when an evolve has succeeded.
    /// </summary>
    public GameObject evolvedStyle;
    /// <summary>
    /// Where the slots stand while a panel is open.
    /// </summary>
    public Vector3 petParentAside;

    private Vector3 petParentPosition;

    void Awake()
    {
        Instanse = this;
        // The slots are the pet positions 1 and 2 (E_PetPos), in order.
        for (int i = 0; i < petItems.Length; i++)
        {
            petItems[i].ChooseTag = i + 1;
        }
        petParentPosition = petParent.transform.localPosition;
        GameLogic.Delegate.OnSetPetPosResponse += RefreshPetItems;
    }

    void Start()
    {
        RefreshPetItems();
        // the screen shows the server's pets: their list is asked for as it opens
        GameLogic.InitPetList_Socket();
    }

    void OnDestroy()
    {
        Instanse = null;
        GameLogic.Delegate.OnSetPetPosResponse -= RefreshPetItems;
    }

    void RefreshPetItems()
    {
        for (int i = 0; i < petItems.Length; i++)
        {
            petItems[i].RefreshPetItem(GameData.me.activePet[petItems[i].ChooseTag]);
        }
    }

    public void enterEnvolePanel(int tag)
    {
        GameData.me.CurrentChoosePetPos = tag;
        petParent.transform.localPosition = petParentAside;
        evolvePanel.gameObject.SetActive(true);
        evolvePanel.RefreshEnvolvedLayer();
    }

    public void enterUpgradePanel(int tag)
    {
        GameData.me.CurrentChoosePetPos = tag;
        petParent.transform.localPosition = petParentAside;
        upgradePanel.SetActive(true);
    }

    public void ShowEvolvedStyle()
    {
        evolvedStyle.SetActive(false);
        evolvedStyle.SetActive(true);
        RefreshPetItems();
    }

    public void resumePetParentPosition()
    {
        upgradePanel.SetActive(false);
        evolvePanel.gameObject.SetActive(false);
        petParent.transform.localPosition = petParentPosition;
        RefreshPetItems();
    }
}
