/*
 * Drives the main battle HUD panel. Awake registers the instance as the static getIns, Start
 * subscribes to battle message events, and OnDestroy removes those subscriptions. Boss-show and
 * level-end events hide the panel by setting alpha to 0 and disable every button collider; the
 * matching end events restore both. The panel is activated only when a dialog-return event carries
 * state 1. The panel also stores the callbacks for the slot-machine lottery and the catch-pet
 * effect, and calls them when the matching Hide method runs.
 */
using UnityEngine;
using System.Collections.Generic;

public class UI_Battle_BattlePanelControl : MonoBehaviour {
	public GameObject battlepanel;

	public UISprite DragonHead;

	public UILabel PlayerName;
	[SerializeField]
	private UnityEngine.Camera uiCamera;
	[SerializeField]
	private UI_Battle_LaohujiController laohuji;
	[SerializeField]
	private UI_Battle_PetGetCount petGet;

	private BattleEvent _onHideStageOver;
	private BattleEvent _onCatchPetOver;

	public Collider[] buttons;

	public static UI_Battle_BattlePanelControl getIns;

	#region
	public List<CFriends_HttpData> playDataAfterList;

	public void Awake(){
		getIns = this;
		playDataAfterList = AttributeData.GetIns.getRunNum ();
	}

	#endregion
	#region 
	public void Start () {		
		BattleMsgCenter.ShowDialogReturnHandler += GetBattlePanel;

		BattleMsgCenter.CloseAndOpenUIButtonHandler += CloseOpenUIButton;
		BattleMsgCenter.OnBossShowCameraStartMove += OnBossShowStart;
		BattleMsgCenter.BossShowEndHandler += OnBossShowEnd;

		// Level key "500001" skips dragon-icon updates; OnDestroy checks the same key to
		// unsubscribe, so the key must not change in between.
		if (AttributeData.GetIns.sLevel_UseKey != "500001") {
			BattleMsgCenter.StartSwitchDragonHandler += UpdateIconSprite;
			UpdateIconSprite (null, null);
		} 

		PlayerName.text = GameData.me.playerName;
		battlepanel.SetActive (false);
		BattleMsgCenter.ShowLevelEndUIHandler += OnBossShowStart;
		BattleMsgCenter.CloseLevelEndUIHandler += OnBossShowEnd;

		BattleMsgCenter.PlayerReliveSuccessHandler += UpdateIconSprite;

	}
	private void UpdateIconSprite(GameObject sender, BattleEventArgs e) {
		DragonHead.spriteName = BattleDataClass.playerData.actorData.dragonIcon;
	}

	private void OnBossShowEnd (GameObject sender, BattleEventArgs e) {
		battlepanel.GetComponent<UIWidget>().alpha = 1;
		CloseOpenUIButton(true);
		
	}

	private void OnBossShowStart (GameObject sender, BattleEventArgs e) {

		battlepanel.GetComponent<UIWidget>().alpha = 0;
		CloseOpenUIButton(false);
	}

	

	/// <summary>
	/// Gets the battle panel.
	/// </summary>
	/// <param name="o">O.</param>
	/// <param name="e">E.</param>
	public void GetBattlePanel(GameObject o,BattleEventArgs e)
	{
        // The cast unboxes an int. Other states are ignored, and nothing here ever deactivates the
        // panel.
        if ((int)e.Arg["state"] == 1)
		{
			battlepanel.SetActive (true);
			// BroadcastMessage calls HPMethod on every component of this object and its children.
			BroadcastMessage ("HPMethod");
			if (AttributeData.GetIns.sLevel_UseKey == "500001")
            {
               // On level 500001 the first button is hidden, so the buttons array needs at least
               // one entry.
               buttons[0].gameObject.SetActive(false);
            }
            else
            {
                buttons[0].gameObject.SetActive(true);
            }

               
		}
	}

	public void CloseOpenUIButton(GameObject o,BattleEventArgs e){
		bool value = (bool)e.Arg["value"];
		CloseOpenUIButton (value);
	}
	/// <summary>
	/// Only the colliders are toggled, so the buttons stay visible but stop taking input.
	/// </summary>
	public void CloseOpenUIButton(bool result)
	{
		for (int i = 0; i < buttons.Length; i++) {
			buttons[i].enabled = result;
		}

		
	}                                                                                                                                                               

	public void ShowBaseUI(bool state){
		if(!state){
			GetComponent<UIPanel>().alpha = 0f;
		}else{
			GetComponent<UIPanel>().alpha = 1f;
		}
	}

	public void ShowStageLottery(BattleEvent onHideStageOver) {
		_onHideStageOver = onHideStageOver;
		laohuji.gameObject.SetActive (true);
		CloseOpenUIButton(false);
	}
	public void HideStageLottery() {
		if (_onHideStageOver!=null) {
			_onHideStageOver(null, null);
		}
		CloseOpenUIButton(true);
	}

	/// <summary>
	/// Maps a world point into UI space by going from the main camera's world space to the screen,
	/// then from the screen into the UI camera's world space, and sets z to 0.
	/// </summary>
	public void ShowCatchPetEffect (Vector3 petObj, BattleEvent onCatchPetOver) {
		_onCatchPetOver = onCatchPetOver;
		if(!uiCamera){
			uiCamera = UICamera.currentCamera;
		}
		petObj = uiCamera.ScreenToWorldPoint (UnityEngine.Camera.main.WorldToScreenPoint(petObj));
		petObj = new Vector3 (petObj.x, petObj.y, 0 );

		petGet.ShowCatchPetEffect (petObj);
	}

	public void HideCatchPetEffect () {
		if (_onCatchPetOver!=null) {
			_onCatchPetOver(null, null);
		}
	}

	void OnDestroy(){
		BattleMsgCenter.PlayerReliveSuccessHandler -= UpdateIconSprite;
        BattleMsgCenter.ShowDialogReturnHandler -= GetBattlePanel;
		BattleMsgCenter.CloseAndOpenUIButtonHandler -= CloseOpenUIButton;

		BattleMsgCenter.OnBossShowCameraStartMove -= OnBossShowStart;
		BattleMsgCenter.BossShowEndHandler -= OnBossShowEnd;

		BattleMsgCenter.ShowLevelEndUIHandler -= OnBossShowStart;
		BattleMsgCenter.CloseLevelEndUIHandler -= OnBossShowEnd;
		if (AttributeData.GetIns.sLevel_UseKey != "500001") {
			BattleMsgCenter.StartSwitchDragonHandler -= UpdateIconSprite;
		}

		// Clears the static reference so code that checks getIns does not reach a destroyed panel.
		getIns = null;
	}
	#endregion
}
