// Stand-in for the game's server (not the real one): the battle modes' requests — the endless pre-battle shop and
// wish, the endless and expedition battles' start and settlement, the activity stage list and its stages' start and
// settlement, the expedition (stations, garrisons, reset) and the newbie guide's saved steps.
using System;
using System.Collections.Generic;
using System.Linq;
using proto_file.game.dragon;

namespace GameServer
{
    public partial class Player
    {
        public Dictionary<int, int> Items = new Dictionary<int, int>();        // items held: item id -> count
        public HashSet<int> NewbieDone = new HashSet<int>();                   // newbie guide modules finished
        public int ExpStage = -2;                                              // expedition stage to fight (-1 all cleared, -2 not started)
        public int ExpResets;                                                  // expedition resets used
        public Dictionary<int, int> Garrison = new Dictionary<int, int>();     // station id -> dragon id
        public Dictionary<int, int> ActivityPlayed = new Dictionary<int, int>(); // activity group (stage_type) -> attempts used
    }

    public static partial class Handlers
    {
        static partial void AddBattleModes(Dictionary<int, Func<Session, byte[], object>> h)
        {
            h[12004] = PrewarBuy;
            h[12014] = BattleWish;
            h[11709] = ActivityStages;
            h[23000] = ExpeditionInfo;
            h[23001] = ExpeditionGarrison;
            h[23002] = ExpeditionReset;
            h[131] = SetNewbie;
            // the modes' battles start and settle on the main line's ids: a mode's copy id is answered here
            Func<Session, byte[], object> start = h[11702], end = h[11703];
            h[11702] = (s, b) => ModeBattleStart(s, b) ?? start(s, b);
            h[11703] = (s, b) => { ChargeRelives(s.Player, Read<AwardListRequest>(b).relife); return ModeBattleEnd(s, b) ?? end(s, b); };
            Func<Session, byte[], object> modeStart = h[11702];
            h[11702] = (s, b) => ActivityBattleStart(s, b) ?? modeStart(s, b);
            h[11710] = ActivityBattleEnd;
        }

        // the client's rule (AttributeData.sLevel_UseKey): three characters endless, a leading 8 expedition
        static bool IsEndless(int copyid) { return copyid.ToString().Length == 3; }
        static bool IsExpedition(int copyid) { return copyid.ToString().Length > 3 && copyid.ToString()[0] == '8'; }

        // 11702 for endless (stamina endless_consume) and the expedition's current stage (stamina its cost)
        static object ModeBattleStart(Session s, byte[] body)
        {
            BattleRequest req = Read<BattleRequest>(body);
            Player p = s.Player;
            if (!IsEndless(req.copyid) && !IsExpedition(req.copyid)) return null;
            var res = new BattleResponse { copyid = req.copyid, lpet_atk = -1, rpet_atk = -1 };
            int cost = IsEndless(req.copyid) ? int.Parse(BaseConfigValue("endless_consume")) : RowPart(StageRow(req.copyid), "cost", 2);
            if (p.Coins[3] < cost || (IsExpedition(req.copyid) && req.copyid != ExpeditionOf(p).stage_id)) return Refuse(403, p.Coins[3] < cost ? ErrNoStamina : ErrStageShut);
            p.InBattle = req.copyid;
            AddDragon(p, res);
            if (IsExpedition(req.copyid)) { res.expedition_info = ExpeditionOf(p); res.high_power = res.power; }
            return res;
        }

        // the reply's dragons: the role's fighting dragon, its base hp, attack, defense and element, and its power;
        // then the support slot's dragon
        static void AddDragon(Player p, BattleResponse res)
        {
            DragonInfo d = p.Dragons.FirstOrDefault(x => x.ison) ?? p.Dragons[0];
            var init = Table("DragonInitDataList.csv").First(r => r["id"] == d.id.ToString());
            res.dragonprodict.Add(BaseProperty(d.id));
            res.power = (int)(float.Parse(init["hp"]) / 10 + float.Parse(init["attack"]) + float.Parse(init["defense"]));
            AddSecondDragon(p, res);
        }

