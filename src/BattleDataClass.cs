/*
 * Holds all per-battle state in static fields shared across the battle scene.
 * CreateBattleDataClass allocates every table, builds the player and crystal data, and fills the
 * level, enemy and asset data according to the current battle type. For activities, it also parses
 * award and drop strings and precomputes a random assignment of drop items to monster slots. Clear
 * empties the tables in place and clears the player data. Because the fields are static, values
 * persist until the next Create or Clear.
 */
using System.Collections.Generic;
using proto_file.game.dragon;
using UnityEngine;


public static class BattleDataClass
{


    /// <summary>
    /// Key into monster_hp_list, reset to 1 on every creation.
    /// </summary>
    public static int level_key = 1;
    public static Dictionary<int, int> monsterKillCount_dic;
    public static Dictionary<int, int> monsterKillHp_dic;
    public static List<int> monster_wave_list;
    public static Dictionary<int, int> monster_hp_list;
    public static Dictionary<int, int> crystalScoreDict;
    public static int crystalNum = 0;
    public static Dictionary<int, int> crystalTable;
    public static float cameraSpeed = 2f;

    public static List<string> assetsNameList = new List<string>();

    public static float pet_lowerLimit;

    public static AwardListRequest awardData;
    public static bool usingFriendDragon = false;
    public static BattleLevelData levelData;
    public static BattleEnemyData enemyData;
    public static BattlePlayerData playerData;
    public static EndlessLvList endlessData;
    /// <summary>
    /// Bullet damage entries keyed by bullet name; AssistDragonData adds one per assist position.
    /// </summary>
    public static Dictionary<string, BulletDamageClass> bulletDatas;
    public static Dictionary<string, int> singleMonsterGradeTable;

    public static Dictionary<int, ItemInfo> monsterDropInfoTable;
    public static List<ItemInfo> monsterDropList;
    public static List<ItemInfo> monsterDropSequence;
    /// <summary>
    /// Sums the per-type counts in currentMonsterDic; returns 0 when the table is empty.
    /// </summary>
    public static int GetCurrentLevelMonsterAmount()
    {
        int amount = 0;
        foreach (var i in currentMonsterDic.Values)
        {
            amount += i;
        }
        return amount;
    }
    /// <summary>
    /// Returns one entry per monster, each either null or a single-unit drop. For example, 2 of
    /// item A and 1 of item B over 5 monsters gives three units on three distinct random slots and
    /// two nulls.
    /// </summary>
    public static List<ItemInfo> GetRandDropSequence()
    {
        List<ItemInfo> dropSequence = new List<ItemInfo>();
        int total = GetCurrentLevelMonsterAmount();
        List<int> random_indexs = new List<int>();
        for (int i = 0; i < total; i++)
        {
            random_indexs.Add(i);
            dropSequence.Add(null);//初始化为null
        }
        List<ItemInfo> allInfo = new List<ItemInfo>();
        foreach (var i in monsterDropList)
        {
            // Each drop entry is expanded into item_amount copies of amount 1, so an entry with
            // amount 0 contributes nothing.
            for (int j = 0; j < i.item_amount; j++)
            {
                ItemInfo info = new ItemInfo();
                info.item_id = i.item_id;
                info.item_type = i.item_type;
                info.item_amount = 1;
                allInfo.Add(info);
            }
        }
        // Each pass takes a random position from the remaining pool and a random unit item. The
        // slot is the monster index stored at that pool position. If units outnumber monsters,
        // the loop stops once the pool is empty.
        for (int i = allInfo.Count, j = 0; j < i && random_indexs.Count > 0; j++)
        {
            int random_index = 0;
            if (random_indexs.Count > 0)
            {
                random_index = Random.Range(0, random_indexs.Count);

            }
            int slot = random_indexs[random_index];
            // The unit is drawn at random from the remaining pool. Each unit is a distinct object,
            // so removing by reference takes out exactly that one.
            dropSequence[slot] = allInfo[Random.Range(0, allInfo.Count)];
            random_indexs.RemoveAt(random_index);
            allInfo.Remove(dropSequence[slot]);
        }
        return dropSequence;
    }

    public static Dictionary<int, int> foodProduct_Dic;
    public static Dictionary<string, int> killedMonstersTable;


