// Stand-in for the game's server (not the real one): main-line levels — the stage list, battle start and
// settlement (a challenge level's perfect clear), sweep, attempt reset, instant three stars, challenge award, and the
// friend helper dragon.
using System;
using System.Collections.Generic;
using System.Linq;
using proto_file.game.dragon;

namespace GameServer
{
    public partial class Player
    {
        public Dictionary<int, StageInfo> Stages;  // the levels open to the role, by copy id
        public int InBattle;                       // the level of the battle started and not yet settled
        public int BattleHp;                       // the ridden dragon's hp in that battle
    }

    public static partial class Handlers
    {
        static partial void AddBattle(Dictionary<int, Func<Session, byte[], object>> h)
        {
            h[11702] = BattleStart;
            h[11703] = BattleEnd;
            h[11704] = Sweep;
            h[11706] = ScoreBuy;
            h[11707] = FriendDragon;
            h[11708] = ResetAttempts;
            h[11711] = ChallengeAward;
        }

        static Dictionary<string, string> StageRow(int copyid)
        {
            return Table("CombatDataList.csv").FirstOrDefault(r => r["id"] == copyid.ToString());
        }

        static int RowPart(Dictionary<string, string> level, string name, int part)
        {
            return int.Parse(level[name].Split('|')[part]);
        }

        // the levels of the chapters that need no earlier level, with a day's attempts (CombatDataList daily_num)
        public static List<StageInfo> StageList(Player p)
        {
            if (p.Stages == null)
            {
                p.Stages = new Dictionary<int, StageInfo>();
                foreach (var ch in Table("ChapterInfoList.csv"))
                    foreach (string id in ch["stage"].Split(';'))
                    {
                        var lv = StageRow(int.Parse(id));
                        if (lv != null && lv["front_stage"] == "0") OpenStage(p, lv);
                    }
            }
            return p.Stages.Values.ToList();
        }

        // the role level a chapter's first level asks: its front_level (the chapter level the client's map and warning read)
        static int ChapterLevel(Dictionary<string, string> lv)
        {
            return Table("ChapterInfoList.csv").Any(ch => ch["stage"].Split(';')[0] == lv["id"]) ? int.Parse(lv["front_level"]) : 0;
        }

        static StageInfo OpenStage(Player p, Dictionary<string, string> lv)
        {
            var st = new StageInfo { copyid = int.Parse(lv["id"]), times = int.Parse(lv["daily_num"]) };
            p.Stages[st.copyid] = st;
            return st;
        }

        // awards "type|id|_|count" (type 1 a coin, 3 an item) given to the player, reported as award nodes
        static List<AwardNode> PayAwards(Player p, string awards, int origin)
        {
            var list = new List<AwardNode>();
            foreach (string a in awards.Split(';'))
            {
                string[] f = a.Split('|');
                if (f.Length < 4) continue;
                int type = int.Parse(f[0]), id = int.Parse(f[1]), n = int.Parse(f[3]);
                AwardNode node = Give(p, type, id, n);
                node.origin = origin;
                list.Add(node);
            }
            return list;
        }

        // the role levels up while its exp reaches the cumulative exp that ends its level (RoleUpgradeDataList
        // "101" + level), up to role_max_level; each new level adds its physical_award stamina, up to vitality_max (the
        // client's cap)
        static void RoleLevelUp(Player p)
        {
            Dictionary<string, string> row;
            int max = int.Parse(BaseConfigValue("vitality_max"));
            while (p.Level < int.Parse(BaseConfigValue("role_max_level")) && (row = Row("RoleUpgradeDataList.csv", 101000 + p.Level)) != null && p.Exp >= int.Parse(row["exp"]))
            {
                p.Level++;
                p.Coins[3] = Math.Max(p.Coins[3], Math.Min(max, p.Coins[3] + int.Parse(Row("RoleUpgradeDataList.csv", 101000 + p.Level)["physical_award"])));
            }
        }

        static bool SpendCoin(Player p, int mid, int n)
        {
            if (!p.Coins.TryGetValue(mid, out int c) || c < n) return false;
            p.Coins[mid] = c - n;
            return true;
        }

