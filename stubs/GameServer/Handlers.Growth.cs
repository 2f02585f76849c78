// Stand-in for the game's server (not the real one): dragons, playable roles, equipment and pets.
// Costs, caps and gains come from the same shipped tables the client reads; a request the rules refuse changes nothing
// and is answered with the unchanged state.
using System;
using System.Collections.Generic;
using System.Linq;
using proto_file.game.dragon;

namespace GameServer
{
    public partial class Player
    {
        public Dictionary<int, JobState> Roles;                           // owned or rented roles (made on first use)
        public List<PetNode> Pets = new List<PetNode>();                  // pos 0 not deployed, 1 and 2 the two slots
        public long NextPetId = 1;
        public Dictionary<int, long> FondlesBackAt = new Dictionary<int, long>(); // dragon -> when its fondles come back
        public Dictionary<int, long> RentEnds = new Dictionary<int, long>();      // rented role -> when the rent ends
    }

    public static partial class Handlers
    {
        static partial void AddGrowth(Dictionary<int, Func<Session, byte[], object>> h)
        {
            h[11201] = DragonListRefilled;
            h[11202] = OperateDragon;
            h[11203] = SoulSkillUp;
            h[11302] = EquipOperate;
            h[12401] = PetList;
            h[12403] = PetOperate;
            h[12404] = PetPos;
            h[12405] = PetSkill;
            h[12406] = PetCompound;
            h[11405] = RoleList;
            h[11406] = BuyRole;
            h[11407] = UseRole;
        }

        // the login's part of this group: the role's equipment (the client rebuilds it from this list) and the pets
        static void GrowthLogin(Player p, LoginResponse res)
        {
            res.equip_list.AddRange(Roles(p)[p.Job].equip);
            res.pets.AddRange(p.Pets);
        }

        static Dictionary<string, string> TableRow(string table, string id)
        {
            foreach (var row in Table(table))
                if (row["id"] == id) return row;
            return null;
        }

        static int BaseInt(string key) { return int.Parse(Config(key)); }

        // "type|id|count;..." (costClass; "0" none): coins (type 1) and bag items, all or nothing
        static bool PayCost(Player p, string costs)
        {
            return costs == "0" || Pay(p, Costs(costs), 1);
        }

        // ---- dragons ----

        // the quality's trial tasks (up_quality_task "id;...", 0 none) are done
        static bool TrialsDone(Player p, string tasks)
        {
            return tasks.Split(';').All(t => t == "0" || TaskDone(p, TaskRows().First(r => r["id"] == t)));
        }

        // cumulative exp of a dragon level ("id" + three-digit level), or -1 past the table
        static int LevelCost(int dragon, int level)
        {
            var row = TableRow("DragonLevelDataList.csv", dragon + level.ToString("D3"));
            return row == null ? -1 : int.Parse(row["cost"]);
        }

        // the client's GL.CalculateExp: the number of levels whose cumulative cost the exp reaches
        static int LevelOf(int dragon, int exp)
        {
            int n = 0;
            for (int lv = 1; LevelCost(dragon, lv) >= 0 && LevelCost(dragon, lv) <= exp; lv++) n = lv;
            return n;
        }

        // exp a dragon may hold: below the level after the role's level and after its quality's level cap
        static int ExpCap(Player p, DragonInfo d)
        {
            int qtLevel = int.Parse(TableRow("DragonQualityDataList.csv", d.id + d.quality.ToString("D2"))["dragon_lv"]);
            int cap = int.MaxValue;
            foreach (int lv in new[] { p.Level + 1, qtLevel + 1 })
            {
                int c = LevelCost(d.id, lv);
                if (c >= 0) cap = Math.Min(cap, c - 1);
            }
            return cap;
        }

        static void AddExp(Player p, DragonInfo d, int gain)
        {
            int exp = Math.Max(d.exp, LevelCost(d.id, d.level));
            d.exp = Math.Max(exp, Math.Min(exp + gain, ExpCap(p, d)));
            d.level = Math.Max(d.level, LevelOf(d.id, d.exp));
        }