    /// <summary>
    /// Monster counts summed by GetCurrentLevelMonsterAmount; this sum sets the length of the drop
    /// sequence.
    /// </summary>
    public static Dictionary<int, int> currentMonsterDic;
    public static Dictionary<int, int> allMonsterDic;
    public static List<string> curLevelAssetList;
    public static BattleEnemyData nextBattleEnemyData;
    public static List<string> nextEnemysAssetName;
    /// <summary>
    /// Must run before any other member is used, because every table is allocated here; lvid is
    /// passed to the level data constructors.
    /// </summary>
    public static void CreateBattleDataClass(int lvid)
    {

        QtCount.InitAllData();
        BattleStatic.Init();
        monsterKillCount_dic = new Dictionary<int, int>();
        monsterKillHp_dic = new Dictionary<int, int>();
        monster_wave_list = new List<int>();
        monster_hp_list = new Dictionary<int, int>();
        crystalScoreDict = new Dictionary<int, int>();
        crystalTable = new Dictionary<int, int>();
        assetsNameList = new List<string>();
        bulletDatas = new Dictionary<string, BulletDamageClass>();
        singleMonsterGradeTable = new Dictionary<string, int>();

        monsterDropInfoTable = new Dictionary<int, ItemInfo>();
        monsterDropList = new List<ItemInfo>();
        monsterDropSequence = new List<ItemInfo>();
        foodProduct_Dic = new Dictionary<int, int>();
        killedMonstersTable = new Dictionary<string, int>();
        currentMonsterDic = new Dictionary<int, int>();
        allMonsterDic = new Dictionary<int, int>();
        curLevelAssetList = new List<string>();
        nextBattleEnemyData = new BattleEnemyData();
        nextEnemysAssetName = new List<string>();
        bossHpDic = new Dictionary<int, int>();


        level_key = 1;
        // Seeds the HP total for the first level key at zero.
        monster_hp_list[level_key] = 0;
        killedMonstersTable.Clear();

        awardData = new AwardListRequest();
        awardData.battledata = new DataForGrade();
        awardData.battledata.cheat_report = new CheatReport();



        playerData = new BattlePlayerData();

        // Crystal ids 100001 to 100010 are read from the base config when present. Each id found
        // gets its score and a zero counter, and absent ids are left out.
        for (int i = 100001; i <= 100010; i++)
        {
            if (GameData.baseConfig.ContainsKey(i + ""))
            {
                crystalScoreDict.Add(i, int.Parse(GameData.baseConfig[i + ""]));
                crystalTable.Add(i, 0);
            }
        }
        crystalNum = 0;
        // The base config must contain endless_pet_lowhp as float text, or this throws for every
        // battle type.
        pet_lowerLimit = float.Parse(GameData.baseConfig["endless_pet_lowhp"]);
        // Activity battles use their own builder. Main line, expedition and the default case build
        // level and enemy data from the current game level and add one wave count parsed from
        // appear_rule.
        if (AttributeData.GetIns.currentBattleType == EBattleLevelStageType.Acitivities)
        {
            CreateActivityBattleData(lvid);
        }
        else if (AttributeData.GetIns.currentBattleType == EBattleLevelStageType.MainLine)
        {
            GameLevel gl = AttributeData.GetIns.getGameLevel();
            levelData = new BattleLevelData(lvid, gl);
            enemyData = new BattleEnemyData(gl);
            assetsNameList.AddRange(enemyData.GetEnemyAssets());

            monster_wave_list.Add(int.Parse(gl.appear_rule));
        }
        else if (AttributeData.GetIns.currentBattleType == EBattleLevelStageType.Expedition)
        {
            GameLevel gl = AttributeData.GetIns.getGameLevel();
            // Expedition overwrites the level's stage_level with the expedition's before the level
            // and enemy data are built.
            gl.stage_level = AttributeData.GetIns.mapToAtk_List.expedition_info.stage_level;
            levelData = new BattleLevelData(lvid, gl);
            enemyData = new BattleEnemyData(gl);
            assetsNameList.AddRange(enemyData.GetEnemyAssets());

            monster_wave_list.Add(int.Parse(gl.appear_rule));
        }
        else if (AttributeData.GetIns.currentBattleType == EBattleLevelStageType.Endless)
        {
            levelData = new BattleLevelData(lvid, AttributeData.GetIns.getGameLevel());
            // The loop body runs only for round 1. That round is generated from
            // playerData.fightcapacity and becomes the current enemy data and asset list.
            for (int i = 1; i < 2; i++)
            {
                List<string> assets = new List<string>();
                BattleEnemyData bed = new BattleEnemyData();


                BattleStatic.CreateTargetRoundBattleDataClass(i, (int)playerData.fightcapacity, ref bed.endlessDataList, ref assets);

                if (i == 1)
                {
                    enemyData = bed;
                    curLevelAssetList = assets;
                    assetsNameList.AddRange(assets);
                }
            }
        }
        else
        {
            GameLevel gl = AttributeData.GetIns.getGameLevel();
            levelData = new BattleLevelData(lvid, gl);
            enemyData = new BattleEnemyData(gl);
            assetsNameList.AddRange(enemyData.GetEnemyAssets());

            monster_wave_list.Add(int.Parse(gl.appear_rule));
        }
    }

