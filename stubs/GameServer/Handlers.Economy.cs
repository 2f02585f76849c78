// Stand-in for the game's server (not the real one): the economy's handlers - bag items, daily stamina and
// gold buys, the resident shop, the mystic and expedition malls and the limited goods list, the balance, the one-yuan pack,
// QQ VIP state and the wish pool. Prices, goods and limits come from the shipped tables the client reads.
// Billing is outside: no payment ever reaches this server, so balance, one-yuan and QQ VIP stay unpaid.
using System;
using System.Collections.Generic;
using proto_file.game.dragon;

namespace GameServer
{
    public partial class Player
    {
        public string BoughtOn;                 // the day the daily counts below belong to
        public int HpBought, GoldBought;        // stamina (9999) and gold (9998) buys today
        public List<RandGoodsInfo> Resident;    // the resident shop's current goods
        public int ResidentPaidFresh;           // paid refreshes today
        public Dictionary<int, int> MagicBought = new Dictionary<int, int>(); // mystic goods bought today
    }

    public static partial class Handlers
    {
        const int LimitPerDay = 5;   // each limited good sells this many a day

        static partial void AddEconomy(Dictionary<int, Func<Session, byte[], object>> h)
        {
            h[11501] = BagWithItems;
            h[12344] = VipGift;
            h[12001] = ShopCounts;
            h[12005] = BuyHpOrGold;
            h[12007] = ResidentList;
            h[12008] = ResidentRefresh;
            h[12009] = ResidentBuy;
            h[12010] = LimitList;
            h[12012] = MagicList;
            h[12013] = MagicBuy;
            h[12015] = ExpeditionList;
            h[12016] = ExpeditionBuy;
            h[12342] = Balance;
            h[12346] = OneYuan;
            h[12601] = QQVip;
            h[12311] = WishInfo;
            h[(int)proto_code.CODE_REQUEST_SUPPLCATION] = Wish;
        }

        // the player of a role id, for tests that set up the server's state
        public static Player PlayerOf(long gid)
        {
            lock (players) foreach (Player p in players.Values) if (p.Gid == gid) return p;
            return null;
        }

        static Dictionary<string, string> Row(string table, int id)
        {
            foreach (var row in Table(table)) if (row["id"] == id.ToString()) return row;
            return null;
        }

        static string Config(string key)
        {
            foreach (var row in Table("BaseConfig.csv")) if (row["id"] == key) return row["value"];
            return null;
        }

        static Dictionary<string, string> Vip(Player p) { return Row("VipInfoDataList.csv", VipLevel(p.VipExp)); }

        // "type|id|count;..." -> (type, id, count) each; tiered strings "tier|type|id|count;..." -> the tier's entry
        static List<int[]> Costs(string s)
        {
            var list = new List<int[]>();
            foreach (string part in s.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries))
                list.Add(Array.ConvertAll(part.Split('|'), int.Parse));
            return list;
        }
        static int[] Tier(string s, int tier)
        {
            foreach (int[] c in Costs(s)) if (c[0] == tier) return new[] { c[1], c[2], c[3] };
            return null;
        }

        static int Coin(Player p, int id) { int v; return p.Coins.TryGetValue(id, out v) ? v : 0; }

        // takes the costs (type 1 coin, else an item) times n, or nothing when one falls short
        static bool Pay(Player p, List<int[]> costs, int n)
        {
            foreach (int[] c in costs)
                if ((c[0] == 1 ? Coin(p, c[1]) : ItemCount(p, c[1])) < c[2] * n) return false;
            foreach (int[] c in costs)
                if (c[0] == 1) p.Coins[c[1]] = Coin(p, c[1]) - c[2] * n;
                else TakeItem(p, c[1], c[2] * n);
            return true;
        }

        // bag items are kept as item id -> count (Player.Items); a stack's unique id is its item id
        static int ItemCount(Player p, int propsId) { int n; return p.Items.TryGetValue(propsId, out n) ? n : 0; }

