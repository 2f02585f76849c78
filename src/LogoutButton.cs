/*
 * Button handlers: one logs out through CPermanentUI.upStopGame, the other plays the opening movie
 * with cancel allowed.
 */
using UnityEngine;

public class LogoutButton : MonoBehaviour {

    /// <summary>
    /// 退出帐号
    /// </summary>
	public void Logout () {
        Debuger.Log("执行账号退出");
        CPermanentUI.getPerInstance.upStopGame();
    }

    /// <summary>
    /// 播放CG
    /// </summary>
    public void PlayCG()
    {
        CTool.CGPlayer(true);
    }
}
