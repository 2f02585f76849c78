// Stand-in for the game's server (not the real one): the social and meta jobs — friends, rankings, mail, tasks,
// achievements, sign-in awards, corps, dragon missions, share — and the player state they keep, in memory.
// Awards are read from the shipped tables ("type|id|count;..."); only currency awards (type 1) are paid here.
using System;
using System.Collections.Generic;
using System.Linq;
using proto_file.game.dragon;

namespace GameServer
{
    public partial class Player
    {
        public int BattlesWon;                              // battles won (11703 settled with a grade)
        public int BestEndless;                             // best endless score, set by the battle handlers
        public bool AcceptStamina = true;                   // takes friends' stamina gifts (12321 toggles)
        public HashSet<long> StaminaSentTo = new HashSet<long>(); // friends given stamina today
        public string StaminaDay;                           // the day StaminaSentTo and StaminaTaken count for
        public int StaminaTaken;                            // gifts taken from mail that day
        public List<MailInfo> SysMails = new List<MailInfo>();
        public List<MailInfo> FriendMails = new List<MailInfo>();
        public HashSet<int> TasksTaken = new HashSet<int>();
        public HashSet<int> AchievementsTaken = new HashSet<int>();
        public Dictionary<int, int> LastRank = new Dictionary<int, int>(); // ranking type -> rank last shown
        public string CorpsId;
        public List<DragonMissionInfo> Missions;
        public Dictionary<int, long> MissionEnds = new Dictionary<int, long>(); // mission id -> unix time it ends
        public int MissionRefreshes;                        // paid mission refreshes
        public string MissionFreeOn;                        // the day the free mission refresh was used
        public HashSet<string> Shared = new HashSet<string>(); // weeks ("year-week") whose share was rewarded
    }

    public static partial class Handlers
    {
        const int StaminaGift = 1, StaminaTakesPerDay = 10; // a friend's gift and how many a day can be taken
        const int CorpsMaxPeople = 30;

        class Corps { public CorpsInfo Info; public long Leader; public List<long> Members = new List<long>(); public HashSet<long> Applied = new HashSet<long>(); }
        static readonly List<Corps> corps = new List<Corps>();
        static int nextMail = 1, nextCorps = 1001;

        static partial void AddSocial(Dictionary<int, Func<Session, byte[], object>> h)
        {
            h[11102] = SignInWithAward;
            h[12321] = ToggleAccept;
            h[12322] = SendStamina;
            h[12323] = FriendDetail;
            h[12324] = (s, b) => { var r = new GetFriendListResponse(); r.friends_info.AddRange(FriendsOf(s.Player)); return r; };
            h[12301] = Ranking;
            h[12201] = (s, b) => Mails(s.Player);
            h[12202] = ReadMail;
            h[12101] = TaskList;
            h[12102] = TaskAward;
            h[21000] = (s, b) => AchievementList(s.Player);
            h[21001] = AchievementAward;
            h[11901] = (s, b) => CorpsList(s.Player, c => true);
            h[11902] = CorpsApply;
            h[11903] = CorpsCreate;
            h[11904] = (s, b) => { string id = Read<SearchCorpsRequest>(b).corps_id; return CorpsList(s.Player, c => c.Info.corps_id == id); };
            h[11905] = (s, b) => MyCorps(s.Player);
            h[11908] = CorpsOperate;
            h[22000] = (s, b) => MissionList(s.Player);
            h[22001] = MissionReward;
            h[22002] = MissionRefresh;
            h[22003] = MissionStart;
            h[22004] = MissionCompleteNow;
            h[12331] = Share;
            // a battle settled as won (11703 answers a grade only then) counts for tasks and achievements
            Func<Session, byte[], object> settle;
            if (h.TryGetValue(11703, out settle))
                h[11703] = (s, b) => { var r = (AwardListResponse)settle(s, b); if (r.grade != 0) s.Player.BattlesWon++; return r; };
        }