        static void TakeItem(Player p, int propsId, int n)
        {
            p.Items[propsId] = ItemCount(p, propsId) - n;
            if (p.Items[propsId] <= 0) p.Items.Remove(propsId);
        }

        // gives a coin (type 1), a pet (type 7) or an item; the award as the client lists it
        public static AwardNode Give(Player p, int type, int id, int n)
        {
            if (type == 1)
            {
                if (id == 5) { p.Exp += n; RoleLevelUp(p); }   // the role's exp
                else p.Coins[id] = Coin(p, id) + n;
                return new AwardNode { origin = 100, award_type = type, money = new MoneyNode { mid = id, val = n } };
            }
            if (type == 7) return new AwardNode { origin = 0, award_type = type, pet = NewPet(p, id), newpet = true };   // a pet of kind id (the client lists pets of origin 0-10)
            p.Items[id] = ItemCount(p, id) + n;
            return new AwardNode { origin = 100, award_type = type, mertial = new MertialInfo { unique_id = id, props_id = id, props_amount = n } };
        }

        // the daily counts start again each day
        static void NewDay(Player p)
        {
            if (p.BoughtOn == Today()) return;
            p.BoughtOn = Today();
            p.HpBought = p.GoldBought = p.ResidentPaidFresh = 0;
            p.MagicBought.Clear();
        }

        // 11501: bag size, items and currencies
        static object BagWithItems(Session s, byte[] body)
        {
            var res = (BagListResponse)Bag(s, body);
            res.mertial_list.AddRange(BagItems(s.Player));
            return res;
        }

        static List<MertialInfo> BagItems(Player p)
        {
            var list = new List<MertialInfo>();
            foreach (var item in p.Items)
                list.Add(new MertialInfo { unique_id = item.Key, props_id = item.Key, props_amount = item.Value });
            return list;
        }

        static int HpLeft(Player p) { return int.Parse(Vip(p)["buy_time_times"]) - p.HpBought; }
        static int GoldLeft(Player p) { return Costs(Config("ten_luck_draw_cost")).Count - p.GoldBought; }

        // 12001: stamina (9999) and gold (9998) buys left today
        static object ShopCounts(Session s, byte[] body)
        {
            NewDay(s.Player);
            var res = new ShopGoodsResponse();
            res.goods_list.Add(new ShopGoodsInfo { goods_id = 9999, last_count = HpLeft(s.Player) });
            res.goods_list.Add(new ShopGoodsInfo { goods_id = 9998, last_count = GoldLeft(s.Player) });
            return res;
        }

        // 12005: buy stamina (priced by buy_vitality_price, the n-th buy today) or gold (ten_luck_draw_cost / _get)
        static object BuyHpOrGold(Session s, byte[] body)
        {
            OperateBuyRequest req = Read<OperateBuyRequest>(body);
            Player p = s.Player;
            NewDay(p);
            var res = new BuyAwardList();
            if (req.id == 9999 && HpLeft(p) > 0)
            {
                int price = 0;
                foreach (int[] c in Costs(Config("buy_vitality_price"))) if (c[0] == p.HpBought + 1) price = c[1];
                if (!Pay(p, new List<int[]> { new[] { 1, 2, price } }, 1)) return res;
                p.HpBought++;
                int max = int.Parse(Config("vitality_max"));
                p.Coins[3] = Math.Min(max, Coin(p, 3) + int.Parse(Config("buy_vitality_num")));
                res.goods_list.Add(new ShopGoodsInfo { goods_id = 9999, last_count = HpLeft(p) });
            }
            else if (req.id == 9998 && GoldLeft(p) > 0)
            {
                int left = GoldLeft(p);
                if (!Pay(p, new List<int[]> { Tier(Config("ten_luck_draw_cost"), p.GoldBought + 1) }, 1)) return res;
                p.GoldBought++;
                int[] get = Tier(Config("ten_luck_draw_get"), left);
                res.awards.Add(Give(p, get[0], get[1], get[2]));
                res.goods_list.Add(new ShopGoodsInfo { goods_id = 9998, last_count = GoldLeft(p) });
            }
            return res;
        }

