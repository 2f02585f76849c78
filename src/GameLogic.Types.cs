using System;
using System.Collections;
using System.IO;
using System.Collections.Generic;
using Random = UnityEngine.Random;
using UnityEngine;
using ProtoBuf;

public static partial class GameLogic
{
	public static partial class Client
	{
		public static void SpokesCheckOther()
		{
			List<int> ls = new List<int>();
			// Builds the module numbers 1 through Count, so SpokesModule values are assumed to run
			// contiguously from 1 and to match the keys of spokesList. A gap or a zero-based value
			// would throw on the lookup below.
			for (int i = 1, max = AttributeData.GetIns.spokesList.Count; i <= max; i++)
				ls.Add(i);
			for (int n = 0; n < ls.Count; n ++)
			{
				SpokesModule module = (SpokesModule)ls[n];
				// Looked up before the state updates below; its module field is checked after
				// them, so the check sees the freshly set state.
				SpokesDataClass sds = AttributeData.GetIns.spokesList[module];

				if (module == SpokesModule.DragonStar)
				{
					string id = null;
					// The out id must be an integer string when the call returns true, otherwise
					// int.Parse throws. -1 marks the module as having no current hint.
					if (DragonStarOutId(out id))
						AttributeData.GetIns.SetSpokesState(SpokesModule.DragonStar, int.Parse(id));
					else
						AttributeData.GetIns.SetSpokesState(SpokesModule.DragonStar, -1);
				}
				else if (module == SpokesModule.DragonAdv)
				{
					string id = null;
					if (DragonQtOutId(out id))
						AttributeData.GetIns.SetSpokesState(SpokesModule.DragonAdv, int.Parse(id));
					else
						AttributeData.GetIns.SetSpokesState(SpokesModule.DragonAdv, -1);
				}
				else if (module == SpokesModule.DragonStroke)
				{
					string id = null;
					if (DragonFondleOutId(out id))
						AttributeData.GetIns.SetSpokesState(SpokesModule.DragonStroke, int.Parse(id));
					else
						AttributeData.GetIns.SetSpokesState(SpokesModule.DragonStroke, -1);
				}

				// Only modules whose state is 0 or more are added. LinkList is never cleared here,
				// so calling this twice without resetting it adds the same modules again.
				if (AttributeData.GetIns.CheckSpokesByModule(sds.module) > -1)
					AttributeData.GetIns.spokesPersonData.LinkList.Add(module);
			}
		}

		/// <summary>
		/// Returns 1 as soon as any equipment item has a level above 1, and 0 otherwise, including
		/// when the list is empty.
		/// </summary>
		public static int CheckEquipmentNewbieGuide()
		{
			for (int i = 0; i < AttributeData.GetIns.useRoleData.equipList.Count; i ++)
			{
				if (AttributeData.GetIns.useRoleData.equipList[i].Level > 1)
					return 1;
			}
			return 0;
		}
	}

	/// <summary>
	/// 序列化/反序列函数
	/// </summary>
	public static class Serialize
	{
		/// <summary>
		/// 序列化为字节数组
		/// </summary>
		public static byte[] GetProtocolBuffer<T>(T data)     //序列化
		{    
			byte[] buffer = null;
			using (MemoryStream stream = new MemoryStream())
			{
				ProtoBuf.Serializer.Serialize(stream, data);    
				// Serialize leaves the position at the end of the stream; it is rewound here so
				// the Read below starts from the first byte.
				stream.Position = 0;
				int length = (int)stream.Length;
				buffer = new byte[length];
				// A MemoryStream returns all requested bytes in one Read, so the buffer is filled;
				// the output is plain protobuf with no encryption, unlike the reading side.
				stream.Read(buffer, 0, length);    
			}        
            return buffer;
        }

        public static byte[] Gamelogic_Serialize<T>(T data)
        {
            byte[] buffer = null;
            using (MemoryStream stream = new MemoryStream())
            {
                ProtoBuf.Serializer.Serialize(stream, data);
                // Rewound for the same reason as in GetProtocolBuffer; this method produces
                // identical bytes.
                stream.Position = 0;
                int length = (int)stream.Length;
                buffer = new byte[length];
                stream.Read(buffer, 0, length);
            }
            return buffer;
        }

