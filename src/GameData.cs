/*
 * Holds the client's global state in static fields and builds its lookup tables. When the class
 * first initializes, it parses key=value lines from settings.txt in the streaming assets folder,
 * and the status URL and local key are read from those settings. CreateClientDataList must run
 * after the data bundles have filled DBReader. It replaces every table with one keyed by the row
 * id, and fills the matching title list from that table's "id" row. Before that call, almost every
 * table field is null.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using proto_file.game.dragon;

/// <summary>
/// Static store of the client: server list and addresses, network keys, device and login state,
/// and the client tables. Each table maps the first CSV column (the id) to its whole row, and its
/// title list holds the column names of the "id" row.
/// </summary>
public static class GameData
{
    #region 设置 settings.txt
    /// <summary>
    /// Static initializers run in textual order, so this field must stay above localDataUrl and
    /// localKey. If it were moved below them, GetSetting would run against a null dictionary while
    /// the class initializes.
    /// </summary>
    static Dictionary<string, string> settings = ReadSettings();

    /// <summary>
    /// If the file is missing, readFile gives null, which becomes one empty line with no '=', so
    /// the result is an empty dictionary. A line is skipped when it starts with '#', has no '=', or
    /// starts with '='. Only the first '=' splits a line, so "a = b=c" gives key "a" and value
    /// "b=c". Trim also removes a trailing '\r' from Windows line ends. When a key appears twice,
    /// the later line wins.
    /// </summary>
    static Dictionary<string, string> ReadSettings()
    {
        Dictionary<string, string> dic = new Dictionary<string, string>();
        string text = FileUtils.readFile(Application.streamingAssetsPath + "/settings.txt");
        foreach (string line in (text ?? string.Empty).Split('\n'))
        {
            int index = line.IndexOf('=');
            if (!line.StartsWith("#") && index > 0)
            {
                dic[line.Substring(0, index).Trim()] = line.Substring(index + 1).Trim();
            }
        }
        return dic;
    }

    /// <summary>
    /// Gives null for a key that settings.txt does not define, because TryGetValue leaves the out
    /// value at its default.
    /// </summary>
    public static string GetSetting(string key)
    {
        string value;
        settings.TryGetValue(key, out value);
        return value;
    }
    #endregion

    #region 服务器
    /// <summary>
    /// The value of the status_url setting; both asset bundle prefixes below are derived from it.
    /// </summary>
    public static string localDataUrl = GetSetting("status_url");
    public static string SocketAddress;
    public static int SocketPort;
    public static ServerList_ServerBarInfo selectedZone;
    public static Dictionary<int, ServerList_ServerBarInfo> barInfoList = new Dictionary<int, ServerList_ServerBarInfo>();
    public static int serverid;
    public static int ServerLastLogin;
    public static string svrVersion;
    public static string AssetbundleUrl;
    /// <summary>
    /// The Uri constructor needs status_url to be an absolute URI. If the setting is missing (null)
    /// or relative, it throws while the class initializes, and every later use of GameData then
    /// fails. Host keeps only the host name and drops scheme, port and path.
    /// </summary>
    public static string AssetbundleMainUrlPrefix = new Uri(localDataUrl).Host;
    /// <summary>
    /// The backup list starts with the same single host as the main prefix.
    /// </summary>
    public static string[] AssetbundleBackupUrlPrefix = new string[] { new Uri(localDataUrl).Host };
    public static int clientUpdateState;
    public static string clientUpdateUrl;
    public static string server_notice_url;
    public static string active_notice_url;
    #endregion

    #region 密钥 登录 设备
    /// <summary>
    /// Null when settings.txt has no local_key line.
    /// </summary>
    public static string localKey = GetSetting("local_key");
    public static string privateKey;
    public static string deviceID = "0";
    public static List<HardwareInfo> hardWareInfo = new List<HardwareInfo>();
    public static string platform;
    public static LoginResponse loginData;
    public static bool isRegisterLogin;
    public static string userName;
    public static string userPass;
    public static string sessionID;
    public static bool isHighQuality = true;
    public static bool CapacityCheckPassed;
    public static bool IsLoginFb;
    #endregion

    /// <summary>
    /// Reads AttributeData.GetIns on every access rather than storing it, so it always gives
    /// whatever instance GetIns returns at that moment.
    /// </summary>
    public static AttributeData me { get { return AttributeData.GetIns; } }

    public enum GameType
    {
        explortion = 7,
    }

    /// <summary>
    /// 战斗区域的边界
    /// </summary>
    public class GamePlane
    {
        /// <summary>
        /// PlayerControl clamps the dragon to these values every frame it moves, so x stays in
        /// [-25, 25] and y in [-40, 40].
        /// </summary>
        public float GamePlane_Top = 40f;
        public float GamePlane_Bottom = -40f;
        public float GamePlane_Left = -25f;
        public float GamePlane_Right = 25f;
    }

    /// <summary>
    /// One shared instance; changing a field here changes the clamp at once for every reader.
    /// </summary>
    public static GamePlane gamePlaneData = new GamePlane();

    #region 客户端表
    /// <summary>
    /// Empty until CreateClientDataList runs, and ReadConfigArray then gives empty arrays for every
    /// key.
    /// </summary>
    public static Dictionary<string, string> baseConfig = new Dictionary<string, string>();
    public static string[] battleReliveCost;
    public static string[] expressions;
    public static string[] loginMsg;
    public static string[] boss_rage_drop_info;
    public static string[] role_drop_death_info;
    public static List<string> sensitiveWord = new List<string>();
    public static Dictionary<string, string> elementRestrainDataList = new Dictionary<string, string>();
    /// <summary>
    /// Replaced by PropertyDataClass.GetAllAttribute at the end of CreateClientDataList.
    /// </summary>
    public static Dictionary<int, PropertyDataClass> AttributeDataDic = new Dictionary<int, PropertyDataClass>();

    /// <summary>
    /// These four tables have no title list. Like the tables below, they stay null until
    /// CreateClientDataList assigns them.
    /// </summary>
    public static Dictionary<string, string> activesViewInfoList, achievementPointDataList, mailInfoList, CitySceneInfoList;
    public static Dictionary<string, string> achievementDataList, activitiesInfoList, battleCalDataList, bossDataList, bossLvDataList, buffDataList;
    /// <summary>
    /// A title list keeps the column order of the "id" row, so index i of a title matches cell i of
    /// a row split on ','.
    /// </summary>
    public static List<string> achievementDataTitle, activitiesInfoTitle, battleCalDataTitle, bossDataTitel, bossLvDataTitel, buffDataTitle;
    public static Dictionary<string, string> chapterInfoList, coinDataList, combatDataList, dragonFeelDataList, dragonInitDataList, dragonLevelDataList;
    public static List<string> chapterInfoTitle, coinDataTitle, combatDataTitle, dragonFeelDataListTitel, dragonInitDataListTitel, dragonLevelDataListTitel;
    public static Dictionary<string, string> dragonQualityDataList, dragonSkillDataList, dragonStarDataList, DragonRiskInfoList, dropPackageDataList, dropStarDataList;
    public static List<string> dragonQualityDataListTitel, dragonSkillDataTitle, dragonStarDataListTitel, DragonRiskTitleList, dropPackageDataTitle, dropStarDataTitle;
    public static Dictionary<string, string> endlessDataList, enemyDataList, enemyDropDataList, enemyLvDataList, equipDataList, equipDataLvList;
    public static List<string> endlessDataTitle, enemyDataTitel, enemyDropDataTitle, enemyLvDataTitel, equipDataTitel, equipDataLvTitel;
    public static Dictionary<string, string> equipDataStageList, equipDataStarList, equipgroupDataList, errorInfoList, ExpeditionRankingAwardInfoList, expeditionStationDataList;
    public static List<string> equipDataStageTitel, equipDataStarTitel, equipgroupDataTitle, errorInfoListTitle, ExpeditionRankingAwardInfoTitleList, expeditionStationDataListTitel;
    public static Dictionary<string, string> itemPackageDataList, itemsDataList, lotteryInfoList, mallInfoListList, mallsGoodsDataList, monsterRefreshDataList;
    public static List<string> itemPackageDataTitle, itemsDataTitle, lotteryInfoTitle, mallInfoListTitle, mallsGoodsDataListTitel, monsterRefreshDataTitle;
    public static Dictionary<string, string> NewbieGuideDataList, petComposeList, petElInfoList, petInfoList, petLvInfoList, rechargeInfoDataList;
    public static List<string> NewbieGuideDataTitle, petComposeListTitle, petElInfoListTitle, petInfoListTitle, petLvInfoListTitle, rechargeInfoDataListTitel;
    public static Dictionary<string, string> roleProffessionDataList, roleSkillDataList, roleUpgradeDataList, sectionDataList, shopResidentDataList, signRewardDataList;
    public static List<string> roleProffessionDataTitle, roleSkillDataTitle, roleUpgradeDataTitle, sectionDataTitle, shopResidentDataListTitel, signRewardTitle;
    // the client texts are an empty table until the data bundles load (the login screen's warnings come before them)
    public static Dictionary<string, string> spokesModuleDataList, storyDataList, taskDailyDataList, taskMainDataList, textClientInfoList = new Dictionary<string, string>(), textInfoList;
    public static List<string> spokesModuleDataTitle, storyDataTitle, taskDailyDataTitle, taskMainDataTitle, textClientInfoListTitle, textInfoListTitle;
    public static Dictionary<string, string> vipInfoDataList, waveRefreshDataList;
    public static List<string> vipInfoDataListTitel, waveRefreshDataTitle;
    #endregion

    /// <summary>
    /// 读取表：以第一列为键的整行，"id" 行是列名，从表中去掉
    /// </summary>
    static Dictionary<string, string> ReadTable(string name, out List<string> title)
    {
        // ReadAllCols builds a new dictionary on each call. When two rows share a first cell, the
        // later row replaces the earlier one. A name that DBReader does not hold gives an empty
        // table.
        Dictionary<string, string> dic = DBReader.ReadAllCols(name);
        // With no "id" row the title is an empty list, and the Remove below changes nothing.
        title = dic.ContainsKey("id") ? new List<string>(dic["id"].Split(',')) : new List<string>();
        // The header row is removed so it is never read as data; for example, SensitiveWord's keys
        // would otherwise include "id".
        dic.Remove("id");
        return dic;
    }

    static Dictionary<string, string> ReadTable(string name)
    {
        List<string> title;
        return ReadTable(name, out title);
    }

    /// <summary>
    /// 读取 id,value 表：键为第一列，值为其后的整段
    /// </summary>
    static Dictionary<string, string> ReadValueTable(string name)
    {
        Dictionary<string, string> dic = new Dictionary<string, string>();
        foreach (KeyValuePair<string, string> pair in ReadTable(name))
        {
            // Drops the key and its comma, and keeps the rest of the row whole, commas included.
            // For example, "battle_relive_cost,10;20;30" becomes key "battle_relive_cost" with
            // value "10;20;30". A row holding only a key, with no comma, makes Substring throw
            // ArgumentOutOfRangeException. Add cannot meet a duplicate here, because the source is
            // already a dictionary.
            dic.Add(pair.Key, pair.Value.Substring(pair.Key.Length + 1));
        }
        return dic;
    }

    static string[] ReadConfigArray(string key)
    {
        // Splits on ';', so "10;20;30" gives three strings. A key missing from BaseConfig gives an
        // empty array rather than null.
        return baseConfig.ContainsKey(key) ? baseConfig[key].Split(';') : new string[0];
    }

    /// <summary>
    /// 从资料库 (DBReader) 生成客户端的所有表
    /// </summary>
    public static void CreateClientDataList()
    {
        // Must come first, because every ReadConfigArray call below reads this table.
        baseConfig = ReadValueTable("BaseConfig.csv");
        battleReliveCost = ReadConfigArray("battle_relive_cost");
        expressions = ReadConfigArray("expressions");
        loginMsg = ReadConfigArray("login_msg");
        boss_rage_drop_info = ReadConfigArray("boss_rage_drop_info");
        role_drop_death_info = ReadConfigArray("role_drop_death_info");

        // 属性克制: 键为 攻击属性 + 防守属性，值为倍率
        elementRestrainDataList = ReadValueTable("ElementRestrainDataList.csv");

        // Keeps only the first cell of each row. The "id" row has already been removed, and the
        // order is the dictionary's enumeration order.
        sensitiveWord = new List<string>(ReadTable("SensitiveWord.csv").Keys);

        // These four are read without titles, so their column names are not kept anywhere.
        activesViewInfoList = ReadTable("ActivesViewInfoList.csv");
        achievementPointDataList = ReadTable("AchievementPointDataList.csv");
        mailInfoList = ReadTable("MailInfoList.csv");
        CitySceneInfoList = ReadTable("CitySceneInfoList.csv");

        // Each table is looked up by the CSV name it was registered under in DBReader. A name that
        // never loaded gives an empty table and an empty title rather than an exception. Every
        // call assigns new dictionaries, so code holding an old reference keeps the old data.
        achievementDataList = ReadTable("AchievementDataList.csv", out achievementDataTitle);
        activitiesInfoList = ReadTable("ActivitiesInfoList.csv", out activitiesInfoTitle);
        battleCalDataList = ReadTable("BattleCalDataList.csv", out battleCalDataTitle);
        bossDataList = ReadTable("BossDataList.csv", out bossDataTitel);
        bossLvDataList = ReadTable("BossLvDataList.csv", out bossLvDataTitel);
        buffDataList = ReadTable("BuffDataList.csv", out buffDataTitle);
        chapterInfoList = ReadTable("ChapterInfoList.csv", out chapterInfoTitle);
        coinDataList = ReadTable("CoinDataList.csv", out coinDataTitle);
        combatDataList = ReadTable("CombatDataList.csv", out combatDataTitle);
        dragonFeelDataList = ReadTable("DragonFeelDataList.csv", out dragonFeelDataListTitel);
        dragonInitDataList = ReadTable("DragonInitDataList.csv", out dragonInitDataListTitel);
        dragonLevelDataList = ReadTable("DragonLevelDataList.csv", out dragonLevelDataListTitel);
        dragonQualityDataList = ReadTable("DragonQualityDataList.csv", out dragonQualityDataListTitel);
        dragonSkillDataList = ReadTable("DragonSkillDataList.csv", out dragonSkillDataTitle);
        dragonStarDataList = ReadTable("DragonStarDataList.csv", out dragonStarDataListTitel);
        DragonRiskInfoList = ReadTable("DragonRiskInfoList.csv", out DragonRiskTitleList);
        dropPackageDataList = ReadTable("DropPackageDataList.csv", out dropPackageDataTitle);
        dropStarDataList = ReadTable("DropStarDataList.csv", out dropStarDataTitle);
        endlessDataList = ReadTable("EndlessDataList.csv", out endlessDataTitle);
        enemyDataList = ReadTable("EnemyDataList.csv", out enemyDataTitel);
        enemyDropDataList = ReadTable("EnemyDropDataList.csv", out enemyDropDataTitle);
        enemyLvDataList = ReadTable("EnemyLvDataList.csv", out enemyLvDataTitel);
        equipDataList = ReadTable("EquipDataList.csv", out equipDataTitel);
        equipDataLvList = ReadTable("EquipDataLvList.csv", out equipDataLvTitel);
        equipDataStageList = ReadTable("EquipDataStageList.csv", out equipDataStageTitel);
        equipDataStarList = ReadTable("EquipDataStarList.csv", out equipDataStarTitel);
        equipgroupDataList = ReadTable("EquipgroupDataList.csv", out equipgroupDataTitle);
        errorInfoList = ReadTable("ErrorInfoList.csv", out errorInfoListTitle);
        ExpeditionRankingAwardInfoList = ReadTable("ExpeditionRankingAwardInfoList.csv", out ExpeditionRankingAwardInfoTitleList);
        expeditionStationDataList = ReadTable("ExpeditionStationDataList.csv", out expeditionStationDataListTitel);
        itemPackageDataList = ReadTable("ItemPackageDataList.csv", out itemPackageDataTitle);
        itemsDataList = ReadTable("ItemsDataList.csv", out itemsDataTitle);
        lotteryInfoList = ReadTable("LotteryInfoList.csv", out lotteryInfoTitle);
        mallInfoListList = ReadTable("MallInfoList.csv", out mallInfoListTitle);
        mallsGoodsDataList = ReadTable("MallsGoodsDataList.csv", out mallsGoodsDataListTitel);
        monsterRefreshDataList = ReadTable("MonsterRefreshDataList.csv", out monsterRefreshDataTitle);
        NewbieGuideDataList = ReadTable("NewbieGuideDataList.csv", out NewbieGuideDataTitle);
        petComposeList = ReadTable("PetComposeList.csv", out petComposeListTitle);
        petElInfoList = ReadTable("PetElInfoList.csv", out petElInfoListTitle);
        petInfoList = ReadTable("PetInfoList.csv", out petInfoListTitle);
        petLvInfoList = ReadTable("PetLvInfoList.csv", out petLvInfoListTitle);
        rechargeInfoDataList = ReadTable("RechargeInfoDataList.csv", out rechargeInfoDataListTitel);
        roleProffessionDataList = ReadTable("RoleProffessionDataList.csv", out roleProffessionDataTitle);
        roleSkillDataList = ReadTable("RoleSkillDataList.csv", out roleSkillDataTitle);
        roleUpgradeDataList = ReadTable("RoleUpgradeDataList.csv", out roleUpgradeDataTitle);
        sectionDataList = ReadTable("SectionDataList.csv", out sectionDataTitle);
        shopResidentDataList = ReadTable("ShopResidentDataList.csv", out shopResidentDataListTitel);
        signRewardDataList = ReadTable("SignRewardDataList.csv", out signRewardTitle);
        spokesModuleDataList = ReadTable("SpokesModuleDataList.csv", out spokesModuleDataTitle);
        storyDataList = ReadTable("StoryDataList.csv", out storyDataTitle);
        taskDailyDataList = ReadTable("TaskDailyDataList.csv", out taskDailyDataTitle);
        taskMainDataList = ReadTable("TaskMainDataList.csv", out taskMainDataTitle);
        // Replaces the empty placeholder table that the login screen used before the data bundles
        // loaded.
        textClientInfoList = ReadTable("TextClientInfoList.csv", out textClientInfoListTitle);
        textInfoList = ReadTable("TextInfoList.csv", out textInfoListTitle);
        vipInfoDataList = ReadTable("VipInfoDataList.csv", out vipInfoDataListTitel);
        waveRefreshDataList = ReadTable("WaveRefreshDataList.csv", out waveRefreshDataTitle);

        // Runs after every table above has been reassigned.
        AttributeDataDic = PropertyDataClass.GetAllAttribute();
    }
}
