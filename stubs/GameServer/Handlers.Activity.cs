// Stand-in for the game's server (not the real one): the activities - the list, an activity's reward,
// the login-reward list and the dragon fund. An activity's view is a row of the shipped ActivesViewInfoList table;
// each step counts the role's own state (days it came in, its level) against its total.
using System;
using System.Collections.Generic;
using proto_file.game.dragon;

namespace GameServer
{
    public partial class Player
    {
        public int LoginDays;        // days the role came in (the list is asked for at each login)
        public string LoginDay;      // the last of them
        public HashSet<int> ActivityTaken = new HashSet<int>();   // activities whose reward was taken
        public bool BoughtFund;
    }

    public static partial class Handlers
    {
        // this server's activities: view id (ActivesViewInfoList.csv), activity id, what it counts, the total, the award ("type|id|count")
        static readonly (int view, int id, string counts, int total, string awards)[] activities =
        {
            (21, 2101, "login", 1, "1|1|1000"),
            (21, 2102, "login", 2, "1|2|20"),
            (21, 2103, "login", 3, "1|1|3000"),
            (1, 101, "level", 5, "1|2|50"),
        };

        static partial void AddActivity(Dictionary<int, Func<Session, byte[], object>> h)
        {
            h[12501] = ActivityList;
            h[12502] = ActivityAward;
            h[12503] = LoginRewardList;
            h[12504] = BuyFund;
        }

        // a step as the client shows it: state 0 running, 1 reward to take, 2 taken
        static ActivityNode ActivityOf(Player p, (int view, int id, string counts, int total, string awards) a)
        {
            int count = a.counts == "login" ? p.LoginDays : p.Level;
            int state = p.ActivityTaken.Contains(a.id) ? 2 : count >= a.total ? 1 : 0;
            return new ActivityNode { activity_id = a.id, view_id = a.view, state = state, count = Math.Min(count, a.total), total = a.total, awards_config = a.awards };
        }

        static ActivityListResponse Activities(Player p, int view)
        {
            var res = new ActivityListResponse { buy_fund = p.BoughtFund };
            foreach (var a in activities)
                if ((view == 0 || a.view == view) && Table("ActivesViewInfoList.csv").Exists(r => r["id"] == a.view.ToString())) res.activity_list.Add(ActivityOf(p, a));
            return res;
        }

        // 12501: the activities (a new day counts a day come in)
        static object ActivityList(Session s, byte[] body)
        {
            Player p = s.Player;
            if (p.LoginDay != Today()) { p.LoginDay = Today(); p.LoginDays++; }
            return Activities(p, 0);
        }

        // 12503: the login rewards alone
        static object LoginRewardList(Session s, byte[] body) { return Activities(s.Player, 21); }

        // 12502: take an activity's reward once its total is reached; the reply tells the step's state and what was given
        static object ActivityAward(Session s, byte[] body)
        {
            ActivityAwardListRequest req = Read<ActivityAwardListRequest>(body);
            Player p = s.Player;
            var res = new ActivityAwardListResponse();
            foreach (var a in activities)
            {
                if (a.id != req.activity_id) continue;
                ActivityNode node = ActivityOf(p, a);
                if (node.state == 1)
                {
                    p.ActivityTaken.Add(a.id);
                    foreach (string award in a.awards.Split(';'))
                    {
                        string[] f = award.Split('|');
                        res.awards.Add(Give(p, int.Parse(f[0]), int.Parse(f[1]), int.Parse(f[2])));
                    }
                    node.state = 2;
                }
                res.act_status = node.state;
            }
            return res;
        }

        // 12504: the dragon fund, for a VIP level that has it (VipInfoDataList is_fund), once
        static object BuyFund(Session s, byte[] body)
        {
            Player p = s.Player;
            bool ok = !p.BoughtFund && Vip(p)["is_fund"] == "1";
            if (ok) p.BoughtFund = true;
            return new BuyFundResponse { success = ok };
        }
    }
}