		/// <summary>
		/// 解密并反序列化
		/// </summary>
		public static T GetByteBuffer<T>(byte[] msg)       //反序列化
		{

			// The key here is GameData.privateKey; Gamelogic_Deserialize uses GameData.localKey
			// instead, so a payload must be read back with the method matching the key it was
			// encrypted with.
			msg = AESTool.Decrypt_AES(GameData.privateKey, msg);
			T returinValue = default(T);

			// A null result from decryption skips deserialization, and the caller gets default(T):
			// null for reference types, zero values for structs. Callers must handle that.
			if (msg != null)
			{
				using (MemoryStream stream = new MemoryStream(msg))  
				{
					// The whole decrypted buffer is read as one message, so it must carry exactly
					// one object of type T with no length prefix.
					returinValue = ProtoBuf.Serializer.Deserialize<T>(stream);
				}
			}

			return returinValue;
		}

        public static T Gamelogic_Deserialize<T>(byte[] msg)
        {
            // Uses GameData.localKey, not the privateKey that GetByteBuffer uses, so data from one
            // path cannot be read by the other.
            msg = AESTool.Decrypt_AES(GameData.localKey, msg);
            T returinValue = default(T);

            if (msg != null)
            {
                using (MemoryStream stream = new MemoryStream(msg))
                {
                    returinValue = ProtoBuf.Serializer.Deserialize<T>(stream);
                }
            }

            return returinValue;
        }
	}

