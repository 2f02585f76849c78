/*
 * Panel with one explanation label; Close pops the top UI layer through CPermanentUI.
 */
using UnityEngine;

public class PvpExplain : MonoBehaviour
{
    [SerializeField]
    private UILabel explain;
    public void Awake()
    {
        RefreshAllUI();
    }
    private void RefreshAllUI()
    {

    }
    public void Close()
    {
        CPermanentUI.getPerInstance.backDeletLayer();
    }
}
