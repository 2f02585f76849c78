/*
 * Plain row of recharge fields read from a table, with no behavior of its own.
 */
using ProtoBuf;

public class RechargeInfoTable
{
	public int id;
	public string pay_id;
	public float pay_num;
	public int get_diamond;
	public int first_award;
	public int normal_award;
	public string icon;
	public int recommend;
	public int pay_type;
	public string google_id;
}