        // 11702: start a level: it must be open, at its chapter's role level, with an attempt left and stamina for its
        // cost, else it is refused (403); the reply carries
        // the ridden dragon's battle properties (owner 50: 1 hp, 2 attack, 12 element attack) and the battle's
        // attributes (owner 0: the dragon's hp, attack, defense, element; BattleCalDataList's score and gold rates)
        static object BattleStart(Session s, byte[] body)
        {
            BattleRequest req = Read<BattleRequest>(body);
            Player p = s.Player;
            StageList(p);
            var lv = StageRow(req.copyid);
            // a dragon trial level (the target of a type-6 task open to the role's level) opens when first started
            if (lv != null && !p.Stages.ContainsKey(req.copyid) && TaskRows().Any(r => r["task_type"] == "6" && r["target"] == lv["id"] && p.Level >= int.Parse(r["task_level"])))
                OpenStage(p, lv);
            var res = new BattleResponse { copyid = req.copyid, lpet_atk = -1, rpet_atk = -1 };
            if (lv == null || !p.Stages.TryGetValue(req.copyid, out StageInfo st)) return Refuse(403, ErrStageShut);
            if (ChapterLevel(lv) > p.Level) return Refuse(403, ErrStageLevel);
            if (st.times <= 0) return Refuse(403, ErrNoAttempts);
            if (p.Coins[3] < RowPart(lv, "cost", 2)) return Refuse(403, ErrNoStamina);
            p.InBattle = req.copyid;
            p.BattleHp = 0;
            DragonInfo d = p.Dragons.FirstOrDefault(x => x.ison) ?? p.Dragons[0];
            var init = Table("DragonInitDataList.csv").First(r => r["id"] == d.id.ToString());
            var prop = new DragonProperty { dragonid = d.id };
            var own = new Dictionary<int, float> { { 1, float.Parse(init["hp"]) }, { 2, float.Parse(init["attack"]) }, { 3, float.Parse(init["defense"]) }, { 12, float.Parse(init["element"]) } };
            foreach (var kv in own) if (kv.Key != 3) prop.bulletlist.Add(new PropertyNode { owner = 50, type = kv.Key, val = kv.Value });
            foreach (var kv in own) prop.bulletlist.Add(new PropertyNode { owner = 0, type = kv.Key, val = kv.Value });
            foreach (var row in Table("BattleCalDataList.csv"))
                if (row["id"] == "24" || row["id"] == "25")   // score and gold rates
                    prop.bulletlist.Add(new PropertyNode { owner = 0, type = int.Parse(row["id"]), val = float.Parse(row["nature_value"]) });
            res.dragonprodict.Add(prop);
            AddSecondDragon(p, res);
            p.BattleHp = int.Parse(init["hp"]);
            res.power = (int)(float.Parse(init["hp"]) / 10 + float.Parse(init["attack"]) + float.Parse(init["defense"]));
            return res;
        }

        // 11703: settle the started level: a win takes an attempt and the stamina, pays stage_award, keeps the
        // best grade (bit 0 the clear; a star each for no relive, for the boss killed (or none), for half the hp
        // kept) and opens the levels whose front_stage it is
        static object BattleEnd(Session s, byte[] body)
        {
            AwardListRequest req = Read<AwardListRequest>(body);
            Player p = s.Player;
            var res = new AwardListResponse { copyid = p.InBattle, score = req.score };
            var lv = StageRow(p.InBattle);
            if (lv == null || !p.Stages.TryGetValue(p.InBattle, out StageInfo st)) return res;
            p.InBattle = 0;
            if (req.result)
            {
                SpendCoin(p, 3, RowPart(lv, "cost", 2));
                st.times--;
                int grade = 1 | (req.relife == 0 ? 2 : 0) | (req.killboss > 0 || lv["boss_id"] == "0" ? 4 : 0) | (req.battledata != null && req.battledata.end_hp * 2 >= p.BattleHp ? 8 : 0);
                res.grade = grade;
                if (GradeBits(grade) > GradeBits(st.grade)) st.grade = grade;
                if (lv["stage_type"] == "3" && grade == 15) st.perfect = true;   // a challenge level cleared with every star
                res.awardnodelist.AddRange(PayAwards(p, lv["stage_award"], 0));
                foreach (var next in Table("CombatDataList.csv"))
                    if (next["front_stage"] == lv["id"] && !p.Stages.ContainsKey(int.Parse(next["id"])))
                        res.nextcopy.Add(OpenStage(p, next));
                // three stars: one star_full_award card is the gift (a bit of gift), paid at once
                if (grade == 15)
                {
                    string[] cards = lv["star_full_award"].Split(';');
                    int k = rnd.Next(cards.Length);
                    st.gift = 1 << k;
                    res.awardnodelist.AddRange(PayAwards(p, StarCard(cards[k]), 1));   // origin 1: the star card
                }
            }
            res.curstage = st;
            res.highestscore = req.score;
            return res;
        }

        static int GradeBits(int grade) { int n = 0; for (; grade != 0; grade >>= 1) n += grade & 1; return n; }

