/*
 * Runs the client side of the shop, mall and VIP network exchanges. Each *_Socket method
 * serializes a request with Serialize.GetProtocolBuffer and sends it through MessageManager with a
 * request id and a NetCall. The matching *_NetCall handler decodes the reply with
 * Serialize.GetByteBuffer and, only when that yields non-null, writes the result into the
 * AttributeData singleton. Public entry points such as Shop_Init, ShopResident_Init, Vip_Init and
 * Vip_Award pair a request id with its handler, and most handlers end by firing a Delegate
 * callback or calling Bagpack_Init so the UI and bag reload. A balance reply that changes the VIP
 * level chains into Vip_Init and Shop_Init so dependent data is fetched again.
 */
using System;
using System.Collections.Generic;
using System.Text;
using proto_file.game.dragon;
using ProtoBuf;

public static partial class GameLogic
{

	/// <summary>
	/// Stores the purchased magic item as a new MagicNetInfo in magicNet under its unid, replacing
	/// any earlier entry with that unid. It then shows the timed notice, fires
	/// MallsMagic_Net_Prepared if a listener is attached, and reloads the bag. A null decode leaves
	/// all state unchanged.
	/// </summary>
	private static void MallsMagic_Buy_NetCall (byte[] msg)
	{
		//msg为commonMessage中的data内容
		var Data=Serialize.GetByteBuffer<MagicBuyResponse>(msg);
		if(Data!=null){
			MagicNetInfo temp=new MagicNetInfo();
			temp.unid=Data.goodsbuy.unid;
			temp.goods_id=Data.goodsbuy.goods_id;
			temp.usedtimes=Data.goodsbuy.usedtimes;
			temp.maxtimes=Data.goodsbuy.maxtimes;
            temp.special= Data.goodsbuy.special;
			AttributeData.GetIns.magicNet[temp.unid]=temp;
			CPermanentUI.getPerInstance.newWarningTimeLayer(TextClientInfo.GetIns.GetText("100034"));
			if(Delegate.MallsMagic_Net_Prepared!=null){
				Delegate.MallsMagic_Net_Prepared();
			}
			Bagpack_Init();
		}
		
		
	}
	
	private static void MallsExpedition_List_Socket(int proid,NetCall nc)
	{
		
		//12105,commonMessage()
		byte[] data=new byte[0];
		// The expedition list request carries a zero-length body, and the reply is routed to nc.
		MessageManager.instance.SendMessageToGameSvr(proid,data,nc,true);
		
	}
	
	/// <summary>
	/// Replaces myExpeditionList with the server's item ids in the order received. Clearing first
	/// drops items missing from the new reply, while a null decode keeps the old list.
	/// </summary>
	private static void MallsExpedition_NetCall (byte[] msg)
	{
		//msg为commonMessage中的data内容
		var Data=Serialize.GetByteBuffer<ExpeditionMallInfo>(msg);
		if(Data!=null){
			AttributeData.GetIns.myExpeditionList.Clear();
			for(int i=0;i<Data.item_id_list.Count;i++){
				AttributeData.GetIns.myExpeditionList.Add(Data.item_id_list[i]);
			}

		}
		
	}
	
	/// <summary>
	/// The request carries only the item id and count, and the reply goes to nc.
	/// </summary>
	private static void MallsExpedition_Buy_Socket(int proid,int goodId ,int count,NetCall nc)
	{
		BuyExpeditionItem proto=new BuyExpeditionItem ();

		byte[] data=null;
		proto.item_id=goodId;
		proto.item_count=count;

		data=Serialize.GetProtocolBuffer<BuyExpeditionItem>(proto);
		
		
		MessageManager.instance.SendMessageToGameSvr(proid,data,nc,true);
		
	}
	
	/// <summary>
	/// None of the BuyExpeditionItemResult fields are read. A successful decode just shows the
	/// timed notice and reloads the bag.
	/// </summary>
	private static void MallsExpedition_Buy_NetCall (byte[] msg)
	{
		//msg为commonMessage中的data内容
		var Data=Serialize.GetByteBuffer<BuyExpeditionItemResult>(msg);
		if(Data!=null){
			
			CPermanentUI.getPerInstance.newWarningTimeLayer(TextClientInfo.GetIns.GetText("100034"));
			Bagpack_Init();
		}
		
		
	}
	private static void MallsPvp_List_Socket(int proid,NetCall nc)
	{
		
	}
	
	private static void MallsPvp_NetCall (byte[] msg)
	{
		
	}
	
	private static void MallsPvp_Buy_Socket(int proid,int goodId ,int count,NetCall nc)
	{
		
	}
	
	private static void MallsPvp_Buy_NetCall (byte[] msg)
	{
		
	}
	