        static DragonInfo Dragon(Player p, int id)
        {
            foreach (DragonInfo d in p.Dragons) if (d.id == id) return d;
            var init = TableRow("DragonInitDataList.csv", id.ToString());
            if (init == null) return null;
            var n = FirstSkills(new DragonInfo { id = id, stars = int.Parse(init["unlock_dragon_star"]), quality = 1, level = 1 });
            p.Dragons.Add(n);
            return n;
        }

        // a dragon holds its star's soul skills (type 1 in the star row's skill list) from level 1
        static DragonInfo FirstSkills(DragonInfo d)
        {
            foreach (string k in TableRow("DragonStarDataList.csv", d.id.ToString() + d.stars)["skill"].Split(';'))
                if (k.EndsWith("|1")) d.skills.Add(new SoulSkillInfo { id = int.Parse(k.Split('|')[0]), level = 1 });
            return d;
        }

        // the affection row of the dragon's favorability (the client's nowFeel: favorability * 2 + 1)
        static int Feel(DragonInfo d, string column)
        {
            return int.Parse(TableRow("DragonFeelDataList.csv", ((int)(d.favorability * 2f) + 1).ToString())[column]);
        }

        static long NowSeconds() { return DateTimeOffset.UtcNow.ToUnixTimeSeconds(); }

        // the day's fondles come back at midnight (UTC); until then fondle_time counts down to it
        static void Refill(Player p)
        {
            foreach (DragonInfo d in p.Dragons)
            {
                if (!d.isget || d.fondle_times > 0) continue;
                long back;
                if (p.FondlesBackAt.TryGetValue(d.id, out back) && NowSeconds() < back) { d.fondle_time = (int)(back - NowSeconds()); continue; }
                p.FondlesBackAt.Remove(d.id);
                d.fondle_times = Feel(d, "caress_times");
                d.fondle_time = 0;
            }
        }

        // 11201: the role's dragons, with the day's fondles refilled
        static object DragonListRefilled(Session s, byte[] body)
        {
            Refill(s.Player);
            return DragonList(s, body);
        }

