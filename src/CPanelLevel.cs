/*
 * Sets a UIPanel's depth relative to its nearest ancestor UIPanel each time it starts or is
 * enabled, and updates CPermanentUI's shared panel counters.
 */
using UnityEngine;

public class CPanelLevel : MonoBehaviour
{
	GameObject obj_this;

	GameObject obj_Count;

	int iPanel_LayerID;

    void Awake()
    {
        obj_this = this.gameObject;
        var tempPanel = obj_this.GetComponent<UIPanel>();
        if (tempPanel)
        {
            // The depth set in the scene is stored once, so each recalculation starts from it.
            iPanel_LayerID = tempPanel.depth;
        }
    }

	void Start()
	{
	    upIsV();
    }

    void OnEnable()
    {
        upIsV();
    }

	void upIsV()
	{
		UIPanel upP = obj_this.GetComponent<UIPanel>();
		if( upP )
		{
			upP.depth = iPanel_LayerID;
		}
		CPermanentUI.getPerInstance.iUIPanelChildNum--;
        int allDepth = upP.depth;
		CPermanentUI.getPerInstance.iUIPanelChildCount += allDepth;

		// Climbs at most 100 levels; setting i to 100 ends the loop once a parent panel is found
		// or the root is passed. Example: own depth 3 under an ancestor at 10 gives 13, and
		// re-enabling gives 13 again rather than 23.
		for( int i = 0; i < 100; i++ )
		{
			if( i == 0)
			{
				var parentObj = obj_this.transform.parent.gameObject;
				UIPanel uppar = parentObj.GetComponent<UIPanel>();
				if( uppar )
				{
					upP.depth = upP.depth + uppar.depth ;
					i = 100;
				}
				obj_Count = obj_this;
			}
			else
			{
				if( !obj_Count.transform.parent )
				{
					i = 100;
				}
				else
				{
                    var parentObj = obj_Count.transform.parent.gameObject;
					if( parentObj )
					{
						UIPanel uppar = parentObj.GetComponent<UIPanel>();
						if( uppar )
						{
							upP.depth = upP.depth + uppar.depth ;
							i = 100;
						}
						obj_Count = parentObj;
					}
				}
			}
		}
        // When the pending child count reaches zero or below, it is set to -1, the child depth
        // total is reset, and the layer counter is raised by two.
        if (CPermanentUI.getPerInstance.iUIPanelChildNum <= 0)
        {
            CPermanentUI.getPerInstance.iUIPanelChildNum = -1;
            CPermanentUI.getPerInstance.iUILayerNumCount++;
            CPermanentUI.getPerInstance.iUIPanelChildCount = 0;

            CPermanentUI.getPerInstance.iUILayerNumCount++;
        }
	}
}
