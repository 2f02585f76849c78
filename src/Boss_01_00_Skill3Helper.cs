/*
 * Runs beside a BossSkillEx. On start it freezes the player, disables the boss collider and stops
 * firing. After 3 seconds it requests dialog state -106, and 2 seconds later it sends ContinuePlay
 * down the BossShow hierarchy and deactivates the player object.
 */
using UnityEngine;
using System.Collections;

[RequireComponent(typeof(BossSkillEx))]
public class Boss_01_00_Skill3Helper : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {
        BattleSceneStaticRef.instance.Me.GetComponent<PlayerControl>().AllowMove = false;
        GetComponent<BossSkillEx>().Boss.cacheCollider2D.enabled = false;
        //不让怪出来
        PlayerManager.instance.StopFireByPriority(PlayerManager.FirePriority.game_ending);
        StartCoroutine(StartSkill());
    }

    IEnumerator StartSkill()
    {
        yield return new WaitForSeconds(3);
        BattleEventArgs e = new BattleEventArgs();
        e.Arg.Add("state", (int)-106);
        BattleMsgCenter.ShowDialogHandler(this.gameObject, e);
        yield return new WaitForSeconds(2);
        BattleSceneStaticRef.instance.BossShow.BroadcastMessage("ContinuePlay", SendMessageOptions.DontRequireReceiver);
        BattleSceneStaticRef.instance.Me.SetActive(false);
    }
}