        // 11202: unlock (1), star (2), quality (3), feed food (4), ride (5), support slot (7: in, or out when there),
        // affection item (8), fondle (9); the reply names the support slot's dragon
        static object OperateDragon(Session s, byte[] body)
        {
            OperateDragonRequest req = Read<OperateDragonRequest>(body);
            Player p = s.Player;
            Refill(p);
            DragonInfo d = Dragon(p, req.dragon_id);
            var res = new OperateDragonResponse { dragon_info = d };
            if (d == null) return res;
            var init = TableRow("DragonInitDataList.csv", d.id.ToString());
            switch (req.type)
            {
                case 1:
                    if (!d.isget && PayCost(p, init["unlock_props_id"]))
                    {
                        d.isget = true;
                        d.exp = LevelCost(d.id, d.level);
                        d.fondle_times = Feel(d, "caress_times");
                    }
                    break;
                case 2:
                    var star = TableRow("DragonStarDataList.csv", d.id.ToString() + d.stars);
                    if (d.isget && d.stars < BaseInt("star_max_level") && PayCost(p, Join(star["cost_food"], star["cost"]))) d.stars++;
                    break;
                case 3:
                    var qt = TableRow("DragonQualityDataList.csv", d.id + d.quality.ToString("D2"));
                    if (d.isget && d.quality < BaseInt("dragon_max_quality") && d.level >= int.Parse(qt["dragon_level"]) && TrialsDone(p, qt["up_quality_task"]) && PayCost(p, qt["cost"])) d.quality++;
                    break;
                case 4:
                    int gain = 0;
                    var foods = new List<string>();
                    foreach (DragonFood f in req.food_list)
                    {
                        var item = TableRow("ItemsDataList.csv", f.foodid.ToString());
                        if (item == null || f.count <= 0) return res;
                        foods.Add("3|" + f.foodid + "|" + f.count);
                        gain += int.Parse(item["skill_id"]) * f.count;
                    }
                    if (d.isget && PayCost(p, foods.Count == 0 ? "0" : string.Join(";", foods))) AddExp(p, d, gain);
                    break;
                case 5:
                    if (d.isget) foreach (DragonInfo o in p.Dragons) { o.ison = o == d; o.is_second &= o != d; }
                    break;
                case 7:
                    bool second = !d.is_second;
                    if (d.isget && !d.ison) foreach (DragonInfo o in p.Dragons) o.is_second = second && o == d;
                    break;
                case 8:
                    var toy = TableRow("ItemsDataList.csv", req.itemid.ToString());
                    if (d.isget && toy != null && req.count > 0 && PayCost(p, "3|" + req.itemid + "|" + req.count))
                    {
                        float fav = d.favorability + float.Parse(toy["skill_id"], System.Globalization.CultureInfo.InvariantCulture) * req.count;
                        int top = Table("DragonFeelDataList.csv").Count;
                        d.favorability = Math.Min(fav, (top - 1) / 2f);
                    }
                    break;
                case 9:
                    if (d.isget && d.fondle_times > 0)
                    {
                        d.fondle_times--;
                        int before = d.exp;
                        AddExp(p, d, Feel(d, "caress_exp"));
                        res.fondle_exp = d.exp - before;
                        if (d.fondle_times == 0)
                        {
                            p.FondlesBackAt[d.id] = new DateTimeOffset(DateTime.UtcNow.Date.AddDays(1)).ToUnixTimeSeconds();
                            d.fondle_time = (int)(p.FondlesBackAt[d.id] - NowSeconds());
                        }
                    }
                    break;
            }
            res.second_drgaon_id = SecondDragon(p);
            return res;
        }

        static int SecondDragon(Player p) { DragonInfo d = p.Dragons.FirstOrDefault(x => x.is_second); return d == null ? 0 : d.id; }

        // 11203: a soul skill of the dragon's star (type 1 in the star row's skill list) one level up, to at most
        // the dragon's level, for the skill row's learn cost; the reply is every dragon, a refusal an error (403)
        static object SoulSkillUp(Session s, byte[] body)
        {
            OperateSoulSkillRequest req = Read<OperateSoulSkillRequest>(body);
            Player p = s.Player;
            DragonInfo d = Dragon(p, req.dragon_id);
            var star = d == null ? null : TableRow("DragonStarDataList.csv", d.id.ToString() + d.stars);
            if (star != null && d.isget && req.type == 1 && Array.IndexOf(star["skill"].Split(';'), req.soulskill_id + "|1") >= 0)
            {
                SoulSkillInfo skill = d.skills.Find(x => x.id == req.soulskill_id);
                int level = skill == null ? 1 : skill.level;
                var row = TableRow("DragonSkillDataList.csv", req.soulskill_id + level.ToString("D2"));
                if (row != null && level < d.level && TableRow("DragonSkillDataList.csv", req.soulskill_id + (level + 1).ToString("D2")) != null)
                {
                    if (!PayCost(p, row["learn_cost"])) return Refuse(403, ErrNoGold);
                    if (skill == null) d.skills.Add(skill = new SoulSkillInfo { id = req.soulskill_id });
                    skill.level = level + 1;
                    return DragonList(s, body);
                }
            }
            return Refuse(403, ErrSkillLevel);
        }

        static string Join(string a, string b) { return a == "0" ? b : b == "0" ? a : a + ";" + b; }

        // ---- roles and their equipment ----