        // the resident shop stocks each ShopResidentDataList row once, in random order
        static void Restock(Player p)
        {
            var rows = new List<Dictionary<string, string>>(Table("ShopResidentDataList.csv"));
            p.Resident = new List<RandGoodsInfo>();
            while (rows.Count > 0)
            {
                int i = rnd.Next(rows.Count);
                p.Resident.Add(new RandGoodsInfo { unid = p.Resident.Count + 1, goods_id = int.Parse(rows[i]["id"]), last_count = 1 });
                rows.RemoveAt(i);
            }
        }

        static RandGoodsResponse ResidentOf(Player p)
        {
            var res = new RandGoodsResponse { pay_fresh = p.ResidentPaidFresh };
            res.goods_list.AddRange(p.Resident);
            return res;
        }

        // 12007: the resident shop's goods
        static object ResidentList(Session s, byte[] body)
        {
            NewDay(s.Player);
            if (s.Player.Resident == null) Restock(s.Player);
            return ResidentOf(s.Player);
        }

        // 12008: paid restock, up to the VIP level's mall_mystery_refresh a day, priced by shop_refresh_cost
        static object ResidentRefresh(Session s, byte[] body)
        {
            Player p = s.Player;
            NewDay(p);
            int[] cost = Tier(Config("shop_refresh_cost"), p.ResidentPaidFresh + 1);
            if (p.ResidentPaidFresh < int.Parse(Vip(p)["mall_mystery_refresh"]) && cost != null && Pay(p, new List<int[]> { cost }, 1))
            {
                p.ResidentPaidFresh++;
                Restock(p);
            }
            if (p.Resident == null) Restock(p);
            return ResidentOf(p);
        }

        // 12009: buy one resident good by its unid
        static object ResidentBuy(Session s, byte[] body)
        {
            OperateBuyRequest req = Read<OperateBuyRequest>(body);
            Player p = s.Player;
            var res = new BuyRandGoodsList();
            RandGoodsInfo g = p.Resident == null ? null : p.Resident.Find(x => x.unid == req.id);
            if (g == null || g.last_count <= 0) return Refuse(403, ErrSoldOut);
            var row = Row("ShopResidentDataList.csv", g.goods_id);
            if (!Pay(p, Costs(row["price"]), 1)) return res;
            g.last_count--;
            res.awards.Add(Give(p, int.Parse(row["item_type"]), int.Parse(row["item_id"]), int.Parse(row["item_num"])));
            res.goods_list.Add(g);
            return res;
        }

        // MallsGoodsDataList: coin packs are the mystic (magic) goods, goods priced in expedition coins (4) the
        // expedition shop's, the rest the limited-time goods
        static List<int> Malls(string kind)
        {
            var ids = new List<int>();
            foreach (var row in Table("MallsGoodsDataList.csv"))
            {
                string k = row["item_type"] == "1" ? "magic" : Costs(row["price"])[0][1] == 4 ? "expedition" : "limit";
                if (k == kind) ids.Add(int.Parse(row["id"]));
            }
            return ids;
        }

        // a mall purchase of n of goods id: its price times n, its goods times n
        static AwardNode BuyGoods(Player p, int id, int n)
        {
            var row = Row("MallsGoodsDataList.csv", id);
            if (n <= 0 || row == null || !Pay(p, Costs(row["price"]), n)) return null;
            return Give(p, int.Parse(row["item_type"]), int.Parse(row["item_id"]), int.Parse(row["item_num"]) * n);
        }

        static TimeLimitGoods Limit(int id)
        {
            long day = DateTimeOffset.UtcNow.ToUnixTimeSeconds() / 86400 * 86400;
            return new TimeLimitGoods { unid = id, goods_id = id, starttime = (int)day, endtime = (int)day + 86400, last_count = LimitPerDay };
        }

        // 12010: today's limited-time goods (their sale page, MallsPanel, has no opener in the code)
        static object LimitList(Session s, byte[] body)
        {
            var res = new TimeLimitGoodsResponse();
            foreach (int id in Malls("limit")) res.goodslist.Add(Limit(id));
            return res;
        }