	/// <summary>
	/// 委托类
	/// </summary>
	public static class Delegate
	{
		/// <summary>
		/// 资源不够弹出的充值界面委托
		/// </summary>
		public static GameLogicDelegate onMoneyNotEnough;
		/// <summary>
		/// 龙界面
		/// </summary>
		public static GameLogicDelegateNoPam Dragon_UI_Prepared;
		/// <summary>
		/// 龙升级
		/// </summary>
		public static GameLogicDelegateNoPam Dragon_LvUp_Prepared;
		/// <summary>
		/// 龙初始化
		/// </summary>
		public static GameLogicDelegateNoPam Dragon_Init_Prepared;
		/// <summary>
		/// 龙网络返回
		/// </summary>
		public static GameLogicDelegateNoPam Dragon_Net_Prepared;
		/// <summary>
		/// 龙升星
		/// </summary>
		public static GameLogicDelegateNoPam Dragon_StarUp_Prepared;
		/// <summary>
		/// 龙进阶
		/// </summary>
		public static GameLogicDelegateNoPam Dragon_UpEffect_Prepared;
		/// <summary>
		/// 龙抚摸
		/// </summary>
		public static GameLogicDelegateNoPam Dragon_FondleEffect_Prepared;
		/// <summary>
		/// 龙魂
		/// </summary>
		public static GameLogicDelegateNoPam Soul_Net_Prepared;
		/// <summary>
		/// 出征驻守界面
		/// </summary>
		public static GameLogicDelegateNoPam Expedition_Garrison_Prepared;
		/// <summary>
		/// 商城
		/// </summary>
		public static GameLogicDelegateNoPam ShopResident_Net_Prepared;
		/// <summary>
		/// 商城限时
		/// </summary>
		public static GameLogicDelegateNoPam MallsLimit_Net_Prepared;
		/// <summary>
		/// 商城限时连接
		/// </summary>
		public static GameLogicDelegateNoPam LimitTime_Net_Prepared;
		/// <summary>
		/// 商城魔法
		/// </summary>
		public static GameLogicDelegateNoPam MallsMagic_Net_Prepared;
		/// <summary>
		/// 商城出征
		/// </summary>
		public static GameLogicDelegateNoPam MallsExpedition_Net_Prepared;
		/// <summary>
		/// 购买体力
		/// </summary>
		public static GameLogicDelegateNoPam HpBuy_Net_Prepared;
		/// <summary>
		/// 购买金币
		/// </summary>
		public static GameLogicDelegateNoPam GoldBuy_Net_Prepared;
		/// <summary>
		/// Vip商城界面
		/// </summary>
		public static GameLogicDelegateNoPam Vip_Net_Prepared;
		/// <summary>
		/// Vip奖励网络回调函数注册
		/// </summary>
		public static GameLogicDelegateNoPam VipAward_Net_Prepared;
		/// <summary>
		/// 关于qq
		/// </summary>
		public static GameLogicDelegateNoPam QQ_Net_Prepared;
		/// <summary>
		/// 邮件
		/// </summary>
		public static GameLogicDelegateNoPam Mail_Net_Prepared;
		/// <summary>
		/// 军团
		/// </summary>
		public static GameLogicDelegateNoPam Corps_Net_Prepared;
		/// <summary>
		/// 军团查询
		/// </summary>
		public static GameLogicDelegateNoPam Corps_Find_Prepared;
		/// <summary>
		/// 使用多倍体力药剂
		/// </summary>
		public static GameLogicDelegateNoPam Use_Hp_Prepared;
		/// <summary>
		/// 背包初始化
		/// </summary>
		public static GameLogicDelegateNoPam Bagpack_Init_Prepared;
		/// <summary>
		/// 背包增加物品
		/// </summary>
		public static GameLogicDelegateNoPam Bagpack_Augment_Prepared;
		/// <summary>
		/// 背包删除物品
		/// </summary>
		public static GameLogicDelegateNoPam Bagpack_Clear_Prepared;
		/// <summary>
		/// 装备初始化
		/// </summary>
		public static GameLogicDelegateNoPam Equip_Init_Prepared;
		/// <summary>
		/// 装备操作返回
		/// </summary>
		public static GameLogicDelegateNoPam Equip_Operate_Response;
		/// <summary>
		/// 装备升级返回
		/// </summary>
		public static GameLogicDelegateByLong Equip_LevelUp_Response;
		/// <summary>
		/// 装备进阶返回
		/// </summary>
		public static GameLogicDelegateByLong Equip_StageUp_Response;
		/// <summary>
		/// 装备升星返回
		/// </summary>
		public static GameLogicDelegateByLong Equip_StarUp_Response;
		/// <summary>
		/// 装备槽解锁返回
		/// </summary>
		public static GameLogicDelegateByLong Equip_Unlock_Response;
		/// <summary>
		/// 金钱审方成功
		/// </summary>
		public static GameLogicDelegateByPar MoneyItemUseSuccess;
		/// <summary>
		/// 战力初始化
		/// </summary>
		public static GameLogicDelegateNoPam Battle_Banlance_Prepared;
		/// <summary>
		/// 刷新金钱
		/// </summary>
		public static GameLogicDelegateNoPam RefreshMoney;
		/// <summary>
		/// 金钱发生改变
		/// </summary>
		public static GameLogicDelegateByPar OnBaseMoneyChange;
		/// <summary>
		/// 新手引导
		/// </summary>
		public static GameLogicDelegateNoPam NewBieDel;
		/// <summary>
		/// 购买神级BUFF
		/// </summary>
		public static GameLogicDelegateNoPam GodBUFF_Buy_Prepared;
		/// <summary>
		/// 关卡战斗结束
		/// </summary>
		public static GameLogicDelegateNoPam Barrier_Completed_Prepared;
		/// <summary>
		/// 资源加载完成
		/// </summary>
		public static GameLogicDelegateNoPam Game_Load_Prepared;
		/// <summary>
		/// 加载失败
		/// </summary>
		public static GameLogicDelegateNoPam Game_Load_Fail;
		/// <summary>
		/// 书信初始化
		/// </summary>
		public static GameLogicDelegateNoPam Letter_Init_Prepared;
		/// <summary>
		/// 获取书信数据
		/// </summary>
		public static GameLogicDelegateNoPam Letter_GetContext_Prepared;
		/// <summary>
		/// 获取书信物品
		/// </summary>
		public static GameLogicDelegateNoPam Letter_GetItem_Prepared;
		/// <summary>
		/// 购买体力
		/// </summary>
		public static GameLogicDelegateNoPam Give_Vitality_PrePared;
		/// <summary>
		/// 锁屏
		/// </summary>
		public static GameLogicDelegateNoPam Socket_Lock_Screen;
		/// <summary>
		/// 解锁屏
		/// </summary>
		public static GameLogicDelegateNoPam NetCall_Deblocking_Screen;
		/// <summary>
		/// 任务初始化
		/// </summary>
		public static GameLogicDelegateNoPam Task_Init_Prepared;
		/// <summary>
		/// 任务领取
		/// </summary>
		public static GameLogicDelegateByPar Task_GetAward_Prepared;
		/// <summary>
		/// 订单支付成功回调
		/// </summary>
		public static OrderGetDel Order_Get_Prepared;
		/// <summary>
		/// IOS订单回调
		/// </summary>
		public static OrderGetIos Order_Ios_Get_Prepared;
		/// <summary>
		/// 连续登录领取
		/// </summary>
		public static GameLogicDelegateByBool Shut_Give_Va_Fuc_Prepared;
		/// <summary>
		/// 好友
		/// </summary>
		public static GameLogicDelegateNoPam Friend_Init_Prepared;
		/// <summary>
		/// 请求列表
		/// </summary>
		public static GameLogicDelegateNoPam Friend_Request_Init_Prepared;
		/// <summary>
		/// 排行榜
		/// </summary>
		public static GameLogicDelegateNoPam Friend_Rank_Init_Prepared;
		/// <summary>
		/// 请求体力
		/// </summary>
		public static GameLogicDelegateNoPam Have_Friend_Request;
		/// <summary>
		/// 金蛋免费 可开
		/// </summary>
		public static GameLogicDelegateNoPam Can_Lottery_NoPay;
		/// <summary>
		/// 更新体力 请求体力 好友界面刷新
		/// </summary>
		public static GameLogicDelegate Give_Val_Prepared;
		/// <summary>
		/// 显示回复体力
		/// </summary>
		public static GameLogicDelegate ShowRecoverTime;
		//===神树
		/// <summary>
		/// 请求 神树接口
		/// </summary>
		public static GameLogicDelegateByPar OnWishStateRequestSuccess;
		/// <summary>
		/// 领取 神树回调
		/// </summary>
		public static GameLogicDelegateByPar OnWishAwardRequestSuccess;
		/// <summary>
		/// 获取签到信息返回
		/// </summary>
		public static GameLogicDelegateByPar OnSignStatusResponse;
		/// <summary>
		/// Takes the same (UIEventArgs, GameObject) arguments as OnSignStatusResponse.
		/// </summary>
		public static GameLogicDelegateByPar OnSignInResponse;
		public static GameLogicDelegateByPar OnDrawSignAwardResponse;
		/// <summary>
		/// 设置宠物位置
		/// </summary>
		public static GameLogicDelegateNoPam OnSetPetPosResponse;
		/// <summary>
		/// 设置宠物助战返回
		/// </summary>
		public static GameLogicDelegateNoPam OnSetPetLotteryResponse;
		/// <summary>
		/// 设置宠物初始属性返回
		/// </summary>
		public static GameLogicDelegateNoPam OnSetPetStrengthResponse;
		/// <summary>
		/// 设置宠物技能返回
		/// </summary>
		public static GameLogicDelegateNoPam OnSetPetSkillResponse;
		/// <summary>
		/// 宠物合成
		/// </summary>
		public static GameLogicDelegateNoPam OnPetComposeResponse;
		/// <summary>
		/// 宠物升级特效完成
		/// </summary>
		public static GameLogicDelegateNoPam OnPetLevelUpEffectShow;
		/// <summary>
		/// 设置活动列表返回
		/// </summary>
		public static GameLogicDelegateNoPam OnSetActivesLisResponse;
		/// <summary>
		/// 设置活动奖励领取返回
		/// </summary>
		public static GameLogicDelegateNoPam OnSetActivesRewardResponse;
		/// <summary>
		/// 角色数据初始化
		/// </summary>
		public static GameLogicDelegateNoPam OnRoleInitResponse;
		/// <summary>
		/// 购买角色返回
		/// </summary>
		public static GameLogicDelegateNoPam OnRoleBuyResponse;
		/// <summary>
		/// 使用角色返回
		/// </summary>
		public static GameLogicDelegateNoPam OnRoleUseResponse;
		/// <summary>
		/// 所有关卡结束回调函数
		/// </summary>
		public static GameLogicDelegateNoPam OnGameLevelResponseOver;
		/// <summary>
		/// 设置出战龙位置
		/// </summary>
		public static GameLogicDelegateNoPam OnSetDragonPosResponse;
		/// <summary>
		/// 一元购买结束返回
		/// </summary>
		public static GameLogicDelegateNoPam OnOneBuyResponse;
		/// <summary>
		/// 登录奖励返回
		/// </summary>
		public static GameLogicDelegateNoPam OnLoginRewardResponse;
		/// <summary>
		/// 活动结束返回
		/// </summary>
		public static GameLogicDelegateNoPam OnGreatBattleEndResponse;
		/// <summary>
		/// 成就完成返回
		/// </summary>
		public static GameLogicDelegateByPar OnAchievementBeDone;
		/// <summary>
		/// 得到成就奖励返回
		/// </summary>
		public static GameLogicDelegateByPar OnGetAchievementAwardSuccess;
		/// <summary>
		/// 记录新手引导已完成返回
		/// </summary>
		public static GameLogicDelegateNoPam OnSetNewbieResponse;
		/// <summary>
		/// 滚动公告回复
		/// </summary>
		public static GameLogicDelegate OnRollingNoticeResponse;
	}

