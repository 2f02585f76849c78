//***************************************************
//背包模块
//***************************************************

using UnityEngine;
using proto_file.game.dragon;
using System;

public static partial class GameLogic
{
	/// <summary>
	/// 背包相关信息初始化
	/// </summary>
	public static void Bagpack_Init()
	{
		Bagpack_Init_Socket();
	}
	/// <summary>
	/// Sends message 11501 with an empty body; Bagpack_Init_NetCall applies the reply.
	/// </summary>
	static MessagePacket Bagpack_Init_Socket()
	{
		byte[] msg_data = new byte[]{};
		return MessageManager.instance.SendMessageToGameSvr(11501, msg_data, new NetCall (Bagpack_Init_NetCall));
	}
	/// <summary>
	/// 背包相关信息初始化返回
	/// </summary>
	static void Bagpack_Init_NetCall (byte[] msg)
	{
		BagListResponse data = Serialize.GetByteBuffer<BagListResponse> (msg);
		if(data != null)
		{
			InitBagpackItem(data);

            // The five prepared delegates fire only after the bag has been rebuilt from the reply,
            // and a reply that fails to parse fires none of them.
            if(GameLogic.Delegate.Dragon_UI_Prepared != null){GameLogic.Delegate.Dragon_UI_Prepared();}
            if(GameLogic.Delegate.Bagpack_Init_Prepared != null){GameLogic.Delegate.Bagpack_Init_Prepared();}
            if(GameLogic.Delegate.HpBuy_Net_Prepared != null){GameLogic.Delegate.HpBuy_Net_Prepared();}
            if(GameLogic.Delegate.GoldBuy_Net_Prepared != null){GameLogic.Delegate.GoldBuy_Net_Prepared();}
            if(GameLogic.Delegate.MallsExpedition_Net_Prepared != null){GameLogic.Delegate.MallsExpedition_Net_Prepared();}
            
        }
	}
	//解析背包返回消息
	static void InitBagpackItem(BagListResponse data)
	{
        // Capacity comes from the reply, and the bag is emptied before materials and money are
        // loaded from the same reply.
        GameData.me.Bag.CountMax = data.amount;
        GameData.me.Bag.Clear();
        MertialInitFromServer(data.mertial_list.ToArray());
        Money_Init(data.moneylist);
	}
	//背包扩充
	public static void Bagpack_Augment(int  amount)
	{
		Bagpack_Augment_Socket( amount);
	}
	/// <summary>
	/// Sends message 11502 with the requested amount; the reply replaces CountMax with all_amount
	/// instead of adding amount to it.
	/// </summary>
	static MessagePacket Bagpack_Augment_Socket(int  amount)
	{
		BagAugmentRequest data = new BagAugmentRequest();
		data.amount = amount;
		byte[] msg_data = null;
	    msg_data = Serialize.GetProtocolBuffer<BagAugmentRequest>(data);
        return MessageManager.instance.SendMessageToGameSvr(11502, msg_data, new NetCall (Bagpack_Augment_NetCall));
	}
	static void Bagpack_Augment_NetCall (byte[] msg)
	{
		BagAugmentResponse data = Serialize.GetByteBuffer<BagAugmentResponse> (msg);
		GameData.me.Bag.CountMax = data.all_amount;

        if (GameLogic.Delegate.Bagpack_Augment_Prepared != null) { GameLogic.Delegate.Bagpack_Augment_Prepared(); }
	}
}
