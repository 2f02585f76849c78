/*
 * Text popup that shows sName from Start and, after fStTime (0.5 s), hands itself to
 * upDeletTxtList on CPermanentUI; DestroyObj removes the object.
 */
using UnityEngine;

public class CWarning_TimeTxt: MonoBehaviour
{
    [HideInInspector]
    public string sName;
    public UILabel laber;
    public UISprite sprBack;

    private GameObject obj_this;

    private float fStTime = 0.5f;

	void Awake()
    { obj_this = gameObject; }

    void Start()
    {
        laber.text = sName;
        Invoke("upDeletTimeTxt", fStTime);
    }

    void upDeletTimeTxt()
    { CPermanentUI.getPerInstance.upDeletTxtList(obj_this); }
    void OnDestroy()
    { CancelInvoke("upAlpha"); }

    public void DestroyObj()
    { Destroy(obj_this); }
}
