using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Feeds endless mode round after round: when a round's entries run out it builds the next
/// round's entries into the battle's enemy data, loads their assets, and then lets the refresh
/// start again. waveCount is the round being played.
/// </summary>
public class EndlessModeLoadAssetsManager
{
    private static EndlessModeLoadAssetsManager ins;

    public static EndlessModeLoadAssetsManager Ins
    {
        get
        {
            if (ins == null)
            {
                ins = new EndlessModeLoadAssetsManager();
            }
            return ins;
        }
    }

    public int waveCount = 1;

    /// <summary>
    /// Called when an endless battle starts; round 1 was built with the battle data, so counting
    /// starts there.
    /// </summary>
    public void StartLoadDataBase()
    {
        waveCount = 1;
    }

    /// <summary>
    /// Builds round's entries into BattleDataClass.enemyData.endlessDataList and calls onFinish
    /// once every asset they use can be fetched.
    /// </summary>
    public void GetNextBattleDataClass(int round, AssetsGetter_AsynLoader.OnFinish onFinish)
    {
        waveCount = round;
        List<string> assets = new List<string>();
        BattleStatic.CreateTargetRoundBattleDataClass(round, (int)BattleDataClass.playerData.fightcapacity, ref BattleDataClass.enemyData.endlessDataList, ref assets);
        BattleDataClass.curLevelAssetList = assets;

        GameObject go = new GameObject("EndlessModeLoadAssetsManager");
        go.AddComponent<AssetsGetter_AsynLoader>().BeginLoad(assets.ToArray(), delegate
        {
            Object.Destroy(go);
            onFinish();
        });
    }
}
