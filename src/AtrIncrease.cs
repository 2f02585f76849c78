/*
 * Adds the buff value to one player attribute when triggered and subtracts the same value in
 * OnDestroy, so the bonus lasts as long as the component; UseTime ends it on timeout.
 */
using UnityEngine;

public class AtrIncrease : BUFF
{
	public override void SelfCallStart()
	{
		BUFFAction(this.gameObject);
	}

	public override void BUFFAction(GameObject go)
	{
		base.BUFFAction(go);
		BUFFAction();

	}

	public void BUFFAction()
	{
		BattleDataClass.playerData.UpdateAttributeByKey(_buff.attrId, _buff.Val);
	}

	void Update()
	{
		UseTime();
	}

	public override void EndBUFF()
	{
		base.EndBUFF();
	}

	void OnDestroy()
	{
		BattleDataClass.playerData.UpdateAttributeByKey(_buff.attrId, _buff.Val * -1);
	}
}
