/*
 * Waits until the Me object comes within 1 unit of this object, then hides the ring object and
 * runs a timed three-button QTE. Buttons appear at 1, 2 and 3 s of scaled time as timeScale drops,
 * and the result is checked at 3.5 s. After 5 s it resets time and destroys itself.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class ColliderForQTE : MonoBehaviour {
	public GameObject quan;
	private bool[] qteButtonList;
	private int qteButtonFlag;
	private Transform playertr;
	private Transform tr;
	private bool qteResult;
	void Start () {
		playertr = BattleSceneStaticRef.instance.Me.transform;
		tr = this.transform;
		// Starts all false; CheckQTE passes only if every entry was set true in press order.
		qteButtonList = new bool[3];
		StartCoroutine(StartQTE());
	}
	IEnumerator StartQTE ()
	{
		// Squared distance above 1 means distance above 1, so the loop waits one frame at a time
		// until the player is within 1 unit.
		while(Vector3.SqrMagnitude(tr.position-playertr.position)>1f)
		{
			yield return null;
		}
		quan.SetActive(false);
		float sumtime = 0;
		float qtetime = 0;
		float qt1 = 1f;
		float qt2 = 2f;
		float qt3 = 3f;
		int buttoncount = 0;
		// qtetime sums scaled deltaTime. After button 2, timeScale stays at 0.1, so the last 2 s
		// of scaled time take about 20 real seconds.
		while(qtetime < 5f){
			qtetime += Time.deltaTime;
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
			}else if(qtetime>3.5f&& buttoncount<4)
			{
				qteResult = CheckQTE();
				buttoncount++;
			}
			// Waits about one frame of scaled time before the next pass.
			yield return new WaitForSeconds(Time.deltaTime);
		}
		RecoverQTE();
		yield return null;
	} 
	private void RecoverQTE(){
		// Setting the shared delegate to null drops all button creators, then normal time is
		// restored before this object is destroyed.
		BattleMsgCenter.CreateBattleQTEButtonHandler = null;
		Time.timeScale = 1f;
		Destroy(this.gameObject);
	}
	/// <summary>
	/// An in-order click marks its flag and advances; any other id marks the expected flag false
	/// and reports failure at once.
	/// </summary>
	private void OnClickButton(GameObject button,BattleEventArgs e){
		int id = (int)e.Arg["buttonid"];
		//QTE控件回调监控
		if(qteButtonFlag == id){
			qteButtonList[qteButtonFlag] = true;
			qteButtonFlag++;
		}else{
			qteButtonList[qteButtonFlag] = false;
			CheckQTE();
		}
		Debuger.Log("click id :"+id);
	}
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
	private void CreateQTEButton(int id){
		Debuger.Log("qte:"+id);
		BattleEventArgs _arg = new BattleEventArgs();
		_arg.Arg.Add("buttonid",id);
		BattleMsgCenter.CreateBattleQTEButtonHandler.Invoke(base.gameObject,_arg);
	}
}