        // 11704: sweep a three-star level num times: each takes an attempt, the stamina and a sweep ticket (110001)
        // or else wipe_item_price "type|item|count", and pays stage_award
        static object Sweep(Session s, byte[] body)
        {
            BattleRequest req = Read<BattleRequest>(body);
            Player p = s.Player;
            var res = new AwardListResponse { copyid = req.copyid };
            var lv = StageRow(req.copyid);
            if (lv == null || !p.Stages.TryGetValue(req.copyid, out StageInfo st) || st.grade != 15) return res;
            string[] price = BaseConfigValue("wipe_item_price").Split('|');
            int tickets = ItemCount(p, 110001), other = ItemCount(p, int.Parse(price[1])) / int.Parse(price[2]);
            int n = Math.Min(Math.Min(req.num, tickets + other), Math.Min(st.times, p.Coins[3] / RowPart(lv, "cost", 2)));
            for (int i = 0; i < n; i++)
            {
                if (tickets > i) TakeItem(p, 110001, 1);
                else TakeItem(p, int.Parse(price[1]), int.Parse(price[2]));
                SpendCoin(p, 3, RowPart(lv, "cost", 2));
                res.awardnodelist.AddRange(PayAwards(p, lv["stage_award"], i + 1));
            }
            st.times -= n;
            st.wipetimes += n;
            res.grade = st.grade;
            res.curstage = st;
            res.sweep_status = n > 0;
            return res;
        }

        // a star_full_award card "type|id|amount|price" as an award "type|id|_|amount"
        static string StarCard(string c) { string[] f = c.Split('|'); return f[0] + "|" + f[1] + "|1|" + f[2]; }

        // 11706: buy the star_full_award cards other than the gift for the sum of their prices in diamonds
        static object ScoreBuy(Session s, byte[] body)
        {
            ScorebuyRequest req = Read<ScorebuyRequest>(body);
            Player p = s.Player;
            var res = new ScorebuyResponse();
            var lv = StageRow(req.copyid);
            if (lv == null || !p.Stages.TryGetValue(req.copyid, out StageInfo st) || st.grade == 0) return res;
            string[] awards = lv["star_full_award"].Split(';');
            var others = awards.Where((a, i) => (st.gift >> i & 1) == 0).ToList();
            if (!SpendCoin(p, 2, others.Sum(a => int.Parse(a.Split('|')[3])))) return res;
            st.grade = 15;
            st.gift = (1 << awards.Length) - 1;
            foreach (string a in others) res.awardnodelist.AddRange(PayAwards(p, StarCard(a), 0));
            res.stage = st;
            return res;
        }

        static string BaseConfigValue(string id)
        {
            return Table("BaseConfig.csv").First(r => r["id"] == id)["value"];
        }

        // 11707: a friend's (another role's) ridden dragon, to help in the battle
        static object FriendDragon(Session s, byte[] body)
        {
            FriendDragonRequest req = Read<FriendDragonRequest>(body);
            var res = new FriendDragonResponse { friend_uid = req.friend_uid };
            Player f = players.Values.FirstOrDefault(x => x.Gid == req.friend_uid);
            DragonInfo d = f?.Dragons?.FirstOrDefault(x => x.ison);
            if (d != null) { res.dragon_id = d.id; res.dragon_stars = d.stars; res.dragon_quality = d.quality; res.dragon_level = d.level; }
            return res;
        }

        // 11708: buy back a level's day of attempts; the VIP level's stage_refresh caps the resets a day, and
        // stage_refresh_cost "tier|type|coin|amount;..." prices each (the last tier for later ones)
        static object ResetAttempts(Session s, byte[] body)
        {
            ResetAtkTimesRequest req = Read<ResetAtkTimesRequest>(body);
            Player p = s.Player;
            var lv = StageRow(req.stage_id);
            if (lv == null || !p.Stages.TryGetValue(req.stage_id, out StageInfo st)) return new ResetAtkTimesResponse { stage = new StageInfo { copyid = req.stage_id } };
            var vip = Table("VipInfoDataList.csv").First(r => r["id"] == VipLevel(p.VipExp).ToString());
            string[] tiers = BaseConfigValue("stage_refresh_cost").Split(';');
            string[] price = tiers[Math.Min(st.freshtimes, tiers.Length - 1)].Split('|');
            if (st.freshtimes < int.Parse(vip["stage_refresh"]) && SpendCoin(p, int.Parse(price[2]), int.Parse(price[3])))
            {
                st.freshtimes++;
                st.times = int.Parse(lv["daily_num"]);
            }
            return new ResetAtkTimesResponse { stage = st };
        }

        // 11711: the award of a challenge level cleared perfectly, once
        static object ChallengeAward(Session s, byte[] body)
        {
            int id = Read<int>(body);
            Player p = s.Player;
            var res = new ChallengeAwardResponse { stage_id = id };
            var lv = StageRow(id);
            if (lv != null && p.Stages.TryGetValue(id, out StageInfo st) && st.perfect && !st.have_received)
            {
                st.have_received = true;
                foreach (string a in lv["challenge_award"].Split(';'))
                {
                    string[] f = a.Split('|');
                    if (f.Length == 3) res.awardnodelist.AddRange(PayAwards(p, f[0] + "|" + f[1] + "|1|" + f[2], 0));
                }
            }
            return res;
        }
    }
}