        // a role's state: 0 usable, 1 locked by its unlock condition, 2 for sale (or rent over); duration: seconds of
        // rent left (-1 owned for good: the client counts a rent down from any other value)
        static Dictionary<int, JobState> Roles(Player p)
        {
            if (p.Roles != null) return p.Roles;
            p.Roles = new Dictionary<int, JobState>();
            foreach (var row in Table("RoleProffessionDataList.csv"))
            {
                int job = int.Parse(row["id"]);
                var js = new JobState { job = job, state = job == p.Job || row["unlock_cost"].Trim() == "0" ? 0 : row["unlock_condition"].Trim() == "0" ? 2 : 1, duration = -1 };
                foreach (string e in row["equipment"].Split(';'))
                {
                    var eq = TableRow("EquipDataList.csv", e);
                    if (eq == null) continue;
                    string[] init = eq["initial_condition"].Split('|'); // star|quality|level
                    js.equip.Add(new EquipBaseInfo_tx { equip_id = int.Parse(e), star = int.Parse(init[0]), stage = int.Parse(init[1]), level = int.Parse(init[2]), is_open = eq["is_open"] == "1" ? 1 : 0, unique_id = long.Parse(e) });
                }
                p.Roles[job] = js;
            }
            return p.Roles;
        }

        // rents that ran out become state 2
        static void Expire(Player p)
        {
            long now = NowSeconds();
            foreach (JobState js in Roles(p).Values)
            {
                long end;
                if (js.state == 0 && p.RentEnds.TryGetValue(js.job, out end))
                {
                    js.duration = (int)Math.Max(0, end - now);
                    if (js.duration == 0) js.state = 2;
                }
            }
        }

        // 11405: every role's state and equipment
        static object RoleList(Session s, byte[] body)
        {
            Expire(s.Player);
            var res = new RoleListResponse();
            res.jobnode.AddRange(Roles(s.Player).Values);
            return res;
        }

        // 11406: buy a role for `days` days (0: for good) at the price its row names for that term
        static object BuyRole(Session s, byte[] body)
        {
            BuyRoleRequest req = Read<BuyRoleRequest>(body);
            Player p = s.Player;
            Expire(p);
            var res = new RoleListResponse();
            JobState js;
            var row = TableRow("RoleProffessionDataList.csv", req.job.ToString());
            if (row == null || !Roles(p).TryGetValue(req.job, out js)) return res;
            if (js.state != 0 || js.duration > 0)
                foreach (string term in row["unlock_cost"].Split(';'))
                {
                    int bar = term.IndexOf('|');
                    if (bar < 0 || int.Parse(term.Substring(0, bar)) != req.days || !PayCost(p, term.Substring(bar + 1))) continue;
                    js.state = 0;
                    if (req.days > 0)
                    {
                        long old;
                        long end = Math.Max(NowSeconds(), p.RentEnds.TryGetValue(js.job, out old) ? old : 0) + req.days * 86400L;
                        p.RentEnds[js.job] = end;
                        js.duration = (int)(end - NowSeconds());
                    }
                    else { p.RentEnds.Remove(js.job); js.duration = -1; }
                    break;
                }
            res.jobnode.Add(js);
            return res;
        }

        // 11407: take a usable role; the reply names it, or nothing when it isn't usable
        static object UseRole(Session s, byte[] body)
        {
            UseRoleRequest req = Read<UseRoleRequest>(body);
            Expire(s.Player);
            var res = new RoleListResponse();
            JobState js;
            if (Roles(s.Player).TryGetValue(req.job, out js) && js.state == 0)
            {
                s.Player.Job = req.job;
                res.jobnode.Add(js);
            }
            return res;
        }

