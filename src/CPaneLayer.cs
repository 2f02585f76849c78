/*
 * Per-panel component. On start it resets all panels for LOCAL and SECOND paths, switches the main
 * camera for named panels whose path value is below 3, and shows or hides the back button for
 * LOCAL panels. HideWindow closes the panel through the animator's hide trigger or, when there is
 * no animator, by removing the layer at once.
 */
using UnityEngine;

public class CPaneLayer : MonoBehaviour
{
	public ResTypePath usePath;

	public BackgroundTextureForPanel BGTextureType;

	public int iPanelNum;
	public bool showBackBtn;
	public bool bMainCamera;
	
	[HideInInspector]
	public int iLayer_Num;
	
	[HideInInspector]
	public string sThisObj_Name;

	[HideInInspector]
	public string sBack_Name1;
	
	[HideInInspector]
	public string sBack_Name2;

	public string sDeletName = "NO";

    [SerializeField]
    private Animator animatorForPanel;
    // 不高亮项的图层
    [SerializeField]
    private GameObject PanelContain;

    GameObject obj_this;
	void Awake()
	{
		obj_this = gameObject;
        // PanelContain starts hidden and appears only through ShowPanelContain.
        if (PanelContain)
            PanelContain.SetActive(false);
	}
	
	public void Start()
	{
		if (usePath == ResTypePath.LOCAL || usePath == ResTypePath.SECOND )
		{
			CPermanentUI.getPerInstance.upPanelAllBack (0);
		}

		if( !string.IsNullOrEmpty(sThisObj_Name) && (int)usePath < 3 )
		{
            CPermanentUI.getPerInstance.upMainCameraObj(bMainCamera);
        }
        if (ResTypePath.LOCAL == usePath)
            this.ShowBackBtn();
    }

	public GameObject getObj_This()
	{
		// Looks the object up by name on each call and returns null when no active object has
		// sThisObj_Name.
		GameObject objLayer = GameObject.Find(sThisObj_Name);
		return objLayer;
	}

    public void ShowBackBtn()
    {
        if(CPermanentUI.getPerInstance.mainWorld)
            CPermanentUI.getPerInstance.mainWorld.ShowButtonBack(showBackBtn);
    }

    public void ShowPanelContain()
    {
        if (PanelContain)
            PanelContain.SetActive(true);
    }

    public void HideWindow()
    {
        if (this.animatorForPanel)
        {
            // Only the trigger is set here; this method does not remove the layer in this case.
            this.animatorForPanel.SetTrigger("hide");
        }
        else
        {
            OnHideWindowOver();
        }
    }

    public void OnHideWindowOver()
    {
        CPermanentUI.getPerInstance.backDeletLayer();
    }
}