        static MagicGoods Magic(Player p, int id)
        {
            int used;
            p.MagicBought.TryGetValue(id, out used);
            return new MagicGoods { unid = id, goods_id = id, usedtimes = used, maxtimes = int.Parse(Vip(p)["get_time_times"]) };
        }

        // 12012: the mystic goods, bought up to the VIP level's get_time_times a day
        static object MagicList(Session s, byte[] body)
        {
            NewDay(s.Player);
            var res = new MagicGoodsResponse();
            foreach (int id in Malls("magic")) res.goodslist.Add(Magic(s.Player, id));
            return res;
        }

        // 12013: buy a mystic good
        static object MagicBuy(Session s, byte[] body)
        {
            OperateBuyRequest req = Read<OperateBuyRequest>(body);
            Player p = s.Player;
            NewDay(p);
            var res = new MagicBuyResponse();
            if (!Malls("magic").Contains(req.id)) return res;
            MagicGoods g = Magic(p, req.id);
            if (g.usedtimes + req.count > g.maxtimes) return Refuse(403, ErrBuyLimit);
            if (BuyGoods(p, req.id, req.count) != null)
                p.MagicBought[req.id] = g.usedtimes + req.count;
            res.goodsbuy = Magic(p, req.id);
            return res;
        }

        // 12015: the expedition shop's goods
        static object ExpeditionList(Session s, byte[] body)
        {
            var res = new ExpeditionMallInfo();
            res.item_id_list.AddRange(Malls("expedition"));
            return res;
        }

        // 12016: buy expedition goods with expedition coins
        static object ExpeditionBuy(Session s, byte[] body)
        {
            BuyExpeditionItem req = Read<BuyExpeditionItem>(body);
            if (Malls("expedition").Contains(req.item_id)) BuyGoods(s.Player, req.item_id, req.item_count);
            return new BuyExpeditionItemResult();
        }

        // 12344: take a reached level's gift (VipInfoDataList award, "type|id|count;...")
        static object VipGift(Session s, byte[] body)
        {
            int lv = Read<GetVipAwardRequest>(body).vip_level;
            bool had = s.Player.VipDrawn.Contains(lv);
            object res = VipAward(s, body);
            if (!had && s.Player.VipDrawn.Contains(lv))
                foreach (int[] c in Costs(Row("VipInfoDataList.csv", lv)["award"])) Give(s.Player, c[0], c[1], c[2]);
            return res;
        }

        // 12342: the VIP experience paid so far (billing credits it; none reaches this stand-in)
        static object Balance(Session s, byte[] body)
        {
            return new GetBalanceResponse { vip_exp = s.Player.VipExp };
        }

        // 12346: the one-yuan pack is handed out once its payment is credited; none is
        static object OneYuan(Session s, byte[] body)
        {
            return new GetOneYuanAwardResponse { is_success = 0 };
        }

        // 12601: QQ VIP state (bought through the QQ platform; not here)
        static object QQVip(Session s, byte[] body)
        {
            return new BuyQQVIPResponse { qq_vip = 0, qq_vip_end = 0 };
        }

        // 12311: each wish (LotteryInfoList row) is open, paid per wish, no cooldown
        static object WishInfo(Session s, byte[] body)
        {
            var res = new GetSupplicationInfoResponse();
            foreach (var row in Table("LotteryInfoList.csv"))
                res.supplication_info.Add(new SupplicationInfo { stype = int.Parse(row["id"]), surplus_times = 1, cd_time = 0 });
            return res;
        }

        // 12902: make a wish: pay its price, get its goods
        static object Wish(Session s, byte[] body)
        {
            SupplicationRequest req = Read<SupplicationRequest>(body);
            var res = new SupplicationResponse { stype = req.stype, surplus_times = 1 };
            var row = Row("LotteryInfoList.csv", req.stype);
            if (row == null || !Pay(s.Player, Costs(row["price"]), 1)) return res;
            foreach (int[] g in Costs(row["goods"])) res.itemlist.Add(Give(s.Player, g[0], g[1], g[2]));
            return res;
        }
    }
}
