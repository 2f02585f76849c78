/*
 * Armor buff that subscribes to player damage and shrinks each incoming hit by |Val| for as long
 * as it lives.
 */
using UnityEngine;

public class Buff_DianCiHuJia : DragonBuff
{
    public Buff_DianCiHuJia()
	{
	}

    public override void SelfCallStart()
    {
        BattleMsgCenter.PlayerDamageHandler += BeginSetBUFF;
        BUFFAction();
    }

    private void OnDestroy()
    {
        BattleMsgCenter.PlayerDamageHandler -= BeginSetBUFF;
    }

    public void BeginSetBUFF(GameObject sender, BattleEventArgs e)
    {
        QtResult qtResult = (QtResult)e.Arg["result"];
        // Values of zero or above are not damage and pass unchanged.
        if (qtResult.value >= 0f)
        {
            return;
        }
        // Capped at 0 so armor never heals. Example: Val 10 turns -30 into -20 and -5 into 0.
        qtResult.value = Mathf.Min(qtResult.value + Mathf.Abs(_buff.Val), 0f);
    }

    public override void BUFFAction()
    {
        base.BUFFAction();
        this.SetBuffFlash();
    }

    protected override void UseTime()
    {
        base.UseTime();
    }

    public override void EndBUFF()
    {
        base.EndBUFF();
    }
}