        // the login reply's friend list, ranking switch and one-yuan offer (shown until a pay_type 2 recharge is bought)
        static void SocialLogin(Player p, LoginResponse res)
        {
            res.is_show_ranking = 1;
            res.is_buy_one_yuan = Table("RechargeInfoDataList.csv").Any(r => r["pay_type"] == "2" && p.Recharged.Contains(int.Parse(r["id"]))) ? 0 : 1;
            res.friends_info.AddRange(FriendsOf(p));
        }

        static long UnixNow() { return DateTimeOffset.UtcNow.ToUnixTimeSeconds(); }

        static Dictionary<string, string> RowOf(string table, string id)
        {
            return Table(table).FirstOrDefault(r => r["id"] == id);
        }

        static int ConfigPart(string key, int index)
        {
            return int.Parse(RowOf("BaseConfig.csv", key)["value"].Split('|')[index]);
        }

        // pays the currencies of an award string ("type|id|count;...") and answers them as award nodes
        static List<AwardNode> Award(Player p, string awards, int origin)
        {
            var list = new List<AwardNode>();
            foreach (string a in awards.Split(';'))
            {
                string[] f = a.Split('|');
                if (f.Length < 3 || f[0] != "1") continue;
                int mid = int.Parse(f[1]), val = int.Parse(f[2]);
                int had;
                p.Coins.TryGetValue(mid, out had);
                p.Coins[mid] = had + val;
                list.Add(new AwardNode { origin = origin, award_type = 1, money = new MoneyNode { mid = mid, val = val } });
            }
            return list;
        }

        // the named roles and the asking one (a new role is named only after its first login's reply)
        static List<Player> NamedRoles(Player asking) { return players.Values.Where(x => x.Nickname != "" || x == asking).OrderBy(x => x.Gid).ToList(); }

        static Player RoleOf(long gid) { return players.Values.FirstOrDefault(x => x.Gid == gid); }

        static string AccountOf(Player p) { return players.FirstOrDefault(x => x.Value == p).Key ?? ""; }

        static void NewStaminaDay(Player p)
        {
            if (p.StaminaDay == Today()) return;
            p.StaminaDay = Today();
            p.StaminaSentTo.Clear();
            p.StaminaTaken = 0;
        }

        #region friends: every named role on this server, the player's own row included
        static List<FriendsInfo> FriendsOf(Player p)
        {
            NewStaminaDay(p);
            var list = new List<FriendsInfo>();
            foreach (Player f in NamedRoles(p))
                list.Add(new FriendsInfo
                {
                    uid = f.Gid, level = f.Level, icon = "", nickname_qq = f.Nickname, nickname_game = f.Nickname,
                    fighting_capacity = f.Level, is_accept = f.AcceptStamina ? 1 : 0, is_send = p.StaminaSentTo.Contains(f.Gid) ? 1 : 0,
                    dragon_id = f.Dragons != null && f.Dragons.Count > 0 ? f.Dragons.Find(d => d.ison)?.id ?? f.Dragons[0].id : 0,
                    openid = AccountOf(f), fbid = "", highest_score = f.BestEndless, vip_level = VipLevel(f.VipExp),
                    dragon_stars = f.Dragons != null && f.Dragons.Count > 0 ? f.Dragons[0].stars : 0,
                });
            return list;
        }

        // 12321: switch taking friends' stamina gifts on or off; answers the new state
        static object ToggleAccept(Session s, byte[] body)
        {
            s.Player.AcceptStamina = !s.Player.AcceptStamina;
            return new ChangeIsAcceptResponse { status = s.Player.AcceptStamina ? 1 : 0 };
        }

