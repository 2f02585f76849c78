/*
 * Pairs a recharge id with a first value; fields only, no logic.
 */
using ProtoBuf;

public class RechargeNetInfo
{
	public int id;
	public int first;
}
