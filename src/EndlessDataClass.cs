/*
 * Turns one row of the endless-mode table into typed fields, then picks which wave or boss to
 * spawn from it. The (id, playerforce) constructor splits the row text from
 * GameData.endlessDataList on commas. It pairs each cell with the column title at the same index
 * in GameData.endlessDataTitle and parses the named columns. It ends by calling SetEndlessData,
 * which picks a wave id by comparing the player's force with the row's threshold and then builds
 * the wave or boss data for the row's RefreshType. SetAwardData is a separate step that fills the
 * reward fields from a reward type and id.
 */
using System.Collections.Generic;
using UnityEngine;

public class EndlessDataClass
{
    public string id;                   //刷新id
    public RefreshType refreshType;     //类型

    public string[] normalSeq;          //普通时用的波次    刷小怪时填写波次，刷组时不填写
    public string[] PressSeq;           //高压时用的波次    刷小怪时填写波次，刷组时不填写

    public int lv;                      //Boss类型时的怪物等级
    public int force;                   //强压线/玩家在该阶段的经验值如果大于该数值则使用高压波次
    public string packageId;            //通关后的掉落包

    public MonsterRefreshTypeDb refreshDB;
    public FallingStoneDataClass stoneData;

    public string boss_monster;         //无尽Boss关概率变BOSS其他怪物
    public string[] jewelstage;          //宝珠刷新概率
    public string petsinfo;             //无尽宠物刷新
    public int loopid;                  //刷怪循环组
    public int gold_min;                //最小奖金
    public int gold_max;                //最大奖金

    public WaveDb useWave;              //使用的波次        刷小怪时填写波次，刷组时不填写
    public WaveDb useWaveInBossStage;   //波次下使用的怪   Boss关概率变boss
    public EnemyDataClass BossData;      //Boss类型时的怪物信息类
    public MonsterRefreshTypeDb usePetData;               //使用的宠物信息

    public string useRewardAsset;    //使用的奖励路径
    public int rewardType;//奖励类型
    public bool hasChest;//宝箱
    public string chest_id;
    public string useWaveId;

    /// <summary>
    /// Maps column title to cell text for the row being parsed; only the parsing constructor fills
    /// it.
    /// </summary>
    Dictionary<string, string> temp = new Dictionary<string, string>();

    /// <summary>
    /// Defaults leave every array and data object null, so normalSeq or PressSeq must be set before
    /// SetEndlessData is called, since it indexes them.
    /// </summary>
    public EndlessDataClass()
    {
        this.id = string.Empty;
        refreshType = RefreshType.Monster_S;
        normalSeq = null;
        PressSeq = null;
        lv = 1;
        force = 0;
        packageId = string.Empty;
        useWave = null;
        useWaveInBossStage = null;
        boss_monster = string.Empty;
        jewelstage = null;
        BossData = null;
        petsinfo = string.Empty;
        usePetData = null;
        loopid = 0;
        gold_min = 0;
        gold_max = 0;
        useRewardAsset = string.Empty;
        rewardType = 0;
        hasChest = false;
        useWaveId = string.Empty;
        chest_id = string.Empty;

    }
    /// <param name="id">无尽表id</param>
    /// <param name="playerforce">玩家当前的力量</param>
    public EndlessDataClass(string id, int playerforce)
    {
        this.id = id;
        string[] strValue = GameData.endlessDataList[this.id].Split(',');
        // Only the first cell under a repeated title is kept. A row with fewer cells than there
        // are titles throws IndexOutOfRangeException.
        for (int i = 0; i < GameData.endlessDataTitle.Count; i++)
        {
            if (!temp.ContainsKey(GameData.endlessDataTitle[i]))
            {
                temp.Add(GameData.endlessDataTitle[i], strValue[i]);
            }
        }
        refreshType = (RefreshType)int.Parse(temp["endless_type"]);
        // Split('|') never returns an empty array, so each sequence holds at least one entry, even
        // if that entry is an empty string.
        normalSeq = temp["endless_sequence"].Split('|');
        PressSeq = temp["endless_press_sequence"].Split('|');
        lv = int.Parse(temp["endless_level"]);
        force = int.Parse(temp["endless_power"]);
        packageId = temp["endless_drop"];
        string usepath = temp["endless_metro"];
        // A metro path of "0" leaves refreshDB and stoneData null. Otherwise one falling-stone
        // group is chosen at random from the refresh row's ';'-separated parameter.
        if (usepath.Equals("0"))
        {
        }
        else
        {
            refreshDB = new MonsterRefreshTypeDb(usepath);
            string[] p = refreshDB.parameter.Split(';');
            int num = p.Length;
            // Random.Range with int arguments excludes the upper bound, so with num 3 the index is
            // 0, 1 or 2.
            stoneData = new FallingStoneDataClass(p[UnityEngine.Random.Range(0, num)]);
        }
        boss_monster = temp["boss_monster"];
        jewelstage = temp["endless_jewelstage"].Split('|');
        petsinfo = temp["endless_petstage"];
        loopid = int.Parse(temp["endless_loop"]);
        gold_min = int.Parse(temp["gold_min"]);
        gold_max = int.Parse(temp["gold_max"]);
        SetEndlessData(playerforce);
    }