	public static void Shop_Init()
	{
		// Hp_NetCall reads only goods 9999, stored as BuyHpCount, and 9998, stored as iShopMoney.
		// Every other goods entry in the reply is ignored.
		Shop_List_Socket(12001 ,new NetCall(Hp_NetCall));
	}
	/// <summary>
	/// 购买开口.
	/// </summary>
	public static void OpenBuyPhysical() {
		// BuyHpCount is the lastCount the server sent for goods 9999. Zero or less takes the
		// refusal path below.
		int times = AttributeData.GetIns.BuyHpCount;
		if (times <=0) {
			VipInfoDataClass vipClass = new VipInfoDataClass(AttributeData.GetIns.VipLevel );
			int alltimes = 0;
			// Buy_time_times fills alltimes. When it returns true, the warning formats that number
			// and offers OpenVipPanel as its confirm action; otherwise only a timed notice
			// appears.
			if (vipClass.Buy_time_times(out alltimes)) {
				StringBuilder mStr = new StringBuilder ();
				mStr.AppendFormat (TextClientInfo.GetIns.GetText("500146"), alltimes);
				CPermanentUI.getPerInstance.newWarningLayer (mStr.ToString (), WarningLayerID.VIP, OpenVipPanel);

			} else {
				CPermanentUI.getPerInstance.newWarningTimeLayer (TextClientInfo.GetIns.GetText("500147"));
			}
		} else {
			CPermanentUI.getPerInstance.newDynamicLayer("BuyPhysicalPanel",false);
		}
	}
	/// <summary>
	/// 提示购买体力
	/// </summary>
	public static void Shop_IsCanBuyHp(){

		// When stamina is already at or above vitality_max, buying is refused with a notice and no
		// request is sent.
		if (AttributeData.GetIns.useRoleData.iUse_Physical >= System.Convert.ToInt32(BaseConfig.GetIns.vitality_max)) { //当体力达到数值上限
			CPermanentUI.getPerInstance.newWarningTimeLayer (TextClientInfo.GetIns.GetText ("400011"));
			return;
		}
		// This threshold marks where one purchase would push stamina past the cap. Example:
		// vitality_max 120 and buy_vitality_num 60 give 60, so stamina 70 asks for confirmation
		// while stamina 50 buys straight away.
		int vitality_maxValue = System.Convert.ToInt32 (BaseConfig.GetIns.vitality_max) - System.Convert.ToInt32 (BaseConfig.GetIns.buy_vitality_num);
		if (AttributeData.GetIns.useRoleData.iUse_Physical >= vitality_maxValue) {
			StringBuilder mStr = new StringBuilder ();
			mStr = mStr.AppendFormat (TextClientInfo.GetIns.GetText ("400012"), BaseConfig.GetIns.vitality_max);
			// Shop_Net_BuyHp runs only as the warning's confirm action. Any excess is clamped
			// later in Shop_HpBuy_NetCall.
			CPermanentUI.getPerInstance.newWarningLayer (mStr.ToString (), WarningLayerID.ShopG, Shop_Net_BuyHp);
		} else {
			Shop_Net_BuyHp ();
		}


	}
	private static void Shop_Net_BuyHp(){
		int count = AttributeData.GetIns.BuyHpCount ;
		// alltimes - count is the number of purchases already made, and it selects the price
		// passed to GetHpCost. Example: buy_time_times 10 at the current VIP level and BuyHpCount
		// 7 price the next purchase with GetHpCost(3).
		int alltimes = AttributeData.GetIns.GetVipDic (AttributeData.GetIns.VipLevel).buy_time_times;
		// With too few diamonds, no request is sent. The warning's confirm action opens a layer
		// through upLayerUp instead.
		if (AttributeData.GetIns.Coins [CoinType.Diamond].Count < AttributeData.GetIns.GetHpCost (alltimes - count)) {
			CPermanentUI.getPerInstance.newWarningLayer (TextClientInfo.GetIns.GetText("100004"), WarningLayerID.Charge, delegate() {
				CPermanentUI.getPerInstance.upLayerUp("13|1");
			});
		} else {
			// Buys one unit of goods 9999. Shop_HpBuy_NetCall then applies the stamina gain and
			// the new remaining count.
			Shop_Buy_Socket (12005, 9999, 1, Shop_HpBuy_NetCall);
		}
	
	}
	
	public static void Shop_Net_BuyGold(){
		// Sends the same request as the stamina purchase, but for goods 9998 and with no
		// client-side cost check. The reply updates iShopMoney.
		Shop_Buy_Socket (12005, 9998, 1, Shop_HpBuy_NetCall);
		
	}
	/// <summary>
	/// Parses ';'-separated records of the form level|type|id|count into a map from level to a
	/// one-element cost list. Example: "1|2|100|5;3|2|100|8" gives level 1 with count 5 and level 3
	/// with count 8. The string "0" yields an empty map. A repeated level makes Dictionary.Add
	/// throw, and a record with fewer than four fields throws IndexOutOfRangeException.
	/// </summary>
	public static Dictionary<int,List<costClass>> GetLvCostList(string str){
		Dictionary<int,List<costClass>> returnCost=new Dictionary<int, List<costClass>> ();
		if (str != "0") {
			string[] allStr=str.Split(new Char[]{';'},StringSplitOptions.RemoveEmptyEntries);
			foreach(string temp in allStr){
				string[] twoStr=temp.Split(new Char[]{'|'},StringSplitOptions.RemoveEmptyEntries);
				
				int lv=Convert.ToInt32(twoStr[0]);
				List<costClass> tempList=new List<costClass>();
				
				costClass cost =new costClass();
				cost.type=(ItemType)Convert.ToInt32(twoStr[1]);
				cost.id=Convert.ToInt32(twoStr[2]);
				cost.count=Convert.ToInt32(twoStr[3]);
				tempList.Add(cost);
				
				returnCost.Add(lv,tempList);
			}
		}

		return returnCost;
	}
	public static void ShopResident_Init()
	{
		// The init handler also records the current refresh slot, and it does not reload the bag.
		ShopResident_List_Socket(12007,Shop_InitResident_NetCall);
	}
	public static void ShopResident_Net_Refresh()
	{
		// The refresh reply goes through Shop_Resident_NetCall, which rebuilds the list and also
		// reloads the bag.
		ShopResident_List_Socket(12008 ,new NetCall(Shop_Resident_NetCall));
	}
	
