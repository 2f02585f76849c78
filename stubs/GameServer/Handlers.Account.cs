// Stand-in for the game's server (not the real one): the account server's 1003 (login and register by
// user name) and the server clock with the stamina recovery timer (CODE_SERVER_TIME).
using System;
using System.Collections.Generic;
using proto_file.game.dragon;

namespace GameServer
{
    public partial class Player
    {
        public long EnergyFrom; // unix second the running stamina recovery began (0: none yet)
    }

    public static partial class Handlers
    {
        class Account { public string Password; public string Puid; }

        static readonly Dictionary<string, Account> accounts = new Dictionary<string, Account>();
        static readonly Dictionary<string, string> sessions = new Dictionary<string, string>(); // 1003 session id -> the account's puid

        // the role key of a user-name account (its 1001 carries no openId, only the session id 1003 gave as token)
        static string AccountRole(string sid)
        {
            string puid;
            return sid != null && sessions.TryGetValue(sid, out puid) ? "account:" + puid : "";
        }

        static partial void AddAccount(Dictionary<int, Func<Session, byte[], object>> h)
        {
            h[1003] = AccountLogin;
            h[(int)proto_code.CODE_SERVER_TIME] = Timers;
        }

        // 1003: type 1 registers (status 2, or 201 taken), type 2 logs in (status 1, 202 wrong password, 203 no such user)
        static object AccountLogin(Session s, byte[] body)
        {
            AccountLoginRequest req = Read<AccountLoginRequest>(body);
            Account a;
            accounts.TryGetValue(req.account, out a);
            var res = new AccountLoginResponse();
            if (req.type == 1)
            {
                if (a != null) res.status = 201;
                else
                {
                    a = accounts[req.account] = new Account { Password = req.password, Puid = "acc" + (accounts.Count + 1) };
                    res.status = 2;
                }
            }
            else if (a == null) res.status = 203;
            else if (a.Password != req.password) res.status = 202;
            else res.status = 1;
            if (res.status <= 2) { res.sid = NewKey(); res.puid = a.Puid; sessions[res.sid] = a.Puid; }
            GameServerHost.Log("request 1003 account '" + req.account + "' type " + req.type + " -> status " + res.status);
            return res;
        }

        // the stamina a role of this level holds before recovery stops (RoleUpgradeDataList max_physical)
        static int MaxStamina(Player p)
        {
            foreach (var row in Table("RoleUpgradeDataList.csv"))
                if (row["id"] == "101" + p.Level.ToString("D3")) return int.Parse(row["max_physical"]);
            return 0;
        }

        // 12901: the server's clock (Type -1 asks for every timer) and, below the cap, the second the running
        // stamina recovery began; each full vitality_recover interval passed gives a point
        static object Timers(Session s, byte[] body)
        {
            TimeRequest req = Read<TimeRequest>(body);
            Player p = s.Player;
            long now = Clock().ToUnixTimeSeconds();
            int step = int.Parse(Table("BaseConfig.csv").Find(r => r["id"] == "vitality_recover")["value"]);
            int max = MaxStamina(p);
            if (p.Coins[3] >= max) p.EnergyFrom = 0;
            else if (p.EnergyFrom == 0) p.EnergyFrom = now;
            else
            {
                long points = (now - p.EnergyFrom) / step;
                p.Coins[3] = (int)Math.Min(max, p.Coins[3] + points);
                p.EnergyFrom = p.Coins[3] >= max ? 0 : p.EnergyFrom + points * step;
            }
            var res = new TimeResponse();
            if (req.Type == -1 || req.Type == (int)TimeCode.TIME_TYPE_SERVER)
                res.timers.Add(new TimeNode { Type = (int)TimeCode.TIME_TYPE_SERVER, time = (int)now });
            if ((req.Type == -1 || req.Type == (int)TimeCode.TIME_TYPE_ENERGY_RECOVER_TIME) && p.EnergyFrom != 0)
                res.timers.Add(new TimeNode { Type = (int)TimeCode.TIME_TYPE_ENERGY_RECOVER_TIME, time = (int)p.EnergyFrom });
            return res;
        }
    }
}