        // the support slot's dragon rides in the battle as the second (the client switches to it)
        static void AddSecondDragon(Player p, BattleResponse res)
        {
            DragonInfo d = p.Dragons.FirstOrDefault(x => x.is_second && x.isget && !x.ison);
            if (d != null) res.dragonprodict.Add(BaseProperty(d.id));
        }

        static DragonProperty BaseProperty(int id)
        {
            var init = Table("DragonInitDataList.csv").First(r => r["id"] == id.ToString());
            var prop = new DragonProperty { dragonid = id };
            foreach (int owner in new[] { 50, 0 })
                foreach (var t in new[] { Tuple.Create(1, "hp"), Tuple.Create(2, "attack"), Tuple.Create(3, "defense"), Tuple.Create(12, "element") })
                    prop.bulletlist.Add(new PropertyNode { owner = owner, type = t.Item1, val = float.Parse(init[t.Item2]) });
            return prop;
        }

        // the relives taken in the started battle (11703's relife), in diamonds: each at battle_relive_cost's price for
        // its turn, past the list's end at its last (as the relive panel prices them)
        static void ChargeRelives(Player p, int relives)
        {
            string[] price = BaseConfigValue("battle_relive_cost").Split(';');
            for (int i = 0; i < relives && p.InBattle != 0; i++) SpendCoin(p, 2, int.Parse(price[Math.Min(i, price.Length - 1)]));
        }

        // 11703 after an endless run (its stamina, the gold picked up, the best score) or an expedition stage (a win
        // takes the stamina, pays stage_award and moves on to the next stage)
        static object ModeBattleEnd(Session s, byte[] body)
        {
            Player p = s.Player;
            if (!IsEndless(p.InBattle) && !IsExpedition(p.InBattle)) return null;
            AwardListRequest req = Read<AwardListRequest>(body);
            var res = new AwardListResponse { copyid = p.InBattle, score = req.score, grade = req.result ? 1 : 0 };
            if (IsEndless(p.InBattle))
            {
                SpendCoin(p, 3, int.Parse(BaseConfigValue("endless_consume")));
                res.awardnodelist.AddRange(PayAwards(p, "1|1|1|" + Math.Max(0, req.coin), 1));
                p.BestEndless = Math.Max(p.BestEndless, req.score);
                res.highestscore = p.BestEndless;
            }
            else if (req.result)
            {
                var lv = StageRow(p.InBattle);
                SpendCoin(p, 3, RowPart(lv, "cost", 2));
                res.awardnodelist.AddRange(PayAwards(p, lv["stage_award"], 1));
                var stages = ExpeditionStages();
                int i = stages.FindIndex(r => int.Parse(r["id"]) == p.InBattle);
                p.ExpStage = i + 1 < stages.Count ? int.Parse(stages[i + 1]["id"]) : -1;
                res.curstage = new StageInfo { copyid = p.InBattle };   // the stage won (the client reads its gift)
            }
            p.InBattle = 0;
            return res;
        }

        // 12004: buy a battle item of the endless run shop (MallInfoList mall_type 7, price "coin|price|discount")
        static object PrewarBuy(Session s, byte[] body)
        {
            OperateBuyRequest req = Read<OperateBuyRequest>(body);
            Player p = s.Player;
            var res = new BuyAwardList();
            var row = Table("MallInfoList.csv").FirstOrDefault(r => r["mall_type"] == "7" && int.Parse(r["item_id"]) == req.id);
            if (row == null || req.count <= 0) return res;
            string[] price = row["price"].Split('|');
            if (!SpendCoin(p, int.Parse(price[0]), int.Parse(price[2]) * req.count)) return res; // not enough: no awards
            var item = Table("ItemsDataList.csv").First(r => int.Parse(r["id"]) == req.id);
            AwardNode got = Give(p, int.Parse(item["item_type"]), req.id, int.Parse(row["item_num"]) * req.count);
            got.origin = 0; // below 100: the client puts it in the bag itself (GameLogic.GetLottery), the shop row reads it at once
            res.awards.Add(got);
            return res;
        }