	public static void BuyShopResident_Net(int  unid){
		// The request always buys a count of 1 of the resident item identified by unid.
		BuyResident_List_Socket(12009 ,unid,new NetCall(ShopBuy_Resident_NetCall));
	}
	/// <summary>
	/// Gets now shop list.根据服务器配置的时间。获取当前刷新时间
	/// </summary>
	/// <returns>The now shop list.</returns>
	public static int GetNowShopList(){
		// Returns the index of the first entry in everyday_shop_refresh_time (H:M values separated
		// by ';') that is later than the server time. Example: "9:00;12:00;21:00" at 10:30 returns
		// 1, and at 22:00 nothing is later, so it wraps to 0. The entries must be in ascending
		// order for the first match to be the next refresh.
		DateTime time = GetServerTime ();
		
		//截取刷新方式信息
		string[] strTimeAll  = BaseConfig.GetIns.everyday_shop_refresh_time.Split (new Char[]{';'});
		
		for (int i = 0; i < strTimeAll.Length; i++) {
			
			string[] temptime = strTimeAll [i].Split (new Char[]{':'});
			//赋值
			int hour = 0, minunte = 0;
			
			hour = Convert.ToInt32 (time.Hour.ToString ());
			minunte = Convert.ToInt32 (time.Minute.ToString ());
			// A slot counts as later when its hour is greater, or the hours match and its minute
			// is greater. So 12:00 checked at exactly 12:00 counts as passed.
			if (hour < Convert.ToInt32 (temptime [0]) || (hour == Convert.ToInt32 (temptime [0]) && minunte < Convert.ToInt32 (temptime [1]))) {
				return i;
			}
			
		}
		return 0;
	}
	private static void ShopResident_List_Socket(int proid,NetCall nc)
	{
		
		//12040,commonMessage()
		RandGoodsResponse data=new RandGoodsResponse();
		byte[] param=null;
		// The request body is an empty serialized RandGoodsResponse.
		param=Serialize.GetProtocolBuffer<RandGoodsResponse>(data);
		MessageManager.instance.SendMessageToGameSvr(proid,param,nc,true);
		
	}
	
	private static void BuyResident_List_Socket(int proid,int id,NetCall nc)
	{
		
		//12046
		OperateBuyRequest data=new OperateBuyRequest();
		
		byte[] param=null;
		data.id =id;
		data.count=1;
		
		param=Serialize.GetProtocolBuffer<OperateBuyRequest>(data);
		MessageManager.instance.SendMessageToGameSvr(proid,param,nc,true);
		
	}
	
