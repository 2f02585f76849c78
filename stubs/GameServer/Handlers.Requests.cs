// Stand-in for the game's server (not the real one): the requests the client sends that no job's file serves -
// the rolling notice, the sign-in supply award, the equipment list, using a bag item and buying limited goods.
using System;
using System.Collections.Generic;
using proto_file.game.dragon;

namespace GameServer
{
    public partial class Player
    {
        public HashSet<string> SupplyTaken = new HashSet<string>();          // "yyyyMM:day" sign-in supply awards taken
        public Dictionary<int, int> LimitBought = new Dictionary<int, int>(); // limited goods bought on LimitDay
        public string LimitDay;
    }

    public static partial class Handlers
    {
        static partial void AddRequests(Dictionary<int, Func<Session, byte[], object>> h)
        {
            h[1005] = (s, b) => new RollNoticeResponse { status = 0, roll_time = Read<RollNoticeRequest>(b).roll_time }; // no notice is newer: none is held
            h[11103] = SupplyAward;
            h[11301] = (s, b) => { var r = new EquipListResponse(); JobState js; if (Roles(s.Player).TryGetValue(s.Player.Job, out js)) r.equip.AddRange(js.equip); return r; };
            h[11304] = UseItems;
            h[12011] = LimitBuy;
            Func<Session, byte[], object> limits = h[12010];
            h[12010] = (s, b) => { var r = (TimeLimitGoodsResponse)limits(s, b); foreach (TimeLimitGoods g in r.goodslist) g.last_count -= LimitBoughtToday(s.Player, g.goods_id); return r; };
        }

        // 11103: the make-up award of a day ("2" yyyyMM day in SignRewardDataList) once the month's signed days reach it
        static object SupplyAward(Session s, byte[] body)
        {
            int day = Read<DrawSigninAwardReuest>(body).num;
            Player p = s.Player;
            var row = RowOf("SignRewardDataList.csv", "2" + DateTime.UtcNow.ToString("yyyyMM") + day.ToString("D2"));
            bool ok = row != null && p.SignDays >= day && p.SupplyTaken.Add(DateTime.UtcNow.ToString("yyyyMM") + ":" + day);
            if (ok) foreach (int[] c in Costs(row["award"])) Give(p, c[0], c[1], c[2]);
            return new ResultMessage { result = ok };
        }

        // 11304: use bag items: each gives n times the contents its item row lists ("type|id|count;..." in skill_id);
        // an item not held that often, or one with no contents, refuses the whole request (403)
        static object UseItems(Session s, byte[] body)
        {
            MoneyItemsUseRequest req = Read<MoneyItemsUseRequest>(body);
            Player p = s.Player;
            for (int i = 0; i < req.unique_id.Count; i++)
            {
                var row = Row("ItemsDataList.csv", (int)req.unique_id[i]);
                if (row == null || i >= req.count.Count || req.count[i] <= 0 || ItemCount(p, (int)req.unique_id[i]) < req.count[i] || !row["skill_id"].Contains("|"))
                    return Error(403, 0, "item " + req.unique_id[i] + " can't be used");
            }
            var res = new MoneyItemsUseResponse();
            for (int i = 0; i < req.unique_id.Count; i++)
            {
                int id = (int)req.unique_id[i], n = req.count[i];
                TakeItem(p, id, n);
                foreach (int[] c in Costs(Row("ItemsDataList.csv", id)["skill_id"]))
                {
                    AwardNode a = Give(p, c[0], c[1], c[2] * n);
                    a.origin = 1; // below 100: the client adds the items to its bag itself (no bag refresh follows this reply)
                    res.awardnodelist.Add(a);
                }
                res.unique_id.Add(id);
                res.count.Add(ItemCount(p, id));
            }
            return res;
        }

        static int LimitBoughtToday(Player p, int id)
        {
            if (p.LimitDay != Today()) { p.LimitDay = Today(); p.LimitBought.Clear(); }
            int n;
            return p.LimitBought.TryGetValue(id, out n) ? n : 0;
        }

        // 12011: buy limited goods, up to LimitPerDay of each a day; the reply names the goods' count left
        static object LimitBuy(Session s, byte[] body)
        {
            OperateBuyRequest req = Read<OperateBuyRequest>(body);
            Player p = s.Player;
            var res = new TimeLimitBuyResponse();
            if (!Malls("limit").Contains(req.id)) return res;
            int bought = LimitBoughtToday(p, req.id);
            AwardNode got = bought + req.count <= LimitPerDay ? BuyGoods(p, req.id, req.count) : null;
            if (got != null) { res.awards.Add(got); p.LimitBought[req.id] = bought += req.count; }
            res.goodslist = Limit(req.id);
            res.goodslist.last_count -= bought;
            return res;
        }
    }
}