        // 11302: equipment level to `target` (1), quality one step (2), star one step (3), unlock once its activate_task tasks are taken (4)
        static object EquipOperate(Session s, byte[] body)
        {
            EquipOperateRequest req = Read<EquipOperateRequest>(body);
            Player p = s.Player;
            var res = new EquipOperateResponse();
            JobState js;
            if (!Roles(p).TryGetValue(req.role_id, out js)) return res;
            EquipBaseInfo_tx e = js.equip.Find(x => x.unique_id == req.unique_id);
            if (e == null) return res;
            res.equip.Add(e);
            var eq = TableRow("EquipDataList.csv", e.equip_id.ToString());
            var stage = TableRow("EquipDataStageList.csv", e.equip_id + e.stage.ToString("D2"));
            switch (req.type)
            {
                case 1:
                    if (e.is_open != 1 || req.target <= e.level || req.target > int.Parse(stage["max_level"]) || (req.target > 10 && req.target > p.Level)) break;
                    var costs = new List<string>();
                    for (int n = e.level; n < req.target; n++) costs.Add(TableRow("EquipDataLvList.csv", eq["cost_type"] + n.ToString("D3"))["cost"]);
                    if (PayCost(p, costs.Count == 0 ? "0" : string.Join(";", costs))) e.level = req.target;
                    break;
                case 2:
                    if (e.is_open == 1 && e.stage < BaseInt("equi_max_quality") && e.level >= int.Parse(stage["max_level"]) && PayCost(p, stage["cost"])) e.stage++;
                    break;
                case 3:
                    var star = TableRow("EquipDataStarList.csv", e.equip_id + e.star.ToString("D2"));
                    if (e.is_open == 1 && e.star < BaseInt("equi_max_star") && PayCost(p, star["cost"])) e.star++;
                    break;
                case 4:
                    if (eq["activate_task"].Split(';').All(t => t == "0" || p.TasksTaken.Contains(int.Parse(t)))) e.is_open = 1;
                    break;
            }
            return res;
        }

        // ---- pets ----

        // a new pet of a kind: level 1, step 0, up to the last step its evolve rows have
        public static PetNode NewPet(Player p, int petid)
        {
            int max = 0;
            while (TableRow("PetElInfoList.csv", petid + (max + 1).ToString("D2")) != null) max++;
            var pet = new PetNode { unid = p.NextPetId++, petid = petid, quality = 0, maxqua = max, level = 1, exp = 0, pos = 0, skill_level = 1 };
            p.Pets.Add(pet);
            return pet;
        }

        static PetListResponse Pets(Player p, IEnumerable<PetNode> pets)
        {
            var res = new PetListResponse();
            res.pets.AddRange(pets);
            return res;
        }

        // 12401: the pets
        static object PetList(Session s, byte[] body) { return Pets(s.Player, s.Player.Pets); }

        // 12403: feed pet food (type 1: item exp, to the step's level cap) or evolve (type 2: at the step's level cap,
        // the step row's count of idle pets of the same kind and its gold); the reply names the pets used up
        static object PetOperate(Session s, byte[] body)
        {
            PetOperateRequest req = Read<PetOperateRequest>(body);
            Player p = s.Player;
            var res = new PetOperateResponse();
            PetNode pet = p.Pets.Find(x => x.unid == req.decid);
            if (pet == null) return res;
            res.pet = pet;
            var step = TableRow("PetElInfoList.csv", pet.petid + pet.quality.ToString("D2"));
            int cap = int.Parse(step["level_max"]);
            if (req.type == 1)
            {
                int gain = 0;
                var foods = new List<string>();
                foreach (PetFood f in req.foodlist)
                {
                    var item = TableRow("ItemsDataList.csv", f.foodid.ToString());
                    if (item == null || f.count <= 0) return res;
                    foods.Add("3|" + f.foodid + "|" + f.count);
                    gain += int.Parse(item["skill_id"]) * f.count;
                }
                if (pet.level >= cap || !PayCost(p, foods.Count == 0 ? "0" : string.Join(";", foods))) return res;
                pet.exp = Math.Min(pet.exp + gain, int.Parse(TableRow("PetLvInfoList.csv", cap.ToString())["exp"]));
                while (pet.level < cap && pet.exp >= int.Parse(TableRow("PetLvInfoList.csv", (pet.level + 1).ToString())["exp"])) pet.level++;
            }
            else if (req.type == 2)
            {
                string[] need = step["cost_pet"].Split('|');
                var used = p.Pets.FindAll(x => req.srcid.Contains(x.unid) && x != pet && x.petid == pet.petid && x.pos == 0);
                if (pet.quality >= pet.maxqua || pet.level < cap || need.Length < 2 || used.Count < int.Parse(need[1]) || !PayCost(p, step["cost"])) return res;
                foreach (PetNode u in used) { p.Pets.Remove(u); res.srcid.Add(u.unid); }
                pet.quality++;
            }
            return res;
        }

