/*
 * Survives scene loads, optionally freezes a full-screen capture into its texture, and reparents
 * itself under CPermanentUI's NGUI layer once that layer exists. When the game-level-over event
 * fires, it opens the result panel matching iGameOverID and then calls upPanelAllBack(2). Awake
 * subscribes to that event except in DragonTrial battles, and OnDestroy removes the handler.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;

public class CTextureThisUp : MonoBehaviour 
{
	public UITexture texture;
	private GameObject obj_this;
	private GameObject obj_Main;
	private int iKCount;
	
	private void Awake()
	{
		obj_this = this.gameObject;
		DontDestroyOnLoad(transform.gameObject);
        if (AttributeData.GetIns.currentBattleType != EBattleLevelStageType.DragonTrial)
        {
            // Removing the handler in OnDestroy does no harm even when this branch did not
            // subscribe.
            GameLogic.Delegate.OnGameLevelResponseOver += this.newChild;
        }
    }
	
	private void Start()
	{
		if(CPermanentUI.getPerInstance.bMapGoNext == false)
		{
			Texture2D te = CPermanentUI.getPerInstance.getGameUI_Texture2D(new Rect(0, 0, Screen.width, Screen.height));//脚本2d所在像素截图
			texture.mainTexture = te;
			// Keeps the screen aspect at a height of 1136: a 1920x1080 screen gives 1920 / 1080 *
			// 1136 ≈ 2019.6, truncated to 2019.
			texture.width = (int)((float)Screen.width / Screen.height * 1136);
			// 0.001760563 is 2/1136; CheckReward later resets the scale to 1 once the object is
			// reparented.
			obj_this.transform.localScale = Vector3.one * 0.001760563f;
		}

		StartCoroutine(CheckReward());
	}
	
	private IEnumerator CheckReward()  
	{
		// Checks once per frame until the NGUI layer exists, then reparents, resets the local
		// transform and raises the panel depth to 12000 before ending.
		while (true)
		{
			if(CPermanentUI.getPerInstance.Ngui_uiLayer != null)
			{
				this.obj_this.transform.parent = CPermanentUI.getPerInstance.Ngui_uiLayer.transform;
				this.obj_this.transform.localScale = new Vector3(1,1,1);
				this.obj_this.transform.localPosition = new Vector3(0,0,0);
				this.obj_this.transform.localEulerAngles = new Vector3(0,0,0);
				UIPanel pa = this.obj_this.GetComponent<UIPanel>();
				pa.depth = 12000;
				break;
			}
			yield return null;
		}
	}
	
	
	private void newChild()
	{
		string str_NGUI = null;

		switch (AttributeData.GetIns.iGameOverID)
		{
		case EBattleLevelOverStage.BattleLevel_Fail:	//玩家失败！
            str_NGUI = "Panel_GameReward_Sb";
            break;
		case EBattleLevelOverStage.BattleLevel_Success:	//游戏通关成功！
            str_NGUI = "Panel_GameReward";
            break;
		case EBattleLevelOverStage.BattleLevel_Endless:	//选择廷长！
            str_NGUI = "Panel_WjRun";
            break;
		case EBattleLevelOverStage.BattleActivities_Success:	//活动胜利！
            str_NGUI = "Panel_Activities_End";
            break;
		case EBattleLevelOverStage.BattleActivities_Fail:	//活动失败！
            str_NGUI = "Panel_Activities_EndSb";
            break;
		case EBattleLevelOverStage.BattleExpedition_Success:	//远征活动胜利
            str_NGUI = "Panel_Battle_Expedition";
            break;
		case EBattleLevelOverStage.BattleExpedition_Fail:	//远征活动失败
            str_NGUI = "Panel_Battle_Expedition_Fail";
            break;
        }

        GameObject boj_ui = CPermanentUI.getPerInstance.newDynamicLayer(str_NGUI, false, null, null);
		UIPanel pan = boj_ui.GetComponent<UIPanel>();

        CPermanentUI.getPerInstance.upPanelAllBack(2);
    }
	
	private void OnDestroy()
    {
        GameLogic.Delegate.OnGameLevelResponseOver -= this.newChild;
    }
}
