/*
 * Runs a scripted boss QTE cinematic once OnOpenQTE is called. It caches the transforms of the
 * player, boss, camera and Me object, subscribes to button clicks and starts StartQTE. StartQTE
 * moves the actors through camera rigs and plays their triggers. It then runs a timed three-button
 * sequence while slowing time, and branches to a success or failure ending on the result.
 * RecoverQTE restores the cached transforms, resets time and destroys this object, and OnDestroy
 * drops the click subscription.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;



public class BossQTE_BuleDragon : MonoBehaviour {
	public GameObject state1_PT;
	public GameObject state1_PTPos;
	public GameObject state2_PT;
	public GameObject state2_PTPos;
	public GameObject state3_PT;
	public GameObject state3_PTPos;
	//输入角色部分参数
	public GameObject player;
	public Animator playerAni;
	public GameObject boss;
	public Animator bossAni;
	public GameObject weapon;
	public Animator weaponAni;
	public GameObject playerCamera;
	public GameObject ringEffect;
	/// <summary>
	/// Far-off point used to park the boss and the Me object out of view during the cinematic;
	/// RecoverQTE puts them back from the cached positions.
	/// </summary>
	private Vector3 hidePos = new Vector3(10000,10000,10000);
	//输入摄像机参数
	public List<GameObject> cameraPos;
	public List<GameObject> cameraTargetPos;
	//QTE部分
	private CameraMove_QTE camreamove;
	private LookAtCamera lookAtCamera;
	/// <summary>
	/// One flag per button in press order, true only when that button was pressed in turn.
	/// </summary>
	private bool[] qteButtonList;
	/// <summary>
	/// Index of the next button the player must press; it advances by one on each in-order click.
	/// </summary>
	private int qteButtonFlag;
	//部分缓存
	private Vector3 palyerCatchPos;
	private Quaternion playerCatchRotation;
	private Vector3 playerCatchScale;
	private Transform playerCatchPid;
	private Vector3 bossCatchPos;
	private Quaternion bossCatchRotation;
	private Vector3 bossCatchScale;
	private Vector3 cameraCatchPos;
	private Quaternion cameraCatchRotation;
	private Transform cameraCatchPid;
	private GameObject me;
	private Vector3 meCatchPos;
	private bool qteResult;

	

	void Start () {
		BossSkillEx bossSkillExComp = this.GetComponent<BossSkillEx>();
		// Publishes the boss of the sibling BossSkillEx to the shared scene references, which
		// OnOpenQTE later reads back into boss.
		BattleSceneStaticRef.instance.BossObject = bossSkillExComp.Boss.gameObject;
		Debuger.Log("AttributeData.GetIns.useRoleData.id:"+AttributeData.GetIns.useRoleData.job_id);
		// Role job 101 gets no QTE, because the whole object is removed at Start.
		if(AttributeData.GetIns.useRoleData.job_id == 101){
			Destroy(this.gameObject);
		}
	}
	void OnOpenQTE(GameObject pleyerObj){
		Debuger.Log("start qte");
		qteButtonFlag = 0;
		// A new array is already all false, so the loop below only restates the default.
		qteButtonList = new bool[3];
		for(int i= 0;i < qteButtonList.Length;i++){
			qteButtonList[i] = false;
		}
		// Removed in OnDestroy, which runs when RecoverQTE destroys this object.
		BattleMsgCenter.OnBattleQTEButtonClickHandler += OnClickButton;
		//赋值角色部分
		player = BattleSceneStaticRef.instance.ActorObject;
		playerAni = BattleSceneStaticRef.instance.ActorAnimation;
		boss = BattleSceneStaticRef.instance.BossObject;
		bossAni = BattleSceneStaticRef.instance.BossAnimaiton;
		weapon = BattleSceneStaticRef.instance.WeaponObject;
		weaponAni = BattleSceneStaticRef.instance.WeaponAnimation;
		playerCamera = BattleSceneStaticRef.instance.PlayerCamera;
		me = BattleSceneStaticRef.instance.Me;
		// Caching must happen before StartQTE moves anything, or RecoverQTE would restore
		// cinematic values.
		cameraCatchPos = playerCamera.transform.position;
		cameraCatchRotation = playerCamera.transform.rotation;
		cameraCatchPid = playerCamera.transform.parent;
		// The camera gets this component only for the cinematic; RecoverQTE destroys it.
		lookAtCamera = playerCamera.AddComponent<LookAtCamera>();
		palyerCatchPos = player.transform.position;
		playerCatchRotation = player.transform.rotation;
		playerCatchScale = player.transform.localScale;
		playerCatchPid = player.transform.parent;
		bossCatchPos = boss.transform.position;
		bossCatchRotation = boss.transform.rotation;
		bossCatchScale = boss.transform.localScale;
		meCatchPos = me.transform.position;
		//alert qte buttons
		BattleEventArgs _arg = new BattleEventArgs();
		// Tells the UI that three buttons will follow; CreateQTEButton adds them one by one.
		_arg.Arg.Add("count",3);
		BattleMsgCenter.InitBattleQteHandler(base.gameObject,_arg);
		ringEffect.SetActive(false);
		StartCoroutine(StartQTE());
	}
	
	IEnumerator StartQTE () {

		// WaitForSeconds runs on scaled time, so at 0.8 the 1.5 s wait lasts about 1.875 real
		// seconds.
		Time.timeScale = 0.8f;
		float sumtime = 0;
		camreamove = this.gameObject.AddComponent<CameraMove_QTE>();
		yield return new WaitForSeconds(1.5f);
		Destroy(camreamove);
		boss.transform.position = hidePos;
		me.transform.position = hidePos;
		// Detaching the player lets it be placed in world space at the rig target.
		player.transform.parent = null;
		//播放动画部分
		//摄像机
		cameraPos[0].SetActive(true);
		cameraTargetPos[0].SetActive(true);
		playerCamera.transform.parent = cameraPos[0].transform;
		playerCamera.transform.localPosition = new Vector3(0.5f,-1.5f,0.6f);
		cameraPos[0].GetComponent<Animator>().SetTrigger("qte");
		cameraTargetPos[0].GetComponent<Animator>().SetTrigger("qte");
		lookAtCamera.SetTarget(cameraTargetPos[0].transform,Vector3.back);
		//角色
		player.transform.position =cameraTargetPos[0].transform.position;
		player.transform.localScale =new Vector3(0.3f,0.3f,0.3f);
		// Flips the player 180 degrees about z for this shot.
		player.transform.Rotate(new Vector3(0,0,180));
		playerAni.SetTrigger("qte1");
		weaponAni.SetTrigger("qte1");
		Instantiate(state1_PT,state1_PTPos.transform.position,player.transform.rotation);
		yield return new WaitForSeconds(0.9f);
		cameraPos[0].SetActive(false);
		cameraTargetPos[0].SetActive(false);
		cameraPos[1].SetActive(true);
		cameraTargetPos[1].SetActive(true);
		playerCamera.transform.parent = cameraPos[1].transform;
		playerCamera.transform.localPosition = Vector3.zero;
		//boss
		cameraPos[1].GetComponent<Animator>().SetTrigger("qte");
		cameraTargetPos[1].GetComponent<Animator>().SetTrigger("qte");
		lookAtCamera.SetTarget(cameraTargetPos[1].transform,Vector3.back);
		boss.transform.position = cameraTargetPos[1].transform.position;
		boss.transform.localScale = new Vector3(0.35f,0.35f,0.35f);
		bossAni.SetTrigger("QTE");
		
		// Clears the player's parent again before it is placed in world space for the button
		// phase.
		player.transform.parent = null;
		player.transform.position = new Vector3(-1.17f,-3f,0);
		player.transform.eulerAngles = new Vector3(0,0,0);
		player.transform.localScale = new Vector3(0.5f,0.5f,0.5f);
		playerAni.SetTrigger("qte2");
		weaponAni.SetTrigger("qte2");
		sumtime = 0;
		Time.timeScale = 0.5f;
		float qtetime = 0;
		float qt1 = 0.1f;
		float qt2 = 0.2f;
		float qt3 = 0.3f;
		int buttoncount = 0;
		// qtetime sums scaled deltaTime up to 0.43 s. Buttons 0, 1 and 2 appear after 0.1, 0.2 and
		// 0.3 s, with timeScale dropping to 0.3, 0.2 and 0.1. After 0.35 s the result is checked
		// and speed rises to 0.6, and after 0.4 s the second effect spawns. buttoncount lets each
		// step fire once, and the else-if chain fires at most one step per pass.
		while(qtetime < 0.43f){
			qtetime += Time.deltaTime;
			sumtime += Time.deltaTime;
			if(qtetime>qt1 && buttoncount<1)
			{
				Time.timeScale = 0.3f;
				CreateQTEButton(0);
				buttoncount++;
			}else if(qtetime>qt2 && buttoncount<2)
			{
				Time.timeScale = 0.2f;
				CreateQTEButton(1);
				buttoncount++;
			}else if(qtetime>qt3 && buttoncount<3)
			{
				Time.timeScale = 0.1f;
				CreateQTEButton(2);
				buttoncount++;
			}else if(qtetime>0.35f&& buttoncount<4)
			{
				Time.timeScale = 0.6f;
				qteResult = CheckQTE();
				buttoncount++;
			}else if(qtetime>0.4f&& buttoncount<5)
			{
				Instantiate(state2_PT,state2_PTPos.transform.position,state2_PTPos.transform.rotation);
				buttoncount++;
			}
			// Waits about one frame of scaled time before the next pass.
			yield return new WaitForSeconds(Time.deltaTime);
		}
		Time.timeScale = 0.5f;
		yield return new WaitForSeconds(0.9f);
		// True only if all three buttons were pressed in order before the check at 0.35 s.
		if(qteResult){
			cameraPos[2].SetActive(true);
			cameraTargetPos[2].SetActive(true);
			playerCamera.transform.parent = cameraPos[2].transform;
			playerCamera.transform.localPosition = Vector3.zero;
			cameraPos[1].SetActive(false);
			cameraTargetPos[1].SetActive(false);
			cameraPos[2].GetComponent<Animator>().SetTrigger("qte");
			cameraTargetPos[2].GetComponent<Animator>().SetTrigger("qte");
			lookAtCamera.SetTarget(cameraTargetPos[2].transform,Vector3.back);
			//character
			player.transform.position = new Vector3(-0.056f,-0.25f,0.044f);
			player.transform.eulerAngles = new Vector3(-6f,0,180f);
			player.transform.localScale = new Vector3(0.3f,0.3f,0.3f);
			playerAni.SetTrigger("qte3");
			weaponAni.SetTrigger("qte3");
			yield return new WaitForSeconds(0.5f);
			Instantiate(state3_PT,state3_PTPos.transform.position,state3_PTPos.transform.rotation);
			Time.timeScale = 0.25f;
			yield return new WaitForSeconds(0.2f);

		}else{
			cameraPos[1].SetActive(false);
			cameraTargetPos[1].SetActive(false);
			cameraPos[3].SetActive(true);
			cameraTargetPos[3].SetActive(true);
			playerCamera.transform.parent = cameraPos[3].transform;
			playerCamera.transform.localPosition = Vector3.zero;
			
			// Failure ending: this rig is placed at fixed points instead of being driven by an
			// Animator trigger.
			cameraPos[3].transform.position = new Vector3(2.12f, -0.54f, -0.42f);
			cameraTargetPos[3].transform.position = new Vector3(0.035f, -0.2f, -0.184f);
			lookAtCamera.SetTarget(cameraTargetPos[3].transform,Vector3.back);
			//角色
			player.transform.localScale =new Vector3(0.3f,0.3f,0.3f);
			player.transform.eulerAngles = new Vector3(0,0,0);
			player.transform.position = Vector3.zero;
			Time.timeScale = 0.1f;
			playerAni.SetTrigger("qte4");
			weaponAni.SetTrigger("qte4");
			yield return new WaitForSeconds(0.1f);
		}
		
		RecoverQTE();
	} 
	/// <summary>
	/// The camera and boss return to their cached world transforms, but the player goes back under
	/// its cached parent at local zero rather than its cached position.
	/// </summary>
	private void RecoverQTE(){
		playerCamera.transform.parent = cameraCatchPid;
		playerCamera.transform.position = cameraCatchPos;
		playerCamera.transform.rotation = cameraCatchRotation;
		Destroy(lookAtCamera);
		player.transform.parent = playerCatchPid;
		player.transform.localPosition = Vector3.zero;
		player.transform.rotation = playerCatchRotation;
		player.transform.localScale = playerCatchScale;
		
		boss.transform.position = bossCatchPos;
		boss.transform.rotation = bossCatchRotation;
		boss.transform.localScale = bossCatchScale;
		me.transform.position = meCatchPos;

		// Setting the shared create-button delegate to null removes every one of its subscribers.
		BattleMsgCenter.CreateBattleQTEButtonHandler = null;
		Time.timeScale = 1f; 
		Destroy(this.gameObject);
	}
	void OnDestroy(){
		BattleMsgCenter.OnBattleQTEButtonClickHandler -= OnClickButton;
	}
	/// <summary>
	/// A click on the expected button marks it and moves on. A click on any other button marks the
	/// expected one as missed and runs CheckQTE at once. For example, pressing 0 then 2 sets the
	/// flag to 1, then marks index 1 false and reports failure.
	/// </summary>
	private void OnClickButton(GameObject button,BattleEventArgs e){
		int id = (int)e.Arg["buttonid"];
		if(qteButtonFlag == id){
			qteButtonList[qteButtonFlag] = true;
			qteButtonFlag++;
		}else{
			qteButtonList[qteButtonFlag] = false;
			CheckQTE();
		}
		Debuger.Log("click id :"+id);
	}
	/// <summary>
	/// Passes only when all three flags are true, then sends the result to the UI through
	/// DestroyBattleQteHandler and returns it.
	/// </summary>
	private bool CheckQTE(){
		Debuger.Log("check");
		bool result = true;
		for(int i= 0;i < qteButtonList.Length;i++){
			if(qteButtonList[i] == false){
				result = false;
			}
		}
		BattleEventArgs _arg = new BattleEventArgs();
		_arg.Arg.Add("result",result);
		BattleMsgCenter.DestroyBattleQteHandler.Invoke(base.gameObject,_arg);
		return result;
	}
	/// <summary>
	/// Asks the UI, through the shared delegate, to show the button with this id; OnClickButton
	/// expects the same id back.
	/// </summary>
	private void CreateQTEButton(int id){
		Debuger.Log("qte:"+id);
		BattleEventArgs _arg = new BattleEventArgs();
		_arg.Arg.Add("buttonid",id);
		BattleMsgCenter.CreateBattleQTEButtonHandler.Invoke(base.gameObject,_arg);
	}
}