        // 12322: give a friend stamina once a day; it reaches the friend as a friend mail when the friend takes gifts.
        // The reply names the friend's account, which the client offers to send a heart to
        static object SendStamina(Session s, byte[] body)
        {
            SendPhysicalRequest req = Read<SendPhysicalRequest>(body);
            Player p = s.Player, f = RoleOf(req.friend_uid);
            NewStaminaDay(p);
            if (f == null || f == p) return Error(403, 0, "no such friend");
            if (!p.StaminaSentTo.Add(f.Gid)) return Error(403, 0, "stamina already given today");
            if (f.AcceptStamina)
            {
                var mail = new MailInfo { uuid = "m" + nextMail++, title = "好友贈送體力", text = p.Nickname + "贈送你" + StaminaGift + "點體力", from_name = p.Nickname, send_time = DateTime.UtcNow.ToString("yyyy-MM-dd HH:mm") };
                mail.items.Add(new ItemInfo { item_type = 1, item_id = 3, item_amount = StaminaGift });
                f.FriendMails.Add(mail);
            }
            return new SendPhysicalResponse { friend_uid = req.friend_uid, openid = AccountOf(f), fbid = AccountOf(f) };
        }

        // 12323: a role's details: job, dragons, scores, and its role's equipment and attributes
        static object FriendDetail(Session s, byte[] body)
        {
            GetFriendInfoRequest req = Read<GetFriendInfoRequest>(body);
            Player f = RoleOf(req.friend_uid) ?? s.Player;
            var res = new GetFriendInfoResponse { role_id = f.Job, friend_uid = f.Gid, pet_info = new FriendPetInfo(),
                other_info = new FriendOtherInfo { battle_score = f.Level, endless_score = f.BestEndless, achievement_score = AchievePoints(f) } };
            foreach (DragonInfo d in f.Dragons ?? new List<DragonInfo>())
                if (d.isget) res.dragon_info.Add(new FriendDragonInfo { id = d.id, level = d.level, stars = d.stars, quality = d.quality });
            res.other_info.stage_id.AddRange(Cleared(f));
            JobState js;
            if (!Roles(f).TryGetValue(f.Job, out js)) return res;
            res.equip_info.AddRange(js.equip);
            // the role's attributes: its equipment's base_nature ("attribute id|value;...", the attribute in the id's
            // middle digits), summed by attribute
            var attrs = new SortedDictionary<int, int>();
            foreach (EquipBaseInfo_tx e in js.equip)
                foreach (int[] a in Costs(TableRow("EquipDataList.csv", e.equip_id.ToString())["base_nature"]))
                {
                    int id = a[0] / 100 % 100, had;
                    attrs.TryGetValue(id, out had);
                    attrs[id] = had + a[1];
                }
            foreach (var a in attrs) res.role_battle_attr.Add(new BattleAttr { attr_id = a.Key, attr_val = a.Value });
            return res;
        }
        #endregion

        #region rankings: 1 level (the only power the server knows), 2 best endless score, 3 achievement points
        static object Ranking(Session s, byte[] body)
        {
            int type = Read<GetRankingRequest>(body).rtype;
            Func<Player, int> score = type == 2 ? (Func<Player, int>)(x => x.BestEndless) : type == 3 ? AchievePoints : x => x.Level;
            var res = new GetRankingResponse { rtype = type };
            int rank = 0;
            foreach (Player x in NamedRoles(s.Player).OrderByDescending(score).ThenBy(x => x.Gid))
            {
                rank++;
                int last;
                var info = new RankingInfo { uid = x.Gid, nickname = x.Nickname, level = x.Level, roleid = x.Job, vip_level = VipLevel(x.VipExp),
                    score = score(x), rank = rank, yrank = x.LastRank.TryGetValue(type, out last) ? last : rank, icon = "" };
                x.LastRank[type] = rank;
                res.worldrankinfo.Add(info);
                if (x == s.Player) res.myrankinfo = info;
            }
            return res;
        }
        #endregion

        #region mail
        static MailsResponse Mails(Player p)
        {
            NewStaminaDay(p);
            var res = new MailsResponse { physical_times = p.StaminaTaken };
            res.sys_mails.AddRange(p.SysMails);
            res.friend_mails.AddRange(p.FriendMails);
            return res;
        }