    /// <summary>
    /// Empties tables in place instead of reallocating them, so a prior CreateBattleDataClass is
    /// required. It also nulls the level, enemy, next-enemy and endless data and resets the endless
    /// level.
    /// </summary>
    public static void Clear()
    {
        monsterKillCount_dic.Clear();
        monsterKillHp_dic.Clear();
        monster_wave_list.Clear();
        monster_hp_list.Clear();
        crystalScoreDict.Clear();
        crystalTable.Clear();
        assetsNameList.Clear();
        bulletDatas.Clear();
        singleMonsterGradeTable.Clear();

        monsterDropInfoTable.Clear();
        monsterDropList.Clear();
        monsterDropSequence.Clear();

        foodProduct_Dic.Clear();

        currentMonsterDic.Clear();
        allMonsterDic.Clear();
        curLevelAssetList.Clear();
        nextEnemysAssetName.Clear();
        nextBattleEnemyData = null;
        endlessData = null;
        AttributeData.GetIns.InitEndlessLevel();

        levelData = null;
        enemyData = null;

        playerData.Clear();
    }

    private static void CreateActivityBattleData(int lvid)
    {
        //当前资源
        GameActivities gA = new GameActivities(lvid.ToString());
        levelData = new BattleLevelData(lvid, gA);
        enemyData = new BattleEnemyData(gA);
        assetsNameList.AddRange(enemyData.GetEnemyAssets());
        //判断活动任务类型

        if (gA.stage_type == 1)
        {
            foreach (var i in gA.monster_award)
            {
                string[] insertValue = i.Split('|');
                //怪物id 对应下落id
                singleMonsterGradeTable.Add(insertValue[0], int.Parse(insertValue[2]));
            }
        }
        else if (gA.stage_type == 2)
        {
            // Award entries map the monster id in field 0 to an item with type in field 2, id in
            // field 3 and amount in field 4. Drop-list entries hold type, id and amount in fields
            // 0 to 2.
            foreach (var i in gA.monster_award)
            {
                ItemInfo info = new ItemInfo();
                string[] insertValue = i.Split('|');
                info.item_id = int.Parse(insertValue[3]);
                info.item_type = int.Parse(insertValue[2]);
                info.item_amount = int.Parse(insertValue[4]);
                monsterDropInfoTable.Add(int.Parse(insertValue[0]), info);
            }
            foreach (var i in gA.monster_drop_list)
            {
                string[] insertValue = i.Split('|');
                ItemInfo info = new ItemInfo();
                info.item_id = int.Parse(insertValue[1]);
                info.item_type = int.Parse(insertValue[0]);
                info.item_amount = int.Parse(insertValue[2]);
                monsterDropList.Add(info);
            }
        }
        // currentMonsterDic was filled by GetEnemyAssets above, so the sequence has one slot per
        // monster; drop units beyond that count are left unplaced.
        monsterDropSequence = GetRandDropSequence();


    }

    #region--boss 血量
    /// <summary>
    /// Boss HP table, reallocated on each CreateBattleDataClass.
    /// </summary>
    public static Dictionary<int, int> bossHpDic;
    #endregion
}