        // 12014: the pre-battle wish draws one buff of the buff table
        static object BattleWish(Session s, byte[] body)
        {
            var buffs = Table("BuffDataList.csv");
            return new BattleWishResponse { buff_id = buffs.Count == 0 ? 0 : int.Parse(buffs[rnd.Next(buffs.Count)]["id"]) };
        }

        // 11709: the activity stages, one group per stage type of ActivitiesInfoList, with the VIP level's attempts
        static object ActivityStages(Session s, byte[] body)
        {
            var res = new ActivityStageList();
            int times = int.Parse(Vip(s.Player)["combat_activity_times"]);
            foreach (var g in Table("ActivitiesInfoList.csv").GroupBy(r => int.Parse(r["stage_type"])))
            {
                var st = new ActivityStage { activity_id = g.Key, last_count = times - ActivityPlayed(s.Player, g.Key), max_count = times, open = true };
                st.stages.AddRange(g.Select(r => int.Parse(r["id"])));
                for (int d = 1; d <= 7; d++) st.openday.Add(d);
                res.activity_stage.Add(st);
            }
            return res;
        }

        static int ActivityPlayed(Player p, int group) { return p.ActivityPlayed.TryGetValue(group, out int n) ? n : 0; }

        // 11702 for an activity stage (an ActivitiesInfoList id): the role at the activities' level
        // (open_condition_combatactive_level), an attempt of its group left and stamina for its cost
        static object ActivityBattleStart(Session s, byte[] body)
        {
            BattleRequest req = Read<BattleRequest>(body);
            Player p = s.Player;
            var row = Table("ActivitiesInfoList.csv").FirstOrDefault(r => r["id"] == req.copyid.ToString());
            if (row == null) return null;
            var res = new BattleResponse { copyid = req.copyid, lpet_atk = -1, rpet_atk = -1 };
            int group = int.Parse(row["stage_type"]);
            if (p.Level < int.Parse(BaseConfigValue("open_condition_combatactive_level"))) return Refuse(403, ErrStageLevel);
            if (ActivityPlayed(p, group) >= int.Parse(Vip(p)["combat_activity_times"])) return Refuse(403, ErrNoAttempts);
            if (p.Coins[3] < RowPart(row, "cost", 2)) return Refuse(403, ErrNoStamina);
            p.InBattle = req.copyid;
            AddDragon(p, res);
            return res;
        }

        // 11710: settle the activity stage started: a win takes an attempt of its group and the stamina and pays
        // the stage's award; the score comes back
        static object ActivityBattleEnd(Session s, byte[] body)
        {
            AwardListRequest req = Read<AwardListRequest>(body);
            Player p = s.Player;
            var res = new ActivityStageResponse { stage_id = p.InBattle, score = req.score };
            var row = Table("ActivitiesInfoList.csv").FirstOrDefault(r => r["id"] == p.InBattle.ToString());
            if (row == null) return res;
            p.InBattle = 0;
            if (req.result)
            {
                int group = int.Parse(row["stage_type"]);
                p.ActivityPlayed[group] = ActivityPlayed(p, group) + 1;
                SpendCoin(p, 3, RowPart(row, "cost", 2));
                res.awardnodelist.AddRange(PayAwards(p, row["award"], 0));
            }
            return res;
        }

        // the expedition stages: CombatDataList rows of stage_type 8, in table order
        static List<Dictionary<string, string>> ExpeditionStages()
        {
            return Table("CombatDataList.csv").Where(r => r["stage_type"] == "8").ToList();
        }

