using UnityEngine;

/// <summary>
/// One pet in CPetList. In battle mode a click sends the pet to the slot being chosen; in material
/// mode a click picks or drops it as a compose material, and picking stops while three are picked.
/// </summary>
public class CPetListItem : MonoBehaviour
{
    [SerializeField]
    private UILabel petName;
    [SerializeField]
    private UILabel level;
    [SerializeField]
    private UILabel force;
    [SerializeField]
    private GameObject inBattle;
    [SerializeField]
    private UIToggle toggle;

    private DataObjectCalss_Pet petData;
    private bool isBattle;
    private bool canSelect = true;

    public void UpdateUI(IPetfeedInterface data, bool IsBattle)
    {
        petData = data as DataObjectCalss_Pet;
        isBattle = IsBattle;
        UpdateUI();
    }

    /// <summary>
    /// Redraws from the current data, after the slots or the picked materials changed.
    /// </summary>
    public void UpdateUI()
    {
        petName.text = petData.petName;
        level.text = "Lv." + petData.level;
        force.text = petData.petForce.ToString();
        inBattle.SetActive(petData.equipPos != (int)E_PetPos.NotInPos);
        toggle.value = !isBattle && CPetList.Instanse.PetMaterialList.ContainsKey(petData.uId);
    }

    /// <summary>
    /// False while three materials are picked: only picked pets can then be clicked (to drop them).
    /// </summary>
    public void ShowHideTogg(bool select)
    {
        canSelect = select;
    }

    void OnClick()
    {
        if (isBattle)
        {
            GameLogic.SetPos_Pet_Socket(GameData.me.CurrentChoosePetPos, petData.uId);
            return;
        }
        CPetList list = CPetList.Instanse;
        if (list.PetMaterialList.ContainsKey(petData.uId))
        {
            list.PetMaterialList.Remove(petData.uId);
            list.SelectCount = list.PetMaterialList.Count;
        }
        else if (canSelect)
        {
            list.PetMaterialList.Add(petData.uId, 1);
            list.SelectCount = list.PetMaterialList.Count;
        }
        UpdateUI();
    }
}
