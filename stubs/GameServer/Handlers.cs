// Stand-in for the game's server (not the real one): the request handlers and the player's state, kept in memory.
// Each handler reads the project's own request message and answers with the reply type the client's NetCall reads.
using System;
using System.Collections.Generic;
using System.IO;
using proto_file.game.dragon;
using ProtoBuf;

namespace GameServer
{
    public class Session
    {
        public string PrivateKey;
        public Player Player;
        public volatile bool Busy;   // a request of its own is being answered: its pushes follow that reply
        public Action SendPushes;    // sends its player's waiting pushes now (set by the transport)
    }

    public class Reply
    {
        public int Id;
        public byte[] Body;
        public bool LocalKey;       // the NetCall decrypts with GameData.localKey (Gamelogic_Deserialize)
        public string NewPrivateKey; // takes effect after this reply is sent
    }

    public partial class Player
    {
        public readonly List<Reply> Pushes = new List<Reply>(); // sent at once to the role's idle session, else after its next reply, with matchID 0
        public long Gid;
        public string Nickname = ""; // unnamed until 1002, so the client runs role creation
        public int Job = 103;        // the job the first login asks for
        public int Level = 1;
        public int Exp;
        public int VipExp;
        public int BagMax = 50;
        public int SignDays;      // days signed this month
        public string SignedOn;   // the day of the last daily sign-in
        public List<DragonInfo> Dragons;   // made on first login from the data tables
        public HashSet<int> Recharged = new HashSet<int>();  // recharge ids bought (none: billing answers unpaid)
        public HashSet<int> VipDrawn = new HashSet<int>();   // VIP levels whose gift was taken
        public Dictionary<int, int> Coins = new Dictionary<int, int> { { 1, 10000 }, { 2, 500 }, { 3, 60 } }; // CoinType Gold, Diamond, Vitality
    }

    public static partial class Handlers
    {
        // the stamina recovery's clock; a host that runs the client's frames faster than real time sets it to the frames' time
        public static Func<DateTimeOffset> Clock = () => DateTimeOffset.UtcNow;

        // each group of jobs adds its handlers (and player state, Player being partial) in its own file
        static partial void AddAccount(Dictionary<int, Func<Session, byte[], object>> h);
        static partial void AddBattle(Dictionary<int, Func<Session, byte[], object>> h);
        static partial void AddBattleModes(Dictionary<int, Func<Session, byte[], object>> h);
        static partial void AddGrowth(Dictionary<int, Func<Session, byte[], object>> h);
        static partial void AddEconomy(Dictionary<int, Func<Session, byte[], object>> h);
        static partial void AddSocial(Dictionary<int, Func<Session, byte[], object>> h);
        static partial void AddNetwork(Dictionary<int, Func<Session, byte[], object>> h);
        static partial void AddRequests(Dictionary<int, Func<Session, byte[], object>> h);
        static partial void AddActivity(Dictionary<int, Func<Session, byte[], object>> h);

        static Handlers()
        {
            AddAccount(handlers);
            AddBattle(handlers);
            AddBattleModes(handlers);
            AddGrowth(handlers);
            AddEconomy(handlers);
            AddSocial(handlers);
            AddNetwork(handlers);
            AddRequests(handlers);
            AddActivity(handlers);
        }

        static readonly Dictionary<string, Player> players = new Dictionary<string, Player>();
        static long nextGid = 10001;

        // the status list's level_info entry: the level of the openid's role on the local zone (1), none without a role
        internal static string LevelInfo(string openid)
        {
            Player p;
            lock (players) return openid != null && players.TryGetValue(openid, out p) ? "\"1\":\"" + p.Level + "\"" : "";
        }
        static readonly Random rnd = new Random();

        // replies the client decrypts with localKey (its NetCall uses Serialize.Gamelogic_Deserialize)
        static readonly HashSet<int> localKeyReplies = new HashSet<int> { 1001, 1002, 1003, 1005, 131, 11405, 11406, 11407, 12504, 12505, 21000, 21001 };

        // requests sent without a callback: the client tracks no reply for them
        static readonly HashSet<int> noReply = new HashSet<int> { 20002 };

        static readonly Dictionary<int, Func<Session, byte[], object>> handlers = new Dictionary<int, Func<Session, byte[], object>>
        {
            { 1002, Name },
            { 61, Money },
            { 62, Money },
            { 12341, VipInfo },
            { 12345, RechargeInfo },
            { 11101, SignStatus },
            { 11502, BagAugment },
        };