	/// <summary>
	/// The refresh path hands the decoded reply to the RandGoodsResponse overload of
	/// Shop_Base_NetCall.
	/// </summary>
	private static void Shop_Resident_NetCall (byte[] msg)
	{
		//msg为commonMessage中的data内容
		var Data=Serialize.GetByteBuffer<RandGoodsResponse>(msg);
		if(Data!=null){
			Shop_Base_NetCall(Data);
		}
		
	}
	/// <summary>
	/// Shop_s the d- Residents the net call.进入页面的初始化
	/// </summary>
	/// <param name="msg">Message.</param>
	private static void Shop_InitResident_NetCall (byte[] msg)
	{
		//msg为commonMessage中的data内容
		var Data=Serialize.GetByteBuffer<RandGoodsResponse>(msg);
		if(Data!=null){
			// Captures the refresh slot current at the moment the list arrives, as computed by
			// GetNowShopList.
			AttributeData.GetIns.NowShopListCount=GetNowShopList();
			// Both collections are rebuilt together, so the unid list keeps server order and
			// matches the dictionary's keys. A duplicate unid in goods_list makes Dictionary.Add
			// throw.
			AttributeData.GetIns.shopResidentNetInfo.Clear();
			AttributeData.GetIns.myGoodsUnidList.Clear();
			foreach(var temp in Data.goods_list){
				RandGoodsNetInfo goodInfo=new RandGoodsNetInfo();
				goodInfo.unid =temp.unid;
				goodInfo.goodId =temp.goods_id;
				goodInfo.lastCount  =temp.last_count;
				AttributeData.GetIns.shopResidentNetInfo.Add(goodInfo.unid ,goodInfo);
				AttributeData.GetIns.myGoodsUnidList.Add(goodInfo.unid);
			}
			
			AttributeData.GetIns.PayFreshResident=Data.pay_fresh;
			if (Delegate.ShopResident_Net_Prepared != null) {
				
				Delegate.ShopResident_Net_Prepared();

			}
		}
		
	}
	/// <summary>
	/// Performs the same rebuild as Shop_InitResident_NetCall, without recording the refresh slot.
	/// It also reloads the bag at the end.
	/// </summary>
	private static void Shop_Base_NetCall(RandGoodsResponse data){
		
		AttributeData.GetIns.shopResidentNetInfo.Clear();
		AttributeData.GetIns.myGoodsUnidList.Clear();
		foreach(var temp in data.goods_list){
			RandGoodsNetInfo goodInfo=new RandGoodsNetInfo();
			goodInfo.unid =temp.unid;
			goodInfo.goodId =temp.goods_id;
			goodInfo.lastCount  =temp.last_count;
			AttributeData.GetIns.shopResidentNetInfo.Add(goodInfo.unid ,goodInfo);
			AttributeData.GetIns.myGoodsUnidList.Add(goodInfo.unid);
		}
		
		AttributeData.GetIns.PayFreshResident=data.pay_fresh;
		if (Delegate.ShopResident_Net_Prepared != null) {
			
			Delegate.ShopResident_Net_Prepared();

		}
		Bagpack_Init ();
	}
	
	private static void ShopBuy_Resident_NetCall (byte[] msg)
	{
		//msg为commonMessage中的data内容
		var Data=Serialize.GetByteBuffer<BuyRandGoodsList>(msg);
		if(Data!=null){
			foreach(var temp in Data.goods_list){
				RandGoodsNetInfo goodInfo=new RandGoodsNetInfo();
				goodInfo.unid =temp.unid;
				goodInfo.goodId =temp.goods_id;
				goodInfo.lastCount  =temp.last_count;
				// Indexer assignment updates bought entries in place and adds unknown unids to the
				// dictionary only. myGoodsUnidList is left untouched, so the list order stays as
				// it was.
				AttributeData.GetIns.shopResidentNetInfo[goodInfo.unid]=goodInfo;
			}
			
			
			CPermanentUI.getPerInstance.newWarningTimeLayer(TextClientInfo.GetIns.GetText("100034"));
			
			if (Delegate.ShopResident_Net_Prepared != null) {
				
				Delegate.ShopResident_Net_Prepared();
			}
			Bagpack_Init ();
		}
		
		
	}
	
	/// <summary>
	/// Shop_s the list_ socket. 刷新商店所有商品信息
	/// </summary>
	/// <param name="proid">Proid.</param>
	/// <param name="nc">Nc.</param>
	private static void Shop_List_Socket(int proid,NetCall nc)
	{
		
		//12001,commonMessage()
		RefreshRequest data=new RefreshRequest();
		byte[] param=null;
		param=Serialize.GetProtocolBuffer<RefreshRequest>(data);
		MessageManager.instance.SendMessageToGameSvr(proid,param,nc,true);
		
	}
	/// <summary>
	/// Shops the high_ list_ socket.刷新商店所有商品信息
	/// </summary>
	/// <param name="proid">Proid.</param>
	/// <param name="type">Type.（1为普通商店，2为高级商店）</param>
	/// <param name="nc">Nc.</param>
	private static void ShopHigh_List_Socket(int proid,int type ,NetCall nc)
	{
		//12000,commonMessage()
		SmeltShopRequest data=new SmeltShopRequest();
		byte[] param=null;
		data.smelt_shop=type;
		param=Serialize.GetProtocolBuffer<SmeltShopRequest>(data);
		MessageManager.instance.SendMessageToGameSvr(proid,param,nc,true);
		
	}
	/// <summary>
	/// Refreshs the list_ socket.刷新商店商品
	/// </summary>
	/// <param name="proid">Proid.</param>
	/// <param name="isFree">If set to <c>true</c> is free.true表示免费刷新，false表示收费刷新；</param>
	/// <param name="type">Type.（1为普通商店，2为高级商店）</param>
	/// <param name="nc">Nc.</param>
	private static void Refresh_List_Socket(int proid,bool isFree,int type ,NetCall nc)
	{
		
		//12000,commonMessage()
		RefreshRequest data=new RefreshRequest();
		byte[] param=null;
		data.free=isFree;
		data.smelt_shop=type;
		param=Serialize.GetProtocolBuffer<RefreshRequest>(data);
		MessageManager.instance.SendMessageToGameSvr(proid,param,nc,true);
		
	}
	
