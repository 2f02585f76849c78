/*
 * Row of per-VIP-level settings read from a table, such as icons, need_diamond and several counts.
 * It holds fields only.
 */
using ProtoBuf;

public class VipInfoTable
{
	public int id;
	public string vip_icon;
	public string vip_head;
	public int need_diamond;
	public int buy_time_times;
	public int get_time_times;
	public int revive_times;
	public int mall_mystery_refresh;
	public int give_sweep;
	public int stage_refresh;
	public int combat_activity_times;
	public float drop_score_up;
	public int is_sign_again;
	public int is_sweep_repeat;
	public string award;
	public int expedition_refresh;
	public int fortune_cat;
	public int is_fund;
	public int time_up;
}
