/*
 * Holds a VIP level paired with an award status value.
 */
using ProtoBuf;

public class AwardStatusNetInfo
{
	public int vipLv;
	public int status;
}
