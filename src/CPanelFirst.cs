/*
 * Entry panel that either opens a local layer by name or handles a return to the map. With
 * CTool.bSenOf false, it clears the main init prefab and opens sOneName after a short delay;
 * otherwise it reports the level end according to battle type. Destroying it deletes all
 * CPermanentUI data.
 */
using UnityEngine;

public class CPanelFirst : MonoBehaviour
{
	public string sOneName;
	
	public bool bLocal = true;
	
	void Start()
	{
		if( bLocal == true )
		{
			CPermanentUI.getPerInstance.upLocal( sOneName );
		}
		else
		{
			if( CTool.bSenOf == false )
            {
                Invoke("upMapGo", 0.02f);
            }
			else
			{
				if( AttributeData.GetIns.iGameOverID >= 0)
				{
					if( AttributeData.GetIns.currentBattleType == EBattleLevelStageType.DragonTrial )
					{
						// Subscribed before the request so the response reaches
						// OnGameLevelResponseOver, which then unsubscribes itself.
						GameLogic.Delegate.OnGameLevelResponseOver += OnGameLevelResponseOver;
                        GameLogic.Game_Level_AtkEnd();
					}
                    else if (AttributeData.GetIns.currentBattleType == EBattleLevelStageType.Acitivities)
                    {
                        GameLogic.Game_Level_ActivitiesEnd();
                    }
                    else
					{
						GameLogic.Game_Level_AtkEnd();
					}
				}
			}
		}
	}

    void upMapGo()
    {
        CPermanentUI.getPerInstance.deletePrefabMainInit();
        CPermanentUI.getPerInstance.newDynamicLayer(sOneName, false, null, null);
    }

    void OnGameLevelResponseOver()
    {
        Debuger.Log( "CPanelFirst   --11703返回 - 打开飞龙升阶界面" );
        // Takes three characters from index 1, so "a123b" gives "123"; the key must be at least
        // four characters long.
        string tempName = AttributeData.GetIns.sLevel_UseKey.Substring( 1, 3 );
        GameLogic.DragonQtBack(tempName);
		GameLogic.Delegate.OnGameLevelResponseOver -= OnGameLevelResponseOver;
    }

	void OnDestroy()
	{
		CPermanentUI.getPerInstance.deletAllData();
	}
}