        static ExpeditionData ExpeditionOf(Player p)
        {
            var stages = ExpeditionStages();
            if (p.ExpStage == -2) p.ExpStage = stages.Count > 0 ? int.Parse(stages[0]["id"]) : -1;
            // the enemies' level: the role's, up to the last level of the enemy level table (its ids: nature, 4-digit level)
            int level = Math.Min(p.Level, Table("EnemyLvDataList.csv").Where(r => r["id"].Length == 5).Max(r => int.Parse(r["id"]) % 10000));
            var res = new ExpeditionData { stage_id = p.ExpStage, reset_count = p.ExpResets, stage_level = level };
            var stage = stages.FirstOrDefault(r => int.Parse(r["id"]) == p.ExpStage);
            if (stage != null)
                foreach (string b in stage["boss_id"].Split(';'))
                    if (b != "0") res.boss_list.Add(Boss(int.Parse(b), level));
            // the role's dragons at full health (the battle's hp, DragonInitDataList hp): the server hears no hp back
            foreach (DragonInfo d in p.Dragons.Where(x => x.isget))
            {
                int hp = (int)float.Parse(Table("DragonInitDataList.csv").First(r => r["id"] == d.id.ToString())["hp"]);
                res.dragon_list.Add(new HPbyID { id = d.id, cur_hp = hp, max_hp = hp });
            }
            foreach (var row in Table("ExpeditionStationDataList.csv"))
            {
                int id = int.Parse(row["id"]), dragon;
                bool on = p.Garrison.TryGetValue(id, out dragon);
                res.stationed_list.Add(new StationedInfo { id = id, dragon_id = on ? dragon : -1, buff_times = on ? 1 : 0 });
            }
            return res;
        }

        // a boss at full health with the values of EnemyLvDataList (nature type and level, as the client looks them up)
        static BossInfo Boss(int id, int level)
        {
            var e = Table("EnemyDataList.csv").First(r => int.Parse(r["id"]) == id);
            var lv = Table("EnemyLvDataList.csv").First(r => r["id"] == e["nature_type"] + level.ToString("D4"));
            int hp = (int)float.Parse(lv["hp"]);
            return new BossInfo { id = id, cur_hp = hp, max_hp = hp, atk = (int)float.Parse(lv["atk"]), defense = (int)float.Parse(lv["def"]), e_atk = (int)float.Parse(lv["element"]), e_def = (int)float.Parse(lv["element_def"]) };
        }

        // 23000: the expedition as it stands
        static object ExpeditionInfo(Session s, byte[] body)
        {
            return ExpeditionOf(s.Player);
        }

        // 23001: a dragon of the role takes a station (dragon -1 leaves it)
        static object ExpeditionGarrison(Session s, byte[] body)
        {
            C2S_SetStationedInfo req = Read<C2S_SetStationedInfo>(body);
            Player p = s.Player;
            if (req.dragon_id == -1) { p.Garrison.Remove(req.stationed_id); return new S2C_SetStationedInfoResult { buff_times = 0 }; }
            if (!p.Dragons.Any(d => d.id == req.dragon_id && d.isget)) return new S2C_SetStationedInfoResult { buff_times = 0 };
            foreach (int st in p.Garrison.Where(g => g.Value == req.dragon_id).Select(g => g.Key).ToList()) p.Garrison.Remove(st);
            p.Garrison[req.stationed_id] = req.dragon_id;
            return new S2C_SetStationedInfoResult { buff_times = 1 };
        }

        // 23002: start the expedition again, within the VIP level's resets, at the tier's price (BaseConfig expedition_refresh_cost)
        static object ExpeditionReset(Session s, byte[] body)
        {
            Player p = s.Player;
            string[] tiers = BaseConfigValue("expedition_refresh_cost").Split(';');
            string[] tier = tiers[Math.Min(p.ExpResets, tiers.Length - 1)].Split('|'); // tier|type|coin|count
            if (p.ExpResets >= int.Parse(Vip(p)["expedition_refresh"]) || !SpendCoin(p, int.Parse(tier[2]), int.Parse(tier[3]))) return ExpeditionOf(p);
            p.ExpResets++;
            p.ExpStage = -2;
            p.Garrison.Clear();
            return ExpeditionOf(p);
        }

        // 131: a newbie guide module is done
        static object SetNewbie(Session s, byte[] body)
        {
            SetNewbieRequest req = Read<SetNewbieRequest>(body);
            s.Player.NewbieDone.Add(req.newbieid);
            return new SetNewbieResponse { newbieid = req.newbieid };
        }
    }
}