        public static Reply Handle(Session s, int id, byte[] body)
        {
            Reply held = Held(s, id, body); if (held != null) return held; // the session's state first: 400/401, login wait 500
            if (id == 1001) return Login(s, body);
            if (noReply.Contains(id)) { GameServerHost.Log("request " + id + " (no reply expected)"); return null; }
            Func<Session, byte[], object> h;
            lock (players)
            {
                if ((s.Player == null && id != 1003) || !handlers.TryGetValue(id, out h)) // 1003 comes before any role
                {
                    GameServerHost.Log("request " + id + " (" + body.Length + " bytes): no handler, error reply");
                    return Error(403, 0, "request " + id + " is not served");
                }
                GameServerHost.Log("request " + id);
                object res = h(s, body);
                // a handler may answer under another id, e.g. an error (400-404 with an ErrMessage)
                return res as Reply ?? new Reply { Id = id, Body = Write(res), LocalKey = localKeyReplies.Contains(id) };
            }
        }

        public static Reply Push(Player p, int id, object msg)
        {
            var r = new Reply { Id = id, Body = Write(msg), LocalKey = localKeyReplies.Contains(id) };
            lock (p.Pushes) p.Pushes.Add(r);
            Session to = p.LoginSession;
            if (to != null && !to.Busy && to.SendPushes != null) to.SendPushes();
            return r;
        }

        static T Read<T>(byte[] body) { return Serializer.Deserialize<T>(new MemoryStream(body)); }

        static byte[] Write(object msg)
        {
            var ms = new MemoryStream();
            Serializer.NonGeneric.Serialize(ms, msg);
            return ms.ToArray();
        }

        // 1001: the role of this openId, or of the user-name account whose session the token is (made on first
        // sight, unnamed), and a new session key
        static Reply Login(Session s, byte[] body)
        {
            LoginRequest req = Read<LoginRequest>(body);
            string key = RoleKey(req);
            lock (players)
            {
                Player p;
                if (!players.TryGetValue(key, out p))
                {
                    p = new Player { Gid = nextGid++ };
                    if (req.job > 0) p.Job = req.job;
                    players[key] = p;
                }
                s.Player = p;
                p.LoginSession = s;
                if (p.Dragons == null) p.Dragons = StarterDragons();
                GameServerHost.Log("request 1001 login openId=" + key + " action=" + req.action + " -> gid " + p.Gid + " '" + p.Nickname + "'");
                var res = new LoginResponse
                {
                    roleinfo = new RoleBaseInfo { gid = p.Gid, nickname = p.Nickname, job = p.Job, level = p.Level, exp = p.Exp },
                    packamount = p.BagMax,
                    time = Clock().ToUnixTimeSeconds(),
                    private_key = NewKey(),
                    vip_level = VipLevel(p.VipExp),
                };
                res.moneylist.AddRange(MoneyList(p, 0));
                res.dragon_list.AddRange(p.Dragons);
                res.mertial_list.AddRange(BagItems(p)); // the client fills its bag from the login
                res.sign_info.Add(SignStatusOf(p));
                GrowthLogin(p, res);
                SocialLogin(p, res);
                res.newbie.AddRange(p.NewbieDone);
                res.stage.AddRange(StageList(p));
                return new Reply { Id = 1001, Body = Write(res), LocalKey = true, NewPrivateKey = res.private_key };
            }
        }

        static string RoleKey(LoginRequest req) { return string.IsNullOrEmpty(req.openId) ? AccountRole(req.token) : req.openId; }

        static string NewKey()
        {
            const string chars = "ABCDEFGHJKLMNPQRSTUVWXYZabcdefghijkmnpqrstuvwxyz23456789";
            char[] k = new char[16];
            for (int i = 0; i < k.Length; i++) k[i] = chars[rnd.Next(chars.Length)];
            return new string(k);
        }

        // 1002: name the role
        static object Name(Session s, byte[] body)
        {
            NameRequest req = Read<NameRequest>(body);
            bool ok = !string.IsNullOrEmpty(req.nickname);
            if (ok) s.Player.Nickname = req.nickname;
            return new ResultMessage { result = ok };
        }

        static List<MoneyNode> MoneyList(Player p, int mid)
        {
            var list = new List<MoneyNode>();
            if (mid == 0 || mid == 5) list.Add(new MoneyNode { mid = 5, val = p.Exp });   // the role's exp
            foreach (var c in p.Coins)
                if (mid == 0 || mid == c.Key) list.Add(new MoneyNode { mid = c.Key, val = c.Value });
            return list;
        }

        // 61/62: all currencies (mid 0) or one
        static object Money(Session s, byte[] body)
        {
            MoneyRequest req = Read<MoneyRequest>(body);
            var res = new MoneyResponse();
            res.moneylist.AddRange(MoneyList(s.Player, req.mid));
            return res;
        }

