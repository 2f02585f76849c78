/*
 * Sends a two-value setup to the buff's flash object when one exists.
 */
using UnityEngine;

public class Buff_AnNengLiang : DragonBuff
{
    public Buff_AnNengLiang()
	{
	}

    public override void SelfCallStart()
    {
        BUFFAction();
    }

    public override void BUFFAction()
    {
        base.BUFFAction();
        // Example: time 10, val[0] 2 and val[1] 6 send Vector2(3, 5).
        float num = _buff.time / float.Parse(_buff.val[0]);
        float num2 = float.Parse(_buff.val[1]) / float.Parse(_buff.val[0]);
        if(m_GObjBuffFlash)
        {
            m_GObjBuffFlash.SendMessage("Init", new Vector2(num2, num));
        }
    }
}
