/*
 * Shows or hides a pet head icon depending on whether pet data is given, and opens the pet choose
 * panel when the head is clicked.
 */
using UnityEngine;

public class CPetHeadItem : MonoBehaviour {


    public UITexture m_TexturePetIcon;

    private DataObjectCalss_Pet m_dataObjectCalss_Pet;

    public void InitPetItemData(DataObjectCalss_Pet info)
    {
        if (info == null)
        {
            m_TexturePetIcon.gameObject.SetActive(false);
            return;
        }
        m_TexturePetIcon.gameObject.SetActive(true);
        m_dataObjectCalss_Pet = info; 
    }

    public void OnClickHead()
    {
        GameLogic.EnterPetChoosePanel(); 
    }
}