        // 12202: take mail: kind 1 all system mail, 2 all friend mail (stamina, up to the day's limit), 3 the one uuid
        static object ReadMail(Session s, byte[] body)
        {
            ReadRequest req = Read<ReadRequest>(body);
            Player p = s.Player;
            NewStaminaDay(p);
            var res = new ReadResponse();
            var taken = new List<MailInfo>();
            foreach (MailInfo m in p.SysMails.Concat(p.FriendMails).ToList())
            {
                bool friend = p.FriendMails.Contains(m);
                if (req.kind == 1 && friend || req.kind == 2 && !friend || req.kind == 3 && m.uuid != req.uuid) continue;
                if (friend && p.StaminaTaken >= StaminaTakesPerDay) continue;
                if (friend) p.StaminaTaken++;
                string awards = string.Join(";", m.items.Select(i => i.item_type + "|" + i.item_id + "|" + i.item_amount));
                res.awards.AddRange(Award(p, awards, 1));
                p.SysMails.Remove(m);
                p.FriendMails.Remove(m);
            }
            return res;
        }
        #endregion

        #region tasks: main and dragon trial (type 6) tasks are done when their target stage is cleared, daily and others by battles won
        static bool TaskDone(Player p, Dictionary<string, string> row)
        {
            return row["task_type"] == "1" || row["task_type"] == "6" ? Cleared(p).Contains(int.Parse(row["target"])) : p.BattlesWon >= int.Parse(row["target_parameter"]);
        }

        // stages won (grade bit 0, kept by the battle handlers)
        static List<int> Cleared(Player p) { return StageList(p).Where(st => (st.grade & 1) != 0).Select(st => st.copyid).ToList(); }

        static IEnumerable<Dictionary<string, string>> TaskRows() { return Table("TaskMainDataList.csv").Concat(Table("TaskDailyDataList.csv")); }

        static TaskNode TaskOf(Player p, Dictionary<string, string> row)
        {
            bool done = TaskDone(p, row);
            long times = row["task_type"] == "1" || row["task_type"] == "6" ? (done ? 1 : 0) : Math.Min(p.BattlesWon, int.Parse(row["target_parameter"]));
            return new TaskNode { tasktype = int.Parse(row["task_type"]), taskid = int.Parse(row["id"]), isover = done, getaward = p.TasksTaken.Contains(int.Parse(row["id"])), times = times };
        }

        // 12101: tasks of one type (0 all) whose level range holds the role; a chain's next task too (the client shows
        // it once its front task has left its list)
        static object TaskList(Session s, byte[] body)
        {
            int type = Read<TaskListRequest>(body).tasktype;
            Player p = s.Player;
            var res = new TaskListResponse();
            foreach (var row in TaskRows())
                if ((type == 0 || row["task_type"] == type.ToString()) && p.Level >= int.Parse(row["task_level"]) && p.Level <= int.Parse(row["task_level_max"]))
                    res.tasklist.Add(TaskOf(p, row));
            return res;
        }

        // 12102: a done task's award, once (a refusal names no task: the client drops the task it names)
        static object TaskAward(Session s, byte[] body)
        {
            int id = Read<TaskAwardRequest>(body).taskid;
            Player p = s.Player;
            var res = new TaskAwardListResponse();
            var row = TaskRows().FirstOrDefault(r => r["id"] == id.ToString());
            if (row != null && TaskDone(p, row) && p.TasksTaken.Add(id)) { res.taskid = id; res.awardnodelist.AddRange(Award(p, row["task_award"], 1)); }
            return res;
        }
        #endregion

        #region achievements: progress is battles won
        static int AchievePoints(Player p)
        {
            return Table("AchievementDataList.csv").Where(r => p.AchievementsTaken.Contains(int.Parse(r["id"]))).Sum(r => int.Parse(r["achieve_point"]));
        }