        // 12404: a pet to slot 1 or 2 (whoever held it leaves), or back to 0; the reply is every pet
        static object PetPos(Session s, byte[] body)
        {
            PetPosRequest req = Read<PetPosRequest>(body);
            PetNode pet = s.Player.Pets.Find(x => x.unid == req.decid);
            if (pet != null && req.pos >= 0 && req.pos <= 2)
            {
                if (req.pos > 0) foreach (PetNode o in s.Player.Pets) if (o.pos == req.pos) o.pos = 0;
                pet.pos = req.pos;
            }
            return Pets(s.Player, s.Player.Pets);
        }

        // 12405: the pet's skill to `level`, one level at a time, each for the skill row's learn cost
        static object PetSkill(Session s, byte[] body)
        {
            PetSkillRequest req = Read<PetSkillRequest>(body);
            Player p = s.Player;
            PetNode pet = p.Pets.Find(x => x.unid == req.decid);
            if (pet == null) return new PetListResponse();
            var info = TableRow("PetInfoList.csv", pet.petid.ToString());
            while (info["skill_id"] == req.skill_id.ToString() && pet.skill_level < req.level
                && TableRow("DragonSkillDataList.csv", req.skill_id + (pet.skill_level + 1).ToString("D2")) != null
                && PayCost(p, TableRow("DragonSkillDataList.csv", req.skill_id + pet.skill_level.ToString("D2"))["learn_cost"]))
                pet.skill_level++;
            return Pets(p, new[] { pet });
        }

        // 12406: three idle pets make one: the compose row of their best quality level gives each one's chance by its
        // level (success_N, summed). compound_result 2 (the client's success style): a new pet a quality level up
        // (or of that level at the top); 1, failure: the first material stays. Either way the pet is the award.
        static object PetCompound(Session s, byte[] body)
        {
            PetCompoundRequest req = Read<PetCompoundRequest>(body);
            Player p = s.Player;
            var res = new PetCompoundResponse();
            var used = p.Pets.FindAll(x => req.srcid.Contains(x.unid) && x.pos == 0);
            if (used.Count != 3) return res;
            var levels = used.ConvertAll(x => int.Parse(TableRow("PetInfoList.csv", x.petid.ToString())["quality_level"]));
            int top = Math.Max(levels[0], Math.Max(levels[1], levels[2]));
            var row = TableRow("PetComposeList.csv", top.ToString());
            if (row == null || !PayCost(p, row["cost"])) return res;
            float chance = 0;
            foreach (int l in levels) chance += float.Parse(row["success_" + l], System.Globalization.CultureInfo.InvariantCulture);
            PetNode made = used[0];
            p.Pets.Remove(used[1]);
            p.Pets.Remove(used[2]);
            res.compound_result = 1;
            if (rnd.NextDouble() < chance)
            {
                p.Pets.Remove(used[0]);
                var kinds = Table("PetInfoList.csv").FindAll(r => r["quality_level"] == (top + 1).ToString());
                if (kinds.Count == 0) kinds = Table("PetInfoList.csv").FindAll(r => r["quality_level"] == top.ToString());
                made = NewPet(p, int.Parse(kinds[rnd.Next(kinds.Count)]["id"]));
                res.compound_result = 2;
            }
            res.res_info.Add(new AwardNode { origin = 0, award_type = 7, pet = made, newpet = res.compound_result == 2 });
            return res;
        }
    }
}
