/*
 * Holds references to two scene labels; its UpdateUI has an empty body.
 */
using UnityEngine;

public class UI_Battle_SceneInfo : MonoBehaviour
{

    [SerializeField]
    private UILabel labscene;
    [SerializeField]
    private UILabel lavscene1;

    public void UpdateUI()
    {
    }
}
