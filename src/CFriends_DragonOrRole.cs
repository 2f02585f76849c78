/*
 * Plain data holder for a dragon or role entry, with parallel lists of attack names and attack
 * values.
 */
using UnityEngine;
using System.Collections.Generic;

public class CFriends_DragonOrRole 
{
	public long lUseID;
	public int iDragon_ID;
	public string sMod_ID;
	public int iquality;
	public int ilevel;
	public int istars;
	public List<string> sDragon_AtkName_List = new List<string>();
	public List<string> sDragon_AtkNum_List = new List<string>();
}
