/*
 * Plain holder of two integer counts, costCount and awardCount, both starting at zero.
 */
using UnityEngine;


public class MoneyCatHistoryInfo
{
	public int costCount;
	public int awardCount;

	public MoneyCatHistoryInfo ()
	{
	}

}