        static AchievementInfo.ACHIEVEMENT_STATUS AchieveStatus(Player p, Dictionary<string, string> row)
        {
            int id = int.Parse(row["id"]);
            return p.AchievementsTaken.Contains(id) ? AchievementInfo.ACHIEVEMENT_STATUS.ACHIEVEMENT_SUCCESS
                : p.BattlesWon >= int.Parse(row["target_parameter"]) ? AchievementInfo.ACHIEVEMENT_STATUS.ACHIEVEMENT_AWARD : AchievementInfo.ACHIEVEMENT_STATUS.ACHIEVEMENT_PROCESSING;
        }

        static S2C_AchievementList AchievementList(Player p)
        {
            var res = new S2C_AchievementList { achievement_score = AchievePoints(p) };
            foreach (var row in Table("AchievementDataList.csv"))
                res.achievement_list.Add(new AchievementInfo { id = int.Parse(row["id"]), progress = Math.Min(p.BattlesWon, int.Parse(row["target_parameter"])), status = AchieveStatus(p, row) });
            return res;
        }

        // 21001: a done achievement's award, once; answers its status after and pushes the list (21000)
        static object AchievementAward(Session s, byte[] body)
        {
            int id = Read<C2S_GetAchievementReward>(body).achievement_id;
            Player p = s.Player;
            var res = new S2C_GetAchievementRewardResult { achievement_id = id };
            var row = RowOf("AchievementDataList.csv", id.ToString());
            if (row == null) return res;
            if (AchieveStatus(p, row) == AchievementInfo.ACHIEVEMENT_STATUS.ACHIEVEMENT_AWARD)
            {
                p.AchievementsTaken.Add(id);
                res.award_node.AddRange(Award(p, row["task_award"], 1));
                Push(p, 21000, AchievementList(p));   // the new point total
            }
            res.status = (int)AchieveStatus(p, row);
            return res;
        }
        #endregion

        #region sign-in: 11102 as in Handlers.cs, and the signed day's award of SignRewardDataList ("1" yyyyMM day)
        static object SignInWithAward(Session s, byte[] body)
        {
            Player p = s.Player;
            bool signs = Read<SignInRequest>(body).stype == 1 && p.SignedOn != Today();
            var res = (SignInResponse)SignIn(s, body);
            var row = signs ? RowOf("SignRewardDataList.csv", "1" + DateTime.UtcNow.ToString("yyyyMM") + p.SignDays.ToString("D2")) : null;
            if (row != null) res.awards.AddRange(Award(p, row["award"], 1));
            return res;
        }
        #endregion

        #region corps
        static CorpsListResponse CorpsList(Player p, Func<Corps, bool> which)
        {
            var res = new CorpsListResponse();
            foreach (Corps c in corps.Where(which))
            {
                c.Info.now_people = c.Members.Count;
                c.Info.is_apply = c.Applied.Contains(p.Gid);
                res.corps.Add(c.Info);
            }
            return res;
        }

        // 11902: apply to a corps the role meets the level of; answers the list
        static object CorpsApply(Session s, byte[] body)
        {
            string id = Read<CorpsApplyRequest>(body).corps_id;
            Corps c = corps.FirstOrDefault(x => x.Info.corps_id == id);
            if (c != null && s.Player.CorpsId == null && s.Player.Level >= c.Info.limit_level) c.Applied.Add(s.Player.Gid);
            return CorpsList(s.Player, x => true);
        }

        // 11903: found a corps with a free name when in none
        static object CorpsCreate(Session s, byte[] body)
        {
            CreateCorpsRequest req = Read<CreateCorpsRequest>(body);
            Player p = s.Player;
            bool ok = !string.IsNullOrEmpty(req.corps_name) && p.CorpsId == null && !corps.Any(c => c.Info.corps_name == req.corps_name);
            if (ok)
            {
                var c = new Corps { Leader = p.Gid, Info = new CorpsInfo { corps_id = (nextCorps++).ToString(), corps_name = req.corps_name, corps_icon = req.corps_icon, max_people = CorpsMaxPeople, limit_level = 1, caption = "" } };
                c.Members.Add(p.Gid);
                corps.Add(c);
                p.CorpsId = c.Info.corps_id;
            }
            return new ResultMessage { result = ok };
        }

