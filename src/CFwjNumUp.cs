using UnityEngine;

/// <summary>
/// Endless-mode record popup with its share button. After a share it closes as its back button
/// would.
/// </summary>
public class CFwjNumUp : MonoBehaviour
{
    public static CFwjNumUp GetInstance;

    void Awake()
    {
        GetInstance = this;
    }

    void OnDestroy()
    {
        GetInstance = null;
    }

    public void SetClickBtnBackMsg()
    {
        Destroy(gameObject);
    }
}