	private static void Shop_Buy_Socket(int proid,int goodId ,int count,NetCall nc)
	{
		//12002
		OperateBuyRequest data=new OperateBuyRequest();
		
		byte[] param=null;
		data.id =goodId;
		data.count=count;
		
		param=Serialize.GetProtocolBuffer<OperateBuyRequest>(data);
		MessageManager.instance.SendMessageToGameSvr(proid,param,nc,true);
		
	}
	
	
	/// <summary>
	/// Rebuilds the normal shop by clearing shopNetInfo and myGoodsIdList and refilling them from
	/// goods_list in server order, keyed by goods_id. A duplicate goods_id throws on Add. The free
	/// and paid refresh counts are stored next, then the bag reloads.
	/// </summary>
	private static void Shop_Base_NetCall(ShopGoodsResponse data){
		AttributeData.GetIns.shopNetInfo.Clear();
		AttributeData.GetIns.myGoodsIdList.Clear();
		foreach(var temp in data.goods_list){
			ShopListNetInfo goodInfo=new ShopListNetInfo();
			goodInfo.goodId=temp.goods_id;
			goodInfo.lastCount=temp.last_count;
			goodInfo.isRecommend=temp.is_recommend;
			goodInfo.isBargain=temp.is_bargain;
			goodInfo.costType=temp.cost_type;
			goodInfo.costId=temp.cost_id;
			goodInfo.costVal=temp.cost_val;
			Debuger.Log(goodInfo.goodId +" | "+goodInfo.lastCount + " | "+ goodInfo.isRecommend + " | " + goodInfo.isBargain +" | "+  goodInfo.costType +" | "+  goodInfo.costId+" | "+  goodInfo.costVal);
			AttributeData.GetIns.shopNetInfo.Add(goodInfo.goodId,goodInfo);
			AttributeData.GetIns.myGoodsIdList.Add(goodInfo.goodId);
		}
		
		AttributeData.GetIns.FreeFresh=data.free_fresh;
		AttributeData.GetIns.PayFresh=data.pay_fresh;
		Debuger.Log(AttributeData.GetIns.FreeFresh+" || "+AttributeData.GetIns.PayFresh);
		Bagpack_Init ();
	}
	
	
	private static void Shop_List_NetCall (byte[] msg)
	{
		//msg为commonMessage中的data内容
		var Data=Serialize.GetByteBuffer<ShopGoodsResponse>(msg);
		if(Data!=null){
			Shop_Base_NetCall(Data);
		}
		
		
	}
	
	private static void Shop_Buy_NetCall (byte[] msg)
	{
		//msg为commonMessage中的data内容
		var Data=Serialize.GetByteBuffer<BuyAwardList >(msg);
		if(Data!=null){
			foreach(var temp in Data.goods_list){
				ShopListNetInfo goodInfo=new ShopListNetInfo();
				goodInfo.goodId=temp.goods_id;
				goodInfo.lastCount=temp.last_count;
				goodInfo.isRecommend=temp.is_recommend;
				goodInfo.isBargain=temp.is_bargain;
				goodInfo.costType=temp.cost_type;
				goodInfo.costId=temp.cost_id	;
				goodInfo.costVal=temp.cost_val;
				Debuger.Log(goodInfo.goodId +"::"+goodInfo.lastCount + "::"+ goodInfo.isRecommend + "::" + goodInfo.isBargain +"::"+  goodInfo.costType +"::"+  goodInfo.costId+"::"+  goodInfo.costVal);
				// Each returned goods_id is removed from both the dictionary and the id list. The
				// reply's other fields are only logged.
				AttributeData.GetIns.shopNetInfo.Remove(goodInfo.goodId);
				AttributeData.GetIns.myGoodsIdList.Remove(goodInfo.goodId);
			}
			
			
			// Once the last item is bought, the list is fetched again with request 12000 and type
			// 1 and rebuilt by Shop_List_NetCall. Otherwise the bag reloads and a notice shows.
			if(AttributeData.GetIns.myGoodsIdList.Count==0){
                ShopHigh_List_Socket(12000, 1, Shop_List_NetCall);

            }
			else{
				Bagpack_Init ();
				CPermanentUI.getPerInstance.newWarningTimeLayer(TextClientInfo.GetIns.GetText("110047"));
			}
			
			
			
		}
		
		
	}
	private static void Shop_HighList_NetCall (byte[] msg)
	{
		//msg为commonMessage中的data内容
		var Data=Serialize.GetByteBuffer<ShopGoodsResponse>(msg);
		if(Data!=null){
			Shop_HighListBase_NetCall(Data);
		}
		
		
	}
	
