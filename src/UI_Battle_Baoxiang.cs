/*
 * Counts the award boxes collected in battle: each award-box event raises a running count, fires
 * the animator's shake trigger and shows the count as "x" followed by the number.
 */
using UnityEngine;

public class UI_Battle_Baoxiang : MonoBehaviour {

	public UILabel BaoXiangNum;
	private int count;
	private Animator anim;
	#region
		void Start(){
			BattleMsgCenter.GetAwardBox += GetBXCount;
			anim = GetComponent<Animator>();
			// Start shows "x0", which also fires the shake trigger once.
			SetBaoXiangNum(0);
		}

		void OnDestroy(){
			BattleMsgCenter.GetAwardBox -= GetBXCount;
		}


		private void ShowBaoXiang()
		{
			NGUITools.SetActive (gameObject, true);

		}


		private void HideBaoXiang()
		{
			NGUITools.SetActive (gameObject, false);
		}

		private void GetBXCount(GameObject o,BattleEventArgs e){
			SetBaoXiangNum(++count);
		}

		private void SetBaoXiangNum(int num){
			anim.SetTrigger("shake");
			BaoXiangNum.text = "x"+num;
		}
	#endregion

}
