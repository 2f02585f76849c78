/*
 * Screen lock shown while a socket call is pending. GameLogic events open and close it, and
 * because the handlers are removed only in OnDestroy, they still fire while the object is
 * inactive. Each enable hides sprLoad and shows it after waitTimeForShow, so during short locks
 * sprLoad stays invisible.
 */
using UnityEngine;
using System.Collections;

public class CWarning_Socket: MonoBehaviour
{
    public static CWarning_Socket getins;

    private GameObject obj_this;
    bool bOnEnd = false;
    [SerializeField]
    private UISprite sprLoad;

    Coroutine loadCor;
    [SerializeField]
    float waitTimeForShow;
	// Use this for initialization
    #region Unity Event
	void Awake()
    {
        obj_this = gameObject;

        GameLogic.Delegate.Socket_Lock_Screen += OpenLoad;
        GameLogic.Delegate.NetCall_Deblocking_Screen += CloseLoad;
        getins = this;
        CloseLoad();

    }

    void OnDestroy()
    {
        GameLogic.Delegate.Socket_Lock_Screen -= OpenLoad;
        GameLogic.Delegate.NetCall_Deblocking_Screen -= CloseLoad;
        getins = null;
    }

    void OnEnable()
    {
        sprLoad.alpha = 0;
        loadCor = StartCoroutine(OnSocketLoad());
    }
    #endregion

    IEnumerator OnSocketLoad()
    {
        yield return new WaitForSeconds(waitTimeForShow);
        sprLoad.alpha = 1;        
    }
    public void OpenLoad()
    { obj_this.SetActive(true); }
    public void CloseLoad()
    {
        sprLoad.alpha = 0;
        // Deactivating also stops the pending OnSocketLoad coroutine.
        obj_this.SetActive(false);        
    }
}