	/// <summary>
	/// Performs the same rebuild as the normal-shop overload, but into shopNetHighInfo,
	/// myGoodsHideIdList and the _H refresh counters. This keeps the state of the two shops
	/// separate.
	/// </summary>
	private static void Shop_HighListBase_NetCall(ShopGoodsResponse data){
		AttributeData.GetIns.shopNetHighInfo.Clear();
		AttributeData.GetIns.myGoodsHideIdList.Clear();
		foreach(var temp in data.goods_list){
			ShopListNetInfo goodInfo=new ShopListNetInfo();
			goodInfo.goodId=temp.goods_id;
			goodInfo.lastCount=temp.last_count;
			goodInfo.isRecommend=temp.is_recommend;
			goodInfo.isBargain=temp.is_bargain;
			goodInfo.costType=temp.cost_type;
			goodInfo.costId=temp.cost_id;
			goodInfo.costVal=temp.cost_val;
			Debuger.Log(goodInfo.goodId +" && "+goodInfo.lastCount + " && "+ goodInfo.isRecommend + " && " + goodInfo.isBargain +" && "+  goodInfo.costType +" && "+  goodInfo.costId+" && "+  goodInfo.costVal);
			AttributeData.GetIns.shopNetHighInfo.Add(goodInfo.goodId,goodInfo);
			AttributeData.GetIns.myGoodsHideIdList.Add(goodInfo.goodId);
		}
		
		AttributeData.GetIns.FreeFresh_H=data.free_fresh;
		AttributeData.GetIns.PayFresh_H=data.pay_fresh;
		Debuger.Log(AttributeData.GetIns.FreeFresh_H+" || "+AttributeData.GetIns.PayFresh_H);
		Bagpack_Init ();
	}
	
	private static void Hp_NetCall (byte[] msg)
	{
		//msg为commonMessage中的data内容
		var data=Serialize.GetByteBuffer<ShopGoodsResponse>(msg);
		if(data!=null){
			foreach(var temp in data.goods_list){
				ShopListNetInfo goodInfo=new ShopListNetInfo();
				goodInfo.goodId=temp.goods_id;
				goodInfo.lastCount=temp.last_count;
				goodInfo.isRecommend=temp.is_recommend;
				goodInfo.isBargain=temp.is_bargain;
				goodInfo.costType=temp.cost_type;
				goodInfo.costId=temp.cost_id;
				goodInfo.costVal=temp.cost_val;
				// Each lastCount is the remaining purchase count for its goods id. A reply without
				// one of these ids leaves the matching field unchanged.
				if(goodInfo.goodId==9999){
					AttributeData.GetIns.BuyHpCount=goodInfo.lastCount;
				}
				if(goodInfo.goodId==9998){
					AttributeData.GetIns.iShopMoney=goodInfo.lastCount;
				}
			}
		}
		
	}
	
	private static void Shop_HpBuy_NetCall (byte[] msg)
	{
		//msg为commonMessage中的data内容
		var Data=Serialize.GetByteBuffer<BuyAwardList >(msg);
		if(Data!=null){
			foreach(var temp in Data.goods_list){
				ShopListNetInfo goodInfo=new ShopListNetInfo();
				goodInfo.goodId=temp.goods_id;
				goodInfo.lastCount=temp.last_count;
				goodInfo.isRecommend=temp.is_recommend;
				goodInfo.isBargain=temp.is_bargain;
				goodInfo.costType=temp.cost_type;
				goodInfo.costId=temp.cost_id	;
				goodInfo.costVal=temp.cost_val;
				// The new remaining count comes from the reply. The stamina gain, however, is
				// applied locally from buy_vitality_num.
				if(goodInfo.goodId==9999){
					AttributeData.GetIns.BuyHpCount=goodInfo.lastCount;		
					//向状态栏中体力写入数据
					AttributeData.GetIns.useRoleData.iUse_Physical+=System.Convert.ToInt32(BaseConfig.GetIns.buy_vitality_num);
					// Clamps stamina after adding the gain. Example: stamina 70 plus
					// buy_vitality_num 60 is 130, which is stored as vitality_max 120.
					if(AttributeData.GetIns.useRoleData.iUse_Physical>=System.Convert.ToInt32(BaseConfig.GetIns.vitality_max)){
						//上调过后 当体力大于体力最大值时 按最大值赋值
						AttributeData.GetIns.useRoleData.iUse_Physical=System.Convert.ToInt32(BaseConfig.GetIns.vitality_max);
					}
					
					CPermanentUI.getPerInstance.newWarningTimeLayer(TextClientInfo.GetIns.GetText("100034"));

				}
				if(goodInfo.goodId==9998){
					AttributeData.GetIns.iShopMoney=goodInfo.lastCount;

				}
			}
			
			// The bag reloads once after the loop, even when goods_list is empty.
			Bagpack_Init ();
			
		}
		
		
	}
	
	public static void Recharge_Init()
	{
		
		// Recharge_NetCall rebuilds rechargeNet from first_recharge_info.
		Recharge_Init_Socket(12345 ,new NetCall(Recharge_NetCall));
	}
	
	/// <summary>
	/// 查询VIP信息接口
	/// </summary>
	public static void Vip_Init()
	{
		Vip_Info_Socket(12341 ,new NetCall(Vip_Info_NetCall));	
	}
	
	/// <summary>
	/// 充值接口（测试
	/// </summary>
	public static void Vip_Exc()
	{
		Vip_Exc_Socket(12342 ,new NetCall(Vip_Exc_NetCall));
	}
	public static void Vip_Exc_Tw()
	{
		Vip_Exc_Socket(12342 ,new NetCall(Vip_Exc_NetCall_Tw));
	}
	
