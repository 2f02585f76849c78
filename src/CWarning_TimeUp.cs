/*
 * Shows sName, which must be set before Start, and after fStTime (0.2 s by default) passes itself
 * to upDeletTimeTxtList; upMoveEnd destroys the object.
 */
using UnityEngine;

public class CWarning_TimeUp: MonoBehaviour
{
    [HideInInspector]
    public string sName;
    public UILabel laber;

    private GameObject obj_this;
    public float fStTime = 0.2f;

    void Awake()
    { obj_this = gameObject; }

    void Start()
    {
        laber.text = sName;
        Invoke("upDeletTimeTxt", fStTime);
    }

    void upDeletTimeTxt()
    { CPermanentUI.getPerInstance.upDeletTimeTxtList(obj_this); }

    public void upMoveEnd()
    { Destroy(obj_this); }
}
