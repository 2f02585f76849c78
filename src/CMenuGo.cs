/*
 * Menu button that opens the UI layer named sUILayerGo_Name. Some names get special handling
 * first, and the generic path is skipped only if that handling sets flag: hide all UI, then either
 * call upNewData and load CreateRoleScene for Panel_RoleSm_2 or open the named layer.
 */
using UnityEngine;

public class CMenuGo : MonoBehaviour
{
    public string sUILayerGo_Name;

    public bool bUseKey = false;
	
	private void OnClick()
	{
        bool flag = false;
        // Any name not listed here goes straight to the generic path below.
        switch (sUILayerGo_Name)
        {
            case "DragonMain":
                flag = CPermanentUI.getPerInstance.upGoToLayer(CPermanentUI.useLayType.DragonMain);
                break;
            case "CorpsNoPanel":
                // A role in a corps opens its own corps screen instead.
                if (!string.IsNullOrEmpty(AttributeData.GetIns.corpsMyId))
                {
                    CPermanentUI.getPerInstance.upHiddenAllUI();
                    CPermanentUI.getPerInstance.newDynamicLayer("CorpsYesPanel", bUseKey, null, null);
                    flag = true;
                }
                break;
        }

        if (!flag)
        {
            CPermanentUI.getPerInstance.upHiddenAllUI();

            if (sUILayerGo_Name == "Panel_RoleSm_2")
            {
                CPermanentUI.getPerInstance.upNewData();
                CPermanentUI.getPerInstance.goTo_Level(useSceneName.CreateRoleScene);
            }
            else
            { CPermanentUI.getPerInstance.newDynamicLayer(sUILayerGo_Name, bUseKey, null,null); }
        }
    }

    /// <summary>
    /// Retries every 0.03 s until iUI_SocketID is 0, then opens the named layer.
    /// </summary>
    private void upTimeGo()
	{
        if (CPermanentUI.getPerInstance.iUI_SocketID == 0)
        {
            CPermanentUI.getPerInstance.newDynamicLayer(sUILayerGo_Name, bUseKey, null,null);
        }
        else
        { Invoke("upTimeGo", 0.03f); }
	}
}
