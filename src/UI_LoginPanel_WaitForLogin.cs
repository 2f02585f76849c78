using UnityEngine;

/// <summary>
/// Waiting window of the login screen, shown with a message while a login waits its turn.
/// </summary>
public class UI_LoginPanel_WaitForLogin : MonoBehaviour
{
    [SerializeField]
    UILabel labTips;

    public void ShowWaitWindows(string txt)
    {
        labTips.text = txt;
        gameObject.SetActive(true);
    }

    public void HideWaitWindows()
    {
        gameObject.SetActive(false);
    }
}
