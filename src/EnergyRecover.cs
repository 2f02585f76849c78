/*
 * Records, on request, the server time rounded down to a five-minute mark as the last energy
 * recovery time, and keeps a static reference to the live component.
 */
using UnityEngine;
using System;

public class EnergyRecover : MonoBehaviour {

	public bool lotteryNopay = false;											//是否免费转蛋  false 表示不免费， true 表示免费
	
	private DateTime serverTime;
	private float timer;
	
	private bool update = false;
	
	private long energyRecoverTime = 0;
	
	public static EnergyRecover instance;											//EnergyRecover类的实例
	
	private static DateTime lastEnergyRecoverTime;								//上次体力恢复时间的记录

	private int getFocus;
	private bool getTime = true;
	private void Awake()
	{
		instance = this;
	}
	private void OnDestroy()
	{
		// Clear the static reference only if it still points here, so a newer instance stays
		// reachable.
		if(instance == this)
		{
			instance = null;
		}
	}

	private void OnApplicationPause()
	{
	}
	/// <summary>
	/// 体力恢复功能
	/// </summary>
	public void EnergyRecoverAction()
	{
		serverTime = GameLogic.GetServerTime();												//获取服务器的时间
		// Minutes are floored to a multiple of five and seconds dropped, so 14:37:52 becomes
		// 14:35:00.
		lastEnergyRecoverTime = new DateTime(serverTime.Year , serverTime.Month , serverTime.Day , serverTime.Hour , (serverTime.Minute/5)*5 , 0);			//将精确获取lastEnergyRecoverTime
		Debuger.Log("ServerTime" + serverTime.ToString());
		update = true;
	}
	
}
