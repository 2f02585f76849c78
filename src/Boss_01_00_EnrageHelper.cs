/*
 * On start, stops player firing at game_ending priority, freezes player movement and, if anyone
 * listens, requests the dialog for state -105.
 */
using UnityEngine;


public class Boss_01_00_EnrageHelper : MonoBehaviour
{
	// Use this for initialization
	void Start () 
	{
        //暂停一起exper
        PlayerManager.instance.StopFireByPriority(PlayerManager.FirePriority.game_ending);

        BattleSceneStaticRef.instance.Me.GetComponent<PlayerControl>().AllowMove = false;
        if (BattleMsgCenter.ShowDialogHandler != null)
        {
            BattleEventArgs e = new BattleEventArgs();
            e.Arg.Add("state", (int)-105);
            BattleMsgCenter.ShowDialogHandler(this.gameObject, e);
        }
	}
}
