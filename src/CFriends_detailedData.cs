/*
 * Data holder for one friend's detail view: uid, current role, farthest level, lists of equipment,
 * battle attributes and generals, plus pet and other info objects.
 */
using System.Collections.Generic;
using proto_file.game.dragon;
//好友详细数据类
public class CFriends_detailedData
{
    public long uid;//玩家uid
    public int role_id;//玩家当前角色
    public int farthest;//玩家通关关卡
    public List<EquipBaseInfo_tx> friend_Data_Equ_List = new List<EquipBaseInfo_tx>();//玩家角色装备
    public List<BattleAttr> friend_Data_Role_List = new List<BattleAttr>();//玩家角色战斗属性
    public List<FriendDragonInfo> friend_Data_Dragon_List = new List<FriendDragonInfo>();//玩家武将信息
    public FriendPetInfo friend_Data_Pet_Info = new FriendPetInfo();//玩家宠物信息
	public FriendOtherInfo friend_Other_Info = new FriendOtherInfo();//玩家基本信息
}