        // 11905: the role's corps (no corps_id when in none)
        static object MyCorps(Player p)
        {
            Corps c = corps.FirstOrDefault(x => x.Info.corps_id == p.CorpsId);
            if (c == null) return new CorpsResponse { corps_id = null };
            var res = new CorpsResponse { corps_id = c.Info.corps_id, corps_name = c.Info.corps_name, corps_icon = c.Info.corps_icon, now_people = c.Members.Count,
                max_people = c.Info.max_people, corps_level = 1, open_type = 0, limit_level = c.Info.limit_level, caption = c.Info.caption };
            foreach (long m in c.Members) { Player x = RoleOf(m); res.people.Add(new CorpsPeopleInfo { uid = m, nickname = x.Nickname, level = x.Level, grade = m == c.Leader ? 1 : 0 }); }
            return res;
        }

        // 11908: the leader changes the corps' icon, level limit and caption
        static object CorpsOperate(Session s, byte[] body)
        {
            CorpsOperateRequest req = Read<CorpsOperateRequest>(body);
            Corps c = corps.FirstOrDefault(x => x.Info.corps_id == s.Player.CorpsId);
            if (c != null && c.Leader == s.Player.Gid)
            {
                c.Info.corps_icon = req.corps_icon;
                c.Info.limit_level = req.limit_level;
                c.Info.caption = req.caption;
            }
            return new ResultMessage { result = c != null && c.Leader == s.Player.Gid };
        }
        #endregion

        #region dragon missions: DragonRiskInfoList rows; a started mission ends after its "time" seconds
        // missions not started or claimed are replaced by rows not held; the first refresh of a day is free, later ones
        // cost diamonds: (first + step x paid refreshes) for each mission with no time left (dragon_risk_task_refresh "first|step")
        static void NewMissions(Player p)
        {
            if (p.Missions == null) p.Missions = new List<DragonMissionInfo>();
            p.Missions.RemoveAll(m => !p.MissionEnds.ContainsKey(m.id));
            foreach (var r in Table("DragonRiskInfoList.csv").Where(r => !p.Missions.Any(m => m.id.ToString() == r["id"])).OrderBy(r => rnd.Next()))
                p.Missions.Add(new DragonMissionInfo { id = int.Parse(r["id"]) });
        }

        static int FreeRefreshIn(Player p) { return p.MissionFreeOn == Today() ? (int)(DateTime.UtcNow.Date.AddDays(1) - DateTime.UtcNow).TotalSeconds : 0; }

        static S2C_DragonMissionListResult MissionList(Player p)
        {
            if (p.Missions == null) NewMissions(p);
            var res = new S2C_DragonMissionListResult { refresh_count = p.MissionRefreshes, left_refresh_time = FreeRefreshIn(p) };
            foreach (DragonMissionInfo m in p.Missions)
            {
                long end;
                if (p.MissionEnds.TryGetValue(m.id, out end))
                {
                    m.left_time = (int)Math.Max(0, end - UnixNow());
                    if (m.left_time == 0 && m.status == 0) m.status = 1;
                }
                res.mission_list.Add(m);
            }
            return res;
        }