    //设置刷怪所需的波次,Boss，宠物数据
    public void SetEndlessData(int playerForce)
    {
        // A force above the threshold takes the high-pressure sequences.
        if (playerForce > force)
        {
            useWaveId = PressSeq[UnityEngine.Random.Range(0, PressSeq.Length)];
        }
        else
        {
            // Equal force takes the normal sequence: with force 500, a player force of 500 uses
            // normalSeq and 501 uses PressSeq.
            useWaveId = normalSeq[UnityEngine.Random.Range(0, normalSeq.Length)];
        }


        // Monster_S and Monster_M load the chosen id as a wave, and Boss treats the same id as an
        // enemy id at level lv. Reward clears all three spawn fields, and any other type keeps
        // whatever was set before.
        switch (refreshType)
        {
            case RefreshType.Monster_S:
            case RefreshType.Monster_M:
                useWave = new WaveDb(useWaveId);
                useWaveInBossStage = null;
                BossData = null;
                break;
            case RefreshType.Boss:
                useWave = null;
                // A boss_monster of "0" skips the boss-stage wave and leaves useWaveInBossStage as
                // it was. Otherwise the text is parsed as wave order entries by InitEles.
                if(boss_monster!="0")
                { 
                    useWaveInBossStage = new WaveDb();
                    useWaveInBossStage.InitEles(boss_monster);
                }
                BossData = new EnemyDataClass(useWaveId, lv);
                break;
            case RefreshType.Reward:
                useWaveInBossStage = null;
                useWave = null;
                BossData = null;
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Type 1 reads award_id as a monster-refresh row for a pet. Type 2 picks a random jewel asset
    /// from jewelstage and treats a nonzero award_id as a chest. Any other type clears the reward
    /// fields.
    /// </summary>
    public void SetAwardData(int type,int award_id)
    {
        rewardType = type;        
        if (type == 1)
        {
            usePetData = new MonsterRefreshTypeDb(award_id.ToString());
            useRewardAsset = string.Empty;
            hasChest = false;
            chest_id = string.Empty;
        }
        else if (type == 2)
        {
            useRewardAsset = jewelstage[Random.Range(0, jewelstage.Length)];
            usePetData = null;
            // An award_id of 0 gives hasChest false, while chest_id still becomes "0".
            hasChest = award_id == 0 ? false : true;
            chest_id = award_id.ToString();
        }
        else
        {
            useRewardAsset = string.Empty;
            usePetData = null;
            hasChest = false;
            chest_id = string.Empty;
        }
    }
}