	/// <summary>
	/// 龙效果
	/// </summary>
	public enum EDragonEffect
	{
		Zero = 0,
		UpLevel = 1,
		UpFeel = 2,
		UpQt = 3,
	}

	/// <summary>
	/// 龙界面打开类型
	/// </summary>
	public enum EDragonOpenType
	{
		DragonCommon = 1,
		DragonGuide = 2,
		DragonBack = 3,
		DragonDesignated = 4,
	}

	/// <summary>
	/// 龙界面操作类型
	/// </summary>
	public enum EDragonType
    {
		/// <summary>
		/// 解锁
		/// </summary>
		Unlock = 1,
		/// <summary>
		/// 六星晋级
		/// </summary>
		StarsPlus = 2,
		/// <summary>
		/// 进阶
		/// </summary>
		QualityUp = 3,
		/// <summary>
		/// 升级
		/// </summary>
		LevelUp = 4,
		/// <summary>
		/// 装备
		/// </summary>
		Equiped = 5,
		/// <summary>
		/// 喂食
		/// </summary>
		Food = 6,
		/// <summary>
		/// 助战
		/// </summary>
		ToHelp = 7,
		/// <summary>
		/// Fondle has no explicit value and so follows Feel as 9; inserting a member before it
		/// would shift that number.
		/// </summary>
		Feel = 8,
		/// <summary>
		/// 抚摸
		/// </summary>
		Fondle,
	}

