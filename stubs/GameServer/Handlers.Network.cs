// Stand-in for the game's server (not the real one): the error replies (400-404: ErrMessage under the private key,
// same matchID) and the pushes (matchID 0) a server sends where the player's state calls for them.
using System;
using System.Collections.Generic;
using System.Linq;
using proto_file.game.dragon;

namespace GameServer
{
    public partial class Player
    {
        public Session LoginSession;     // the session of the role's last login; others are logged out (400)
        public DateTime LoginHeldUntil;  // a next login waits until then (500)
    }

    public static partial class Handlers
    {
        const int LoginSpacing = 3;  // seconds between a role's logins

        // before any handler (Handle): a login too soon after the last one waits (500, localKey: seconds to wait);
        // a request on a session the role has left (logged in elsewhere) gets 400, one whose role is gone 401; the account
        // request 1003 (a sign-in to an account, sent on the connection already open) is no role's request
        static Reply Held(Session s, int id, byte[] body)
        {
            lock (players)
            {
                if (id == 1001)
                {
                    Player p;
                    if (!players.TryGetValue(RoleKey(Read<LoginRequest>(body)), out p)) return null;
                    double wait = (p.LoginHeldUntil - DateTime.UtcNow).TotalSeconds;
                    if (wait > 0) return new Reply { Id = 500, Body = Write(new ErrMessage { id = 1, message = ((int)Math.Ceiling(wait)).ToString() }), LocalKey = true };
                    p.LoginSession = s;
                    p.LoginHeldUntil = DateTime.UtcNow.AddSeconds(LoginSpacing);
                    return null;
                }
                if (s.Player == null || noReply.Contains(id) || id == 1003) return null;
                if (!players.ContainsValue(s.Player)) return Error(401, 0, "role data lost");
                if (s.Player.LoginSession != null && s.Player.LoginSession != s) return Refuse(400, ErrLoggedElsewhere);
                return null;
            }
        }

        const int ErrNoMail = 2531;  // the client's id for "no mail" (GameLogic.Err_Null_Msg_NetCall)
        const int PushMail = 2;      // ChangeStateList id the client reads as new mail (ENetPushMsg.Net_Push_Mail)
        // refusals: rows of the client's ErrorInfoList, shown in its own language (403: its warning)
        const int ErrBuyLimit = 2101, ErrSoldOut = 2102, ErrStageLevel = 2103, ErrStageShut = 2104, ErrNoAttempts = 2105, ErrNoStamina = 2106, ErrLoggedElsewhere = 2107;
        const int ErrSkillLevel = 2108, ErrNoGold = 2109;

        static Reply Error(int id, int errId, string message)
        {
            return new Reply { Id = id, Body = Write(new ErrMessage { id = errId, message = message }) };
        }

        static Reply Refuse(int id, int errId) { return Error(id, errId, Row("ErrorInfoList.csv", errId)["message"]); }

        static partial void AddNetwork(Dictionary<int, Func<Session, byte[], object>> h)
        {
            // 12201: an empty mailbox is answered 404 (empty data)
            Func<Session, byte[], object> list = h[12201];
            h[12201] = (s, b) => s.Player.SysMails.Count + s.Player.FriendMails.Count == 0 ? Error(404, ErrNoMail, "no mail") : list(s, b);

            // 12202: taking one mail (kind 3) that is no longer there is refused with a displayable error (403)
            Func<Session, byte[], object> read = h[12202];
            h[12202] = (s, b) =>
            {
                ReadRequest req = Read<ReadRequest>(b);
                bool gone = req.kind == 3 && !s.Player.SysMails.Concat(s.Player.FriendMails).Any(m => m.uuid == req.uuid);
                return gone ? Error(403, ErrNoMail, "mail not found") : read(s, b);
            };

            // 12322: a stamina gift that reaches the friend as mail is pushed to the friend (20001 ChangeStateList)
            Func<Session, byte[], object> send = h[12322];
            h[12322] = (s, b) =>
            {
                Player f = RoleOf(Read<SendPhysicalRequest>(b).friend_uid);
                int had = f == null ? 0 : f.FriendMails.Count;
                object r = send(s, b);
                if (f != null && f.FriendMails.Count > had) Push(f, 20001, new ChangeStateList { ids = { PushMail } });
                return r;
            };

            // 11703: a battle won moves the tasks and achievements on: the task list (12103) and the achievement list
            // (21000) are pushed
            Func<Session, byte[], object> settle = h[11703];
            h[11703] = (s, b) =>
            {
                int won = s.Player.BattlesWon;
                object r = settle(s, b);
                if (s.Player.BattlesWon > won) { Push(s.Player, 12103, TaskList(s, new byte[0])); Push(s.Player, 21000, AchievementList(s.Player)); }
                return r;
            };
        }
    }
}
