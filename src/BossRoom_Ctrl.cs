/*
 * Switches scenes for the boss entrance and the QTE in response to battle messages. When the boss
 * show starts, it blacks out both cameras, hides the UI buttons and after 4 s activates the show,
 * fades in and later reports the first spawned boss's data. When the show ends, it switches to the
 * boss camera, hides the show objects, restores the buttons and asks for dialog state 2. A boss
 * mode change to 2 shows the QTE objects for 8 s.
 */
using UnityEngine;

public class BossRoom_Ctrl : MonoBehaviour {
	//Boss场景
	public GameObject bossShow;
	public GameObject scene;
	public GameObject bossQTE;
	public float bossShowTime;
	public GameObject BossSceneCamera;
	private EnemyDataClass enemyData;
	// Use this for initialization
	void Awake () {
		// Subscribing in Awake lets this object catch events raised before Start; OnDestroy
		// removes the same three handlers.
		Register();
	}
	void Start(){
	}
	void Register(){
		BattleMsgCenter.OnBossShowStart +=OnBossComming; 
		BattleMsgCenter.OnBossShowAllEnd +=OnBossShowEnd;
		BattleMsgCenter.BossModeChangeHandler +=OnQTEStart;
	}
	private void OnBossComming(GameObject sender,BattleEventArgs e){
		enemyData =BattleDataClass.enemyData.spawnBossList[0];
		BattleSceneStaticRef.instance.PlayerCamera.SendMessage("BlackTotal");
		BattleSceneStaticRef.instance.SceneCamera.SendMessage("BlackTotal");
		if(BattleMsgCenter.CloseAndOpenUIButtonHandler!=null){
			BattleEventArgs _arg1 = new BattleEventArgs();
			_arg1.Arg.Add("value",false);
			BattleMsgCenter.CloseAndOpenUIButtonHandler.Invoke(null,_arg1);
		}
		// BossShowStart is called by name after 4 s, so renaming it breaks this delayed call.
		this.Invoke("BossShowStart",4f);
		
	}
	private void OnBossShowEnd(GameObject sender,BattleEventArgs e){
		BattleSceneStaticRef.instance.SceneCamera.SetActive(false);
		BossSceneCamera.SetActive(true);
		bossShow.SetActive (false);
		scene.SetActive (false);
		BattleEventArgs _arg = new BattleEventArgs();
		// State 2 is the dialog state requested once the boss show is over.
		_arg.Arg["state"] = 2;
		if(BattleMsgCenter.CloseAndOpenUIButtonHandler!=null){
			BattleEventArgs _arg1 = new BattleEventArgs();
			_arg1.Arg.Add("value",true);
			BattleMsgCenter.CloseAndOpenUIButtonHandler.Invoke(null,_arg1);
		}
		if(BattleMsgCenter.ShowDialogHandler!=null)
		{
			BattleMsgCenter.ShowDialogHandler(gameObject,_arg);
		}
		
	}
	//QTE
	private void OnQTEStart(GameObject sender,BattleEventArgs e){
		if((int)e.Arg["Mode"] == 2){
			QTEStart();
		}
	}
	//事件接口开始
	//boss登场播放前
	private void Event_BossShowStart(){
		if(BattleMsgCenter.OnBossShowCameraStartMove != null){
			BattleMsgCenter.OnBossShowCameraStartMove.Invoke(gameObject,null);
		}
	}
	//boss登场播放完毕
	private void Event_BossShowEffectEnd(){
		BattleEventArgs _arg = new BattleEventArgs();
		_arg.Arg.Add("BossData",enemyData);
		if(BattleMsgCenter.OnBossShowEffectEnd!=null){
			BattleMsgCenter.OnBossShowEffectEnd(gameObject,_arg);
		}
	}
	
	//事件接口结束
	private void BossShowStart(){
		bossShow.SetActive(true);
		scene.SetActive(true);
		BattleSceneStaticRef.instance.PlayerCamera.SendMessage("FadeAll");
		BattleSceneStaticRef.instance.SceneCamera.SendMessage("FadeAll");
		Event_BossShowStart();
		// Event_BossShowEffectEnd is also called by name, after the bossShowTime set in the
		// Inspector.
		this.Invoke ("Event_BossShowEffectEnd",bossShowTime);
	}
	private void QTEStart(){
		scene.SetActive(true);
		bossQTE.SetActive(true);
		// The QTE scene stays up for a fixed 8 s, whatever the QTE itself takes.
		this.Invoke("QTEEnd",8f);
	}
	private void QTEEnd(){
		scene.SetActive(false);
		bossQTE.SetActive(false);
	}
	void OnDestroy(){
		BattleMsgCenter.OnBossShowStart -=OnBossComming; 
		BattleMsgCenter.OnBossShowAllEnd -=OnBossShowEnd;
		BattleMsgCenter.BossModeChangeHandler -=OnQTEStart;
	}
}
