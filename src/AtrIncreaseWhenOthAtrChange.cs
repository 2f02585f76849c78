/*
 * Ties one player attribute to attribute 111. After 111 changes, it adds half of 111's sum times
 * the buff value. Just before 111 changes, it takes that amount off again. The add flag records
 * that a bonus was applied, so the will-change and end paths subtract only after one.
 */
using UnityEngine;

public class AtrIncreaseWhenOthAtrChange : BUFF
{
	bool add = false;

	public override void SelfCallStart()
	{
		BUFFAction(this.gameObject);
	}

	void Update()
	{
		BuffUpdate();
	}

	public override void BUFFAction(GameObject go)
	{
		BattleMsgCenter.PlayerAtrChangedHandler += new BattleEvent(ChangeAtr);
		BattleMsgCenter.PlayerAtrWillChangeHandler += new BattleEvent(DeAtr);
		base.BUFFAction(go);
	}

	void OnDestroy()
	{
		BattleMsgCenter.PlayerAtrWillChangeHandler -= new BattleEvent(DeAtr);
		BattleMsgCenter.PlayerAtrChangedHandler -= new BattleEvent(ChangeAtr);
	}

	public override void EndBUFF()
	{
		if (add)
		{
			// The int cast binds before the division, so halving is integer division: a sum of 7.9
			// gives 7 / 2 = 3.
			float value = (int)BattleDataClass.playerData.attDic[111].GetSumData() / 2;
			BattleDataClass.playerData.UpdateAttributeByKey(_buff.attrId, -1 * value * _buff.Val);
		}
		base.EndBUFF();
	}

	void ChangeAtr(GameObject sender, BattleEventArgs e)
	{
		if ((int)e.Arg["AtrId"] == 111)
		{
			add = true;
			float value = (int)BattleDataClass.playerData.attDic[111].GetSumData() / 2;
			BattleDataClass.playerData.UpdateAttributeByKey(_buff.attrId, value * _buff.Val);
		}
	}

	void DeAtr(GameObject sender, BattleEventArgs e)
	{
		if (add)
		{
			float value = (int)BattleDataClass.playerData.attDic[111].GetSumData() / 2;
			BattleDataClass.playerData.UpdateAttributeByKey(_buff.attrId, -1 * value * _buff.Val);
		}
	}
}