	/// <summary>
	/// 场景名枚举
	/// </summary>
	enum SceneName
	{
		MenuScene = 0,
		Login = 1,
		LoadingScene = 2,
	}

	/// <summary>
	/// 回调类型
	/// </summary>
	enum ENetPushMsg
	{
		Net_Push_Assignment = 1,
		Net_Push_Mail = 2,
		Net_Push_Activity = 3,
	}

	public enum ETreasureChests
	{
		zero = 0,
		/// <summary>
		/// These are fixed numeric ids; code that casts a stored id to this enum relies on these
		/// exact values.
		/// </summary>
		Box_1 = 130091,
		Box_2 = 130092,
		Box_3 = 130093,
		Box_4 = 130094,
	}

	/// <summary>
	/// 操作物品回调委托
	/// </summary>
	public delegate void OperateItemSucces();

	public delegate void GameLogicDelegateNoPam();
	public delegate void GameLogicDelegate(string str);
	public delegate void GameLogicDelegateByInt(int Id);
	public delegate void GameLogicDelegateByLong(long Id);
	public delegate void GameLogicDelegateByBool(bool result);
	/// <summary>
	/// Used by handlers that also need the UI event and the object that raised it.
	/// </summary>
	public delegate void GameLogicDelegateByPar(UIEventArgs e, GameObject sender = null);
	/// <summary>
	/// Callers may pass any number of ids, including none, which gives an empty array.
	/// </summary>
	public delegate void GameLogicDelegateByLongArray(params long[] Id);

	public delegate void OrderGetDel(Order order);

	/// <summary>
	/// The Hashtable carries the message fields returned with the iOS order.
	/// </summary>
	public delegate void OrderGetIos(string orderId, Hashtable msg);

	enum MyChangeState
	{
		Email = 91,
		Friend = 111,
		FriendRequest = 112,
	}
}
