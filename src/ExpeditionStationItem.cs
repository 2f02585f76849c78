/*
 * Draws one expedition station slot. It shows the station name from the station table, a normal or
 * greyed icon and marker sprites depending on isLevelOpen, and the head of any dragon stationed
 * there. Clicking an open slot records the station id and opens the garrison screen. isLevelOpen
 * has to be set before RefreshUI is called.
 */
using UnityEngine;

public class ExpeditionStationItem : MonoBehaviour {

	[SerializeField]
	private int levelNum;

	[SerializeField]
	private UISprite icon;

	[SerializeField]
	private UILabel name;

	[SerializeField]
	private UISprite dragonIcon;

	[SerializeField]
	private UISprite addIcon;

	[SerializeField]
	private UISprite[] point;

	[HideInInspector]
	public bool isLevelOpen;

	public void RefreshUI() {
		name.text = TextClientInfo.GetIns.GetText(AttributeData.GetIns.dicExpeditionStation[levelNum].name_id.ToString());

		if(isLevelOpen) {
			icon.spriteName = "expedition_station_00";
			NGUITools.SetActive(addIcon.gameObject, true);
		}else {
			icon.spriteName = "expedition_station_00_d";
			NGUITools.SetActive(addIcon.gameObject, false);
		}

		if(point!=null) {
			for(int i=0;i<point.Length;i++) {
				if(isLevelOpen) {
					// When open, a trailing "_d" (two characters) is stripped, and when closed it
					// is appended only if absent, so repeated refreshes never stack suffixes; e.g.
					// "dot_d" becomes "dot" and "dot" becomes "dot_d".
					point[i].spriteName = point[i].spriteName.EndsWith("_d") == true ? point[i].spriteName.Remove(point[i].spriteName.Length-2) : point[i].spriteName;
				}else {
					point[i].spriteName = point[i].spriteName.EndsWith("_d") == false ? point[i].spriteName+"_d" : point[i].spriteName;
				}
			}
		}

		// The head is hidden first and shown only when a stationed entry exists for this level
		// with a dragon_id other than -1.
		NGUITools.SetActive(dragonIcon.gameObject, false);
		if(AttributeData.GetIns.expeditionNetInfo.stationed_dic.ContainsKey(levelNum) && AttributeData.GetIns.expeditionNetInfo.stationed_dic[levelNum].dragon_id!=-1) {
			NGUITools.SetActive(dragonIcon.gameObject, true);
			string id = AttributeData.GetIns.expeditionNetInfo.stationed_dic[levelNum].dragon_id.ToString();
			dragonIcon.spriteName = AttributeData.GetIns.GetCurrentDragon(id).headId;
		}
	}

	public void ButtonOpen() {
		if(!isLevelOpen) {
			return;
		}
		// The station id travels through a static field, so it must be set before
		// CreateGarrisonDragon runs.
		ExpeditionGarrison.stationId = levelNum;
		GameLogic.CreateGarrisonDragon();
	}
}