	/// <summary>
	/// 返回玩家的VIP等级
	/// </summary>
	/// <returns>The vip level.</returns>
	/// <param name="vipExp">Vip exp.</param>
	public static int GetVipLevel(int vipExp)
	{
		int returnValue=0;
		if(AttributeData.GetIns.vipDic.Count==0){//表示还没初始化信息
			return 0;
		}
		// The loop reads vipDic by index through GetVipDic(i), expecting need_diamond to rise with
		// the level, and returns the level just below the first threshold above vipExp. Example:
		// thresholds 0, 100, 500 with vipExp 300 return 1, and vipExp 600 passes all of them and
		// returns Count-1, here 2. A vipExp below the first threshold returns -1.
		for(int i=0;i<AttributeData.GetIns.vipDic.Count;i++){
			if(vipExp<AttributeData.GetIns.GetVipDic(i).need_diamond){
				returnValue=i-1;
				return returnValue;
			}
		}
		returnValue=AttributeData.GetIns.vipDic.Count-1;
		return returnValue;
	}
	
	/// <summary>
	/// 领取对应的VIP奖励
	/// </summary>
	/// <param name="vipLevel">Vip level.</param>
	public static void Vip_Award(int vipLevel)
	{
		Vip_Award_Socket(12344 ,vipLevel ,new NetCall(Vip_Award_NetCall));
	}

	public static void OpenVipPanel() {
		// newDynamicLayer returns the panel object, and ShowCharge is then called on its VipPanel
		// component.
		var vipGO=CPermanentUI.getPerInstance.newDynamicLayer("VipPanel");
		var vipScript=vipGO.GetComponent<VipPanel>();
		vipScript.ShowCharge();
	}

	///<summary>
	/// 支付充值（QQ
	/// </summary>
	public static void QQ_Recharge()
	{
		QQ_Recharge_Socket(12601 ,new NetCall(QQ_Recharge_NetCall));
	}
	
	private static void Recharge_Init_Socket(int proid,NetCall nc)
	{
		// The request body is an empty serialized GetRechargeInfoResponse.
		GetRechargeInfoResponse data=new GetRechargeInfoResponse();
		
		byte[] param=null;
		
		param=Serialize.GetProtocolBuffer<GetRechargeInfoResponse>(data);
		MessageManager.instance.SendMessageToGameSvr(proid,param,nc,true);
		
	}
	private static void Recharge_NetCall (byte[] msg)
	{
		//msg为commonMessage中的data内容
		var Data=Serialize.GetByteBuffer<GetRechargeInfoResponse>(msg);
		if(Data!=null){
			
			AttributeData.GetIns.rechargeNet.Clear();
			
			// rechargeNet maps recharge_id to its first-recharge flag. Clearing first drops ids
			// absent from the reply, and a duplicate id throws on Add.
			foreach(var temp in Data.first_recharge_info){
				RechargeNetInfo tempInfo=new RechargeNetInfo();
				tempInfo.id=temp.recharge_id;
				tempInfo.first=temp.is_first;
				
				AttributeData.GetIns.rechargeNet.Add(tempInfo.id,tempInfo);
			}
			
		}
		
	}
	
	private static void Vip_Info_Socket(int proid,NetCall nc)
	{
		GetVipInfoResponse data=new GetVipInfoResponse();
		
		byte[] param=null;
		
		param=Serialize.GetProtocolBuffer<GetVipInfoResponse>(data);
		MessageManager.instance.SendMessageToGameSvr(proid,param,nc,true);
		
	}
	private static void Vip_Info_NetCall (byte[] msg)
	{
		//msg为commonMessage中的data内容
		var Data=Serialize.GetByteBuffer<GetVipInfoResponse>(msg);
		if(Data!=null){
			
			// Reward statuses are keyed by VIP level. The level itself is recomputed from vip_exp
			// through GetVipLevel, which gives 0 while vipDic is still empty.
			AttributeData.GetIns.awardStatusNet.Clear();
			foreach(var temp in Data.draw_info){
				AwardStatusNetInfo tempInfo=new AwardStatusNetInfo();
				tempInfo.vipLv=temp.vip_level;
				tempInfo.status=temp.draw_status;
				AttributeData.GetIns.awardStatusNet.Add(tempInfo.vipLv,tempInfo);
			}
			
			AttributeData.GetIns.VipExc=Data.vip_exp;
			AttributeData.GetIns.VipLevel=GetVipLevel(Data.vip_exp);
			if (Delegate.VipAward_Net_Prepared != null) {
				
				Delegate.VipAward_Net_Prepared ();
				
			}
		}
		
	}
	
