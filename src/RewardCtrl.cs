/*
 * Subscribes to BattleMsgCenter.EnterRewardHandler for this object's lifetime. On each event it
 * instantiates the named asset and passes reward_id to that asset's InitRewardInfo.
 */
using System;
using UnityEngine;

public class RewardCtrl : MonoBehaviour
{
	private void Start()
	{
		BattleMsgCenter.EnterRewardHandler = (BattleEvent)Delegate.Combine(BattleMsgCenter.EnterRewardHandler, new BattleEvent(this.EnterRewardStage));
	}

	private void OnDestroy()
	{
		BattleMsgCenter.EnterRewardHandler = (BattleEvent)Delegate.Remove(BattleMsgCenter.EnterRewardHandler, new BattleEvent(this.EnterRewardStage));
	}

	private void EnterRewardStage(GameObject tg, BattleEventArgs e)
	{
		string text = (string)e.Arg["assetname"];
		bool flag = (bool)e.Arg["reward"];
		string text2 = (string)e.Arg["reward_id"];
		GameObject gameObject = UnityEngine.Object.Instantiate(AssetsGetter.Instance.GetAsset(text)) as GameObject;
		// Sent without options, so Unity logs an error if the spawned object has no InitRewardInfo
		// receiver.
		gameObject.SendMessage("InitRewardInfo", text2);
	}
}
