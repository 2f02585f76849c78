/*
 * Draws one expedition stage node from level list 7. It dims the boss icon and the path points
 * when the stage is locked, and marks the next stage with an arrow. Clicking the next stage opens
 * the boss info window, and clicking an earlier open stage shows a warning.
 */
using UnityEngine;
using System.Collections.Generic;

public class ExpeditionLevelItem : MonoBehaviour {
	[SerializeField]
	private UISprite icon;
	[SerializeField]
	private UILabel name;
	[SerializeField]
	private UISprite arrows;
	[SerializeField]
	private UISprite[] point;

	[HideInInspector]
	public int levelNum;
	[HideInInspector]
	public bool isLevelOpen;
	/// <summary>
	/// 当前可挑战的最大值
	/// </summary>
	private int openLevelNum;

	public void RefreshUI () {
		List<GameLevel> levelList = AttributeData.GetIns.allGameLevel_Dic[7];
		// levelNum is a zero-based index into this list.
		if ( levelList.Count < levelNum ) {
			Debuger.LogError(levelList.Count + " --- here error --- " + levelNum);
			return;
		}
		if ( isLevelOpen ) {
			// The "_d" suffix selects the dimmed sprite. An open stage strips it and a locked
			// stage adds it only if it is absent, so repeated refreshes give the same result.
			icon.spriteName = levelList[levelNum].boss_Icon.EndsWith("_d") ? levelList[levelNum].boss_Icon.Remove(levelList[levelNum].boss_Icon.Length - 2) : levelList[levelNum].boss_Icon;
		} else {
			icon.spriteName = levelList[levelNum].boss_Icon.EndsWith("_d") ? levelList[levelNum].boss_Icon : levelList[levelNum].boss_Icon + "_d";
		}
		name.text = levelList[levelNum].name;
		openLevelNum = AttributeData.GetIns.openLevelNum;
		NGUITools.SetActive(arrows.gameObject, false);
		if ( levelNum == openLevelNum ) {
			NGUITools.SetActive(arrows.gameObject, true);
		}
		if ( point != null ) {
			for (int i=0; i<point.Length; i++) {
				if ( isLevelOpen ) {
					point[i].spriteName = point[i].spriteName.EndsWith("_d") ? point[i].spriteName.Remove(point[i].spriteName.Length - 2) : point[i].spriteName;
				} else {
					point[i].spriteName = point[i].spriteName.EndsWith("_d") ? point[i].spriteName : point[i].spriteName + "_d";
				}
			}
		}
	}

	public void OnClick () {
		openLevelNum = AttributeData.GetIns.openLevelNum;
		// Only the stage equal to openLevelNum is playable; clicks on locked stages are ignored.
		if ( levelNum == openLevelNum ) {
			AttributeData.GetIns.sLevel_UseKey = AttributeData.GetIns.expeditionNetInfo.stage_id.ToString();
			AttributeData.GetIns.iLevel_UseKey = 7;
			GameLogic.CreateExpeditionBossInfo();
		} else if ( isLevelOpen ) {
			CPermanentUI.getPerInstance.newWarningTimeLayer(TextClientInfo.GetIns.GetText("500169"));
		}
	}
}