        // 22003: send dragons the role owns and no other mission holds, one per slot (target_type), on a mission not started
        static object MissionStart(Session s, byte[] body)
        {
            C2S_StartDragonMission req = Read<C2S_StartDragonMission>(body);
            Player p = s.Player;
            MissionList(p);
            DragonMissionInfo m = p.Missions.FirstOrDefault(x => x.id == req.mission_id);
            var row = RowOf("DragonRiskInfoList.csv", req.mission_id.ToString());
            bool busy = p.Missions.Any(x => x.status == 0 && p.MissionEnds.ContainsKey(x.id) && x.dragon_id_list.Intersect(req.dragon_id_list).Any());
            bool ok = m != null && m.status == 0 && row != null && !p.MissionEnds.ContainsKey(m.id) && !busy && req.dragon_id_list.Count == row["target_type"].Split(';').Length
                && req.dragon_id_list.All(d => p.Dragons.Any(x => x.id == d && x.isget));
            if (ok)
            {
                m.dragon_id_list.Clear();
                m.dragon_id_list.AddRange(req.dragon_id_list);
                p.MissionEnds[m.id] = UnixNow() + int.Parse(row["time"]);
                m.left_time = int.Parse(row["time"]);
            }
            return new S2C_StartDragonMissionResult { isSuccess = ok };
        }

        // 22004: finish a running mission at once, for a diamond per dragon_risk_advance seconds of its time (as the client shows)
        static object MissionCompleteNow(Session s, byte[] body)
        {
            int id = Read<C2S_CompleteDragonMissionNow>(body).mission_id;
            Player p = s.Player;
            MissionList(p);
            DragonMissionInfo m = p.Missions.FirstOrDefault(x => x.id == id);
            var row = RowOf("DragonRiskInfoList.csv", id.ToString());
            int cost = row == null ? 0 : int.Parse(row["time"]) / ConfigPart("dragon_risk_advance", 0), diamonds;
            p.Coins.TryGetValue(2, out diamonds);
            bool ok = m != null && m.status == 0 && p.MissionEnds.ContainsKey(id) && diamonds >= cost;
            if (ok) { p.Coins[2] = diamonds - cost; p.MissionEnds[id] = UnixNow(); m.status = 1; m.left_time = 0; }
            return new S2C_CompleteDragonMissionNowResult { isSuccess = ok };
        }

        // 22001: the awards of won missions; a claimed mission stays listed as claimed (2) until a refresh replaces it
        static object MissionReward(Session s, byte[] body)
        {
            Player p = s.Player;
            MissionList(p);
            foreach (int id in Read<C2S_GetDragonMissionReward>(body).mission_id_list)
            {
                DragonMissionInfo m = p.Missions.FirstOrDefault(x => x.id == id);
                if (m == null || m.status != 1) continue;
                m.status = 2;
                p.MissionEnds.Remove(id);
                Award(p, RowOf("DragonRiskInfoList.csv", id.ToString())["task_award"], 1);
            }
            return new S2C_GetDragonMissionRewardResult();
        }

        // 22002: replace the missions not started or claimed
        static object MissionRefresh(Session s, byte[] body)
        {
            Player p = s.Player;
            MissionList(p);
            int idle = p.Missions.Count(m => m.left_time == 0), diamonds;
            int price = FreeRefreshIn(p) == 0 ? 0 : (ConfigPart("dragon_risk_task_refresh", 0) + ConfigPart("dragon_risk_task_refresh", 1) * p.MissionRefreshes) * idle;
            p.Coins.TryGetValue(2, out diamonds);
            if (diamonds >= price)
            {
                if (price == 0) p.MissionFreeOn = Today();
                else { p.Coins[2] = diamonds - price; p.MissionRefreshes++; }
                NewMissions(p);
            }
            return MissionList(p);
        }
        #endregion

        #region share: weekly_share_award for the week's first share
        static object Share(Session s, byte[] body)
        {
            SnsRequest req = Read<SnsRequest>(body);
            var res = new SnsResponse();
            string week = System.Globalization.ISOWeek.GetYear(DateTime.UtcNow) + "-" + System.Globalization.ISOWeek.GetWeekOfYear(DateTime.UtcNow);
            if (s.Player.Shared.Add(week))
                res.itemlist.AddRange(Award(s.Player, RowOf("BaseConfig.csv", "weekly_share_award")["value"], 1));
            return res;
        }
        #endregion
    }
}
