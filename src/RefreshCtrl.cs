/*
 * On Awake, picks the spawner for the current battle and adds it to this object: endless battles
 * get RefreshInEndless, all others WaveRefreshManager. It also listens for the boss warning,
 * raising CDPauseHandler with status true at once and with status false four seconds later through
 * Invoke.
 */
using UnityEngine;

/// <summary>
/// 对不同刷新类型进行区分
/// </summary>
public class RefreshCtrl : MonoBehaviour
{
    private void Awake()
    {
            if (AttributeData.GetIns.currentBattleType == EBattleLevelStageType.Endless)
            {
                gameObject.AddComponent<RefreshInEndless>();
            }
            else
            {
                gameObject.AddComponent<WaveRefreshManager>();
            }
        
        BattleMsgCenter.BossShowLogoHanlder += OnShowBossWarning;
    }
    
    void OnDestroy()
    {
        BattleMsgCenter.BossShowLogoHanlder -= OnShowBossWarning;
    }

    void OnShowBossWarning(GameObject tg, BattleEventArgs e)
    {
        if (BattleMsgCenter.CDPauseHandler != null)
        {
            BattleEventArgs args = new BattleEventArgs();
            args.Arg["status"] = true;
            BattleMsgCenter.CDPauseHandler(gameObject, args);
        }
        // Each warning schedules its own OnHide, so overlapping warnings each send their own false
        // status.
        Invoke("OnHide", 4f);
    }

    void OnHide()
    {
        if (BattleMsgCenter.CDPauseHandler != null)
        {
            BattleEventArgs args = new BattleEventArgs();
            args.Arg["status"] = false;
            BattleMsgCenter.CDPauseHandler(gameObject, args);
        }
    }
}