        // the game's data tables, as shipped in the data bundles the status list points at: "[Name.csv]", a header line, rows
        static readonly Dictionary<string, List<Dictionary<string, string>>> tables = new Dictionary<string, List<Dictionary<string, string>>>();
        static List<Dictionary<string, string>> Table(string name)
        {
            List<Dictionary<string, string>> rows;
            if (tables.TryGetValue(name, out rows)) return rows;
            rows = new List<Dictionary<string, string>>();
            foreach (string file in Directory.GetFiles(GameServerHost.dataDir, "*.assetbundle"))
            {
                string[] lines = File.ReadAllLines(file);
                int i = Array.IndexOf(lines, "[" + name + "]");
                if (i < 0 || i + 1 >= lines.Length) continue;
                string[] head = lines[i + 1].Split(',');
                for (int j = i + 2; j < lines.Length && !lines[j].StartsWith("["); j++)
                {
                    string[] cells = lines[j].Split(',');
                    var row = new Dictionary<string, string>();
                    for (int k = 0; k < head.Length && k < cells.Length; k++) row[head[k]] = cells[k];
                    rows.Add(row);
                }
            }
            return tables[name] = rows;
        }

        static int VipLevel(int exp)
        {
            int level = 0;
            foreach (var row in Table("VipInfoDataList.csv"))
                if (exp >= int.Parse(row["need_diamond"])) level = Math.Max(level, int.Parse(row["id"]));
            return level;
        }

        // 12341: VIP experience and each level's gift: 0 not reached, 1 to take, 2 taken
        static object VipInfo(Session s, byte[] body)
        {
            Player p = s.Player;
            var res = new GetVipInfoResponse { vip_exp = p.VipExp };
            int level = VipLevel(p.VipExp);
            foreach (var row in Table("VipInfoDataList.csv"))
            {
                int lv = int.Parse(row["id"]);
                if (lv > 0) res.draw_info.Add(new VipDrawInfo { vip_level = lv, draw_status = p.VipDrawn.Contains(lv) ? 2 : lv <= level ? 1 : 0 });
            }
            return res;
        }

        // 12344: take a reached level's gift
        static object VipAward(Session s, byte[] body)
        {
            int lv = Read<GetVipAwardRequest>(body).vip_level;
            if (lv > 0 && lv <= VipLevel(s.Player.VipExp)) s.Player.VipDrawn.Add(lv);
            return new GetVipAwardResponse();
        }

        // 12345: which recharge offers still carry the first-purchase bonus
        static object RechargeInfo(Session s, byte[] body)
        {
            var res = new GetRechargeInfoResponse();
            foreach (var row in Table("RechargeInfoDataList.csv"))
            {
                int id = int.Parse(row["id"]);
                res.first_recharge_info.Add(new FirstRechargeInfo { recharge_id = id, is_first = s.Player.Recharged.Contains(id) ? 0 : 1 });
            }
            return res;
        }

        static string Today() { return DateTime.UtcNow.ToString("yyyy-MM-dd"); }

        static SignStatusResponse SignStatusOf(Player p)
        {
            return new SignStatusResponse { already_sign_days = p.SignDays, continuous_sign_days = p.SignDays, surplus_times = 0, is_sign = p.SignedOn == Today() ? 1 : 0 };
        }

        // 11101: this month's sign-in state
        static object SignStatus(Session s, byte[] body)
        {
            return SignStatusOf(s.Player);
        }

        // 11102: sign in today (stype 1); make-up signing (2) has no days left here
        static object SignIn(Session s, byte[] body)
        {
            SignInRequest req = Read<SignInRequest>(body);
            Player p = s.Player;
            if (req.stype == 1 && p.SignedOn != Today()) { p.SignedOn = Today(); p.SignDays++; }
            return new SignInResponse { stype = req.stype, already_sign_days = p.SignDays, continuous_sign_days = p.SignDays };
        }

        // a new role owns the dragons that need no unlock item (DragonInitDataList unlock_props_id 0), at level 1's
        // cumulative exp, and rides the first
        static List<DragonInfo> StarterDragons()
        {
            var list = new List<DragonInfo>();
            foreach (var row in Table("DragonInitDataList.csv"))
                if (row["unlock_props_id"] == "0")
                    list.Add(FirstSkills(new DragonInfo { id = int.Parse(row["id"]), isget = true, stars = int.Parse(row["unlock_dragon_star"]), quality = 1, level = 1, exp = LevelCost(int.Parse(row["id"]), 1), ison = list.Count == 0 }));
            return list;
        }

        // 11201: the role's dragons
        static object DragonList(Session s, byte[] body)
        {
            var res = new DragonListResponse { second_drgaon_id = SecondDragon(s.Player) };
            res.dragon_list.AddRange(s.Player.Dragons);
            return res;
        }

        // 11501: bag size and currencies
        static object Bag(Session s, byte[] body)
        {
            var res = new BagListResponse { amount = s.Player.BagMax };
            res.moneylist.AddRange(MoneyList(s.Player, 0));
            return res;
        }

        // 11502: enlarge the bag
        static object BagAugment(Session s, byte[] body)
        {
            s.Player.BagMax += Read<BagAugmentRequest>(body).amount;
            return new BagAugmentResponse { all_amount = s.Player.BagMax };
        }
    }
}