	private static void Vip_Exc_Socket(int proid,NetCall nc)	
	{
		GetBalanceResponse data=new GetBalanceResponse();
		
		byte[] param=null;
		
		param=Serialize.GetProtocolBuffer<GetBalanceResponse>(data);
		MessageManager.instance.SendMessageToGameSvr(proid,param,nc,true);
		
	}
	private static void Vip_Exc_NetCall (byte[] msg)
	{
		//msg为commonMessage中的data内容
		var Data=Serialize.GetByteBuffer<GetBalanceResponse>(msg);
		// chargeCount counts consecutive replies whose vip_exp equals the stored value. On the
		// third, it resets to 0 and a confirm warning appears.
		if(Data!=null){
			//充值 用来测试所 判断数据一样的情况下 3次以内正常返回 3次以上会屏蔽返回信息
			if(AttributeData.GetIns.VipExc == Data.vip_exp)
			{
				chargeCount++;
				if(chargeCount >=3)
				{
					chargeCount = 0;
					CPermanentUI.getPerInstance.newWarningLayer(TextClientInfo.GetIns.GetText("400001"), WarningLayerID.Determine);
				}
			}
			else
			{
				chargeCount = 0;
				AttributeData.GetIns.VipExc=Data.vip_exp;//当前VIP经验
				CPermanentUI.getPerInstance.newWarningLayer(TextClientInfo.GetIns.GetText("400002"), WarningLayerID.Determine);
				int nowVipLevel=AttributeData.GetIns.VipLevel;
				//计算当前获取到经验值level
				AttributeData.GetIns.VipLevel=GetVipLevel(Data.vip_exp);
				// A level change re-queries VIP info, so reward statuses match the new level.
				if(nowVipLevel!=AttributeData.GetIns.VipLevel){
					Vip_Init();
				}
				
				// The key check avoids KeyNotFoundException when recharge data for RechargeId has
				// not arrived yet. Only a flag equal to 1 is cleared.
				if(AttributeData.GetIns.rechargeNet.ContainsKey(AttributeData.GetIns.RechargeId) &&
				   AttributeData.GetIns.rechargeNet[AttributeData.GetIns.RechargeId].first == 1)
				{
					AttributeData.GetIns.rechargeNet[AttributeData.GetIns.RechargeId].first =0;
				}
				
				// Shop_Init reloads the stamina and gold purchase counts. The stamina purchase
				// limit read in Shop_Net_BuyHp depends on the VIP level.
				Shop_Init();
				Bagpack_Init();
			}
			
			// Fires in both branches, so listeners run even when the balance was unchanged.
			if (Delegate.Vip_Net_Prepared != null) {
				
				Delegate.Vip_Net_Prepared ();
				
			}
			
		}
		
		
	}
	
	/// <summary>
	/// Behaves like Vip_Exc_NetCall but shows no warning layers. Repeats are counted and reset
	/// silently, and a changed balance still updates the level, the first-recharge flag, the shop
	/// and the bag.
	/// </summary>
	private static void Vip_Exc_NetCall_Tw (byte[] msg)
	{
		//msg为commonMessage中的data内容
		var Data=Serialize.GetByteBuffer<GetBalanceResponse>(msg);
		if(Data!=null){
			
			
			//充值 用来测试所 判断数据一样的情况下 3次以内正常返回 3次以上会屏蔽返回信息
			if(AttributeData.GetIns.VipExc == Data.vip_exp)
			{
				chargeCount++;
				if(chargeCount >=3)
				{
					chargeCount = 0;
				}
			}
			else
			{
				chargeCount = 0;
				AttributeData.GetIns.VipExc=Data.vip_exp;//当前VIP经验
				int nowVipLevel=AttributeData.GetIns.VipLevel;
				//计算当前获取到经验值level
				AttributeData.GetIns.VipLevel=GetVipLevel(Data.vip_exp);
				if(nowVipLevel!=AttributeData.GetIns.VipLevel){
					Vip_Init();
				}
				
				if(AttributeData.GetIns.rechargeNet.ContainsKey(AttributeData.GetIns.RechargeId) &&
				   AttributeData.GetIns.rechargeNet[AttributeData.GetIns.RechargeId].first == 1)
				{
					AttributeData.GetIns.rechargeNet[AttributeData.GetIns.RechargeId].first =0;
					
				}
				
				Shop_Init();
				Bagpack_Init();
			}
			
			if (Delegate.Vip_Net_Prepared != null) {
				
				Delegate.Vip_Net_Prepared ();
				
			}
			
		}
		
		
	}
	
	private static void Vip_Award_Socket(int proid,int vipLevel , NetCall nc)	
	{
		GetVipAwardRequest data=new GetVipAwardRequest();
		
		byte[] param=null;
		data.vip_level=vipLevel;
		
		param=Serialize.GetProtocolBuffer<GetVipAwardRequest>(data);
		MessageManager.instance.SendMessageToGameSvr(proid,param,nc,true);
		
	}
	/// <summary>
	/// The GetVipAwardResponse fields are not read. On a successful decode, VIP info is fetched
	/// again so awardStatusNet reflects the claim, then the bag reloads and a notice shows.
	/// </summary>
	private static void Vip_Award_NetCall (byte[] msg)
	{
		//msg为commonMessage中的data内容
		var Data=Serialize.GetByteBuffer<GetVipAwardResponse>(msg);
		
		if(Data!=null){
			
			
			Vip_Init ();
			Bagpack_Init();
			
			CPermanentUI.getPerInstance.newWarningTimeLayer(TextClientInfo.GetIns.GetText("300146"));
		}
		
		
	}
}
