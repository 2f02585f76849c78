using UnityEngine;

/// <summary>
/// The turning dragon on the main screen. SetUIShowDragonRatoteStatus shows or hides it; the
/// dragon page hides it when it closes.
/// </summary>
public class UI_ShowRatoteManage : MonoBehaviour
{
    public static UI_ShowRatoteManage Instance;

    public GameObject objDragonRatote;

    void Awake()
    {
        Instance = this;
    }

    void OnDestroy()
    {
        Instance = null;
    }

    public void SetUIShowDragonRatoteStatus(bool isShow)
    {
        NGUITools.SetActive(objDragonRatote, isShow);
    }
}
