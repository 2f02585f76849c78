/*
 * Extends the FriendsInfo protocol type with client-side fields, including the Texture2D that
 * friend rows show as the head image.
 */
using UnityEngine;
using System.Collections.Generic;

public class CFriends_HttpData : proto_file.game.dragon.FriendsInfo 
{
	public int iAtkNextCount = 0;
	public string sIconLocPath;
	public Texture2D texture_Unity3D;
	public bool bKeySjUse;
	public List<proto_file.game.dragon.CurrentStage> useCurrentStage_List = new List<proto_file.game.dragon.CurrentStage>();
}
