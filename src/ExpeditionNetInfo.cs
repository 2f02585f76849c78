/*
 * Plain data holders for expedition state: the stage, its reset count and level, boss HP entries
 * and dictionaries of dragon HP and stationed slots. No logic; the field values come from wherever
 * these are filled.
 */
using System.Collections.Generic;
/// <summary> 远征信息类 </summary>
public class HPbyIDDragon
{
    public int id;
    public int cur_hp;
    public int max_hp;
}
public class HPbyIDBoss
{
    public int id;
    public int cur_hp;
    public int max_hp;
}
public class StationInfo
{
    public int id;
    public int dragon_id;
    public float buff_times;
}
/// <summary> 远征协议中的信息 </summary>
public class ExpeditionNetInfo
{
    public int stage_id;
    public int reset_count;
    public int stage_level;
    public List<HPbyIDBoss> boss_list = new List<HPbyIDBoss>();
    /// <summary>
    /// Keyed by int; the code does not fix whether the key matches the id inside the entry.
    /// </summary>
    public Dictionary<int, HPbyIDDragon> dragon_dic = new Dictionary<int, HPbyIDDragon>();
    public Dictionary<int, StationInfo> stationed_dic = new Dictionary<int, StationInfo>();
}
