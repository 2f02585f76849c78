using System;
using System.Linq;
using System.Reflection;
using GameServer;
using UnityEngine;
using Xunit;

// bag, daily buys, shops and malls, recharge and VIP, one-yuan pack, wish pool - from the main
// interface against the server stand-in. Billing answers unpaid.
[Collection("game")]
public class EconomyTests : GameTest
{
    static AttributeData A { get { return AttributeData.GetIns; } }
    static Player Me { get { return Handlers.PlayerOf(A.id); } }
    static int Coin(CoinType t) { return GameData.me.Coins[t].Count; }
    static int Held(int id) { BagItemBase b = GameData.me.Bag[id]; return b == null ? 0 : b.Count; }
    static CWarning[] Warnings() { return UnityEngine.Object.FindObjectsOfType<CWarning>(); }
    static string[] TimedTexts() { return UnityEngine.Object.FindObjectsOfType<CWarning_TimeTxt>().Select(w => w.sName).ToArray(); }

    // a click on one of several live objects of a type (list rows): its handler on that object
    static void Click(Component c, string handler)
    {
        c.GetType().GetMethod(handler, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).Invoke(c, null);
    }
    static T Row<T>(Func<T, bool> which) where T : Component
    {
        T row = null;
        Assert.True(PlayerHost.RunUntil(() => (row = UnityEngine.Object.FindObjectsOfType<T>().FirstOrDefault(which)) != null, 5));
        return row;
    }
    // a warning the last click opened
    static CWarning NewWarning(CWarning[] before)
    {
        CWarning w = null;
        PlayerHost.RunUntil(() => (w = Warnings().Except(before).FirstOrDefault()) != null, 5);
        return w;
    }
    static void Back() { PlayerHost.Call("CMainWorld.upMainAllBack"); }
    // the server's purse set for a test, shown after the next bag refresh
    static void SetDiamonds(int n)
    {
        Me.Coins[2] = n;
        GameLogic.Bagpack_Init();
        Assert.True(PlayerHost.RunUntil(() => Coin(CoinType.Diamond) == n, 5));
    }
    static int Price(string cost) { return costClass.GetList(cost)[0].count; }

    // stamina (12005 id 9999, confirmed near the cap) and gold (id 9998) cost diamonds and use up the day's buys;
    // with no stamina buys left the button offers the VIP level that has more instead of the panel
    [Fact]
    public void BuyingStaminaAndGoldUsesTheDailyBuys()
    {
        GameLogic.Shop_Init(); // the day's counts as the server keeps them (12001, asked again after a VIP change)
        PlayerHost.RunUntil(() => false, 1);
        int left = A.BuyHpCount, goldLeft = A.iShopMoney, stamina = A.useRoleData.iUse_Physical, diamonds = Coin(CoinType.Diamond);
        Assert.True(left > 0 && goldLeft > 0);
        int price = A.GetHpCost(A.GetVipDic(A.VipLevel).buy_time_times - left);
        int goldPrice = GameLogic.GetLvCostList(BaseConfig.GetIns.ten_luck_draw_cost)[A.iShopMoneyMax - goldLeft + 1][0].count;
        if (diamonds < price + goldPrice) SetDiamonds(diamonds = price + goldPrice);
        Assert.True(MainInterface.Click("CMainWorld.AddHp", () => PlayerHost.Live("BuyPhysicalPanel") != null));
        CWarning[] before = Warnings();
        PlayerHost.Call("BuyPhysicalPanel.ButtonBuyPhysical");
        CWarning ask = NewWarning(before);
        if (ask != null) Click(ask, "FunctionEnter");
        Assert.True(PlayerHost.RunUntil(() => A.BuyHpCount == left - 1 && Coin(CoinType.Diamond) == diamonds - price, 10));
        Assert.Equal(Math.Min(stamina + int.Parse(BaseConfig.GetIns.buy_vitality_num), int.Parse(BaseConfig.GetIns.vitality_max)), A.useRoleData.iUse_Physical);
        CMainWorld main = CPermanentUI.getPerInstance.mainWorld; // the main interface's labels follow the buy
        Assert.Equal(Coin(CoinType.Diamond).ToString(), main.laber_RMB.text);
        Assert.Matches(@"\]" + A.useRoleData.iUse_Physical + @"(\[ffffff\])?/", main.laber_Physical.text); // above the level's cap in green

        int gold = Coin(CoinType.Gold);
        diamonds = Coin(CoinType.Diamond);
        Assert.True(MainInterface.Click("CMainWorld.upShopMoneyKey", () => A.iShopMoney == goldLeft - 1 && Coin(CoinType.Gold) > gold && Coin(CoinType.Diamond) < diamonds));
        Assert.Equal(A.iGetShopMoney(goldLeft, "ten_luck_draw_get"), Coin(CoinType.Gold) - gold);
        Assert.Equal(goldPrice, diamonds - Coin(CoinType.Diamond));

        if (A.BuyHpCount == 0)
        {
            before = Warnings();
            PlayerHost.Call("CMainWorld.AddHp");
            CWarning vip = NewWarning(before);
            Assert.NotNull(vip);
            Assert.Null(PlayerHost.Live("BuyPhysicalPanel"));
            Click(vip, "FunctionCanel");
        }

        // after the buy, at VIP 2 (3 a day), the buy panel and the stamina panel show the buys left over the allowance, not the buys used
        int vipExp = Me.VipExp;
        Me.VipExp = A.GetVipDic(2).need_diamond; // a recharge billing credited
        try
        {
            GameLogic.Vip_Exc_Tw();
            Assert.True(PlayerHost.RunUntil(() => A.VipLevel == 2 && A.BuyHpCount == A.GetVipDic(2).buy_time_times - Me.HpBought && MessageManager.instance.requestDict.Count == 0, 10));
            string leftOfMax = A.BuyHpCount + "/" + A.GetVipDic(2).buy_time_times;
            Assert.True(MainInterface.Click("CMainWorld.AddHp", () => PlayerHost.Live("BuyPhysicalPanel") != null));
            Assert.Equal(leftOfMax, AccountTests.Field<UILabel>(PlayerHost.Live("BuyPhysicalPanel"), "number").text);
            PlayerHost.Call("BuyPhysicalPanel.Close");
            Assert.True(MainInterface.Click("CPermanentUI.upLocal HpShowPanel", () => PlayerHost.Live("HpShowPanel") != null));
            Component hp = PlayerHost.Live("HpShowPanel");
            PlayerHost.RunUntil(() => false, 0.1f);
            Assert.Equal(leftOfMax, AccountTests.Field<UILabel>(hp, AccountTests.Field<UISprite>(hp, "fullShow").gameObject.activeSelf ? "buyCountFull" : "buyCount").text);
            Back();
        }
        finally
        {
            Me.VipExp = vipExp;
            GameLogic.Vip_Exc_Tw();
            // back on the VIP level and its buys (the balance's reply asks the VIP info and the counts again) before the tests after it
            PlayerHost.RunUntil(() => A.VipExc == vipExp && A.BuyHpCount == A.GetVipDic(A.VipLevel).buy_time_times - Me.HpBought && MessageManager.instance.requestDict.Count == 0, 10);
        }
    }

    // the gold packs (BuyGoldPanel) are the mystic goods: the sell panel buys one (12013) for diamonds
    [Fact]
    public void BuyingAMysticGoldPackSpendsDiamonds()
    {
        Assert.True(MainInterface.Click("CMainWorld.upShopMoney", () => PlayerHost.Live("BuyGoldPanel") != null));
        BuyGoldItem pack = Row<BuyGoldItem>(i => i.unid > 0);
        MallsGoodsTable goods = A.MallsGoods(A.magicNet[pack.unid].goods_id);
        if (Coin(CoinType.Diamond) < Price(goods.price)) SetDiamonds(Price(goods.price)); // other tests spend diamonds
        int used = A.magicNet[pack.unid].usedtimes, gold = Coin(CoinType.Gold), diamonds = Coin(CoinType.Diamond);
        Assert.True(used < A.magicNet[pack.unid].maxtimes);
        Click(pack, "ButtonBuy");
        Assert.True(MainInterface.Click("MallsSellPanel.ButtonBuy", () => A.magicNet[pack.unid].usedtimes == used + 1 && Coin(CoinType.Gold) == gold + goods.itemNum));
        Assert.Equal(diamonds - Price(goods.price), Coin(CoinType.Diamond));
        Back();
    }

    // the malls' mystic tab lists every mystic good (12012); a row opens the sell panel for it
    [Fact]
    public void TheMallsMysticTabListsAndSellsItsGoods()
    {
        Assert.True(MainInterface.Click("CPermanentUI.upLocal MallsPanel", () => PlayerHost.Live("MagicPanel") != null));
        MagicItem[] rows = UnityEngine.Object.FindObjectsOfType<MagicItem>();
        Assert.Equal(A.magicNet.Count, rows.Length);
        Assert.All(rows, r => Assert.Contains(r.unid, A.myMagicUnidList));
        Click(rows[0], "ButtonBuy");
        Assert.True(PlayerHost.RunUntil(() => PlayerHost.Live("MallsSellPanel") != null, 5));
        Assert.Equal(EMallsType.malls_magic, MallsSellPanel.goodsType);
        Assert.Equal(rows[0].unid, MallsSellPanel.unid);
        PlayerHost.Call("MallsSellPanel.Close");
        Assert.True(PlayerHost.RunUntil(() => PlayerHost.Live("MallsSellPanel") == null, 5));
        Back();
    }

    // the malls check the price on the client: short of it, the code's warning opens and nothing is bought
    [Fact]
    public void AMallBuyShortOfThePriceWarnsAndBuysNothing()
    {
        int had = Me.Coins[2];
        SetDiamonds(0);
        try
        {
            Assert.True(MainInterface.Click("CMainWorld.upShopMoney", () => PlayerHost.Live("BuyGoldPanel") != null));
            BuyGoldItem pack = Row<BuyGoldItem>(i => i.unid > 0);
            int used = A.magicNet[pack.unid].usedtimes, gold = Coin(CoinType.Gold);
            Click(pack, "ButtonBuy");
            CWarning[] before = Warnings();
            PlayerHost.Call("MallsSellPanel.ButtonBuy");
            CWarning w = NewWarning(before);
            Assert.NotNull(w);
            PlayerHost.RunUntil(() => MessageManager.instance.requestDict.Count == 0, 2);
            Assert.Equal(used, A.magicNet[pack.unid].usedtimes);
            Assert.Equal(gold, Coin(CoinType.Gold));
            Click(w, "FunctionCanel");
            Back();
        }
        finally { SetDiamonds(had); }
    }

    // the expedition panel's shop lists the server's goods (12015) and sells them for expedition coins (12016)
    [Fact]
    public void TheExpeditionShopSellsForExpeditionCoins()
    {
        int id = A.myExpeditionList[0];
        MallsGoodsTable goods = A.MallsGoods(id);
        int coins0 = Coin(CoinType.ExpedetionCoin);
        Handlers.Give(Me, 1, (int)CoinType.ExpedetionCoin, Price(goods.price));
        GameLogic.Bagpack_Init();
        Assert.True(PlayerHost.RunUntil(() => Coin(CoinType.ExpedetionCoin) == coins0 + Price(goods.price), 5));
        int coins = Coin(CoinType.ExpedetionCoin), had = Held(goods.itemId);
        Assert.True(MainInterface.Click("CPermanentUI.upLocal ExpeditionPanel", () => PlayerHost.Live("ExpeditionPanel") != null));
        Assert.True(MainInterface.Click("ExpeditionPanel.ButtonOpenShop", () => PlayerHost.Live("ExpeditionShop") != null));
        Click(Row<ExpeditionGoodsItem>(g => g.goodsId == id), "ButtonChange");
        Assert.True(MainInterface.Click("MallsSellPanel.ButtonBuy", () => Held(goods.itemId) == had + goods.itemNum));
        Assert.Equal(coins - Price(goods.price), Coin(CoinType.ExpedetionCoin));
        Back();
    }

    // the city's shop opens the resident shop (goods of 12007); a good sells once (12009) into the bag
    [Fact]
    public void TheResidentShopSellsEachGoodOnce()
    {
        Assert.True(MainInterface.Click("CPermanentUI.upLocal ShopResidentPanel", () => PlayerHost.Live("ShopResidentPanel") != null));
        ShopResidentItem row = Row<ShopResidentItem>(r => r.unid > 0 && A.RandGetNetGoods(r.unid).lastCount > 0);
        int unid = row.unid;
        ShopInfoListTable goods = A.RandGetGoods(A.RandGetNetGoods(unid).goodId);
        int had = Held(goods.itemId);
        Click(row, "ButtonChange");
        Assert.True(MainInterface.Click("MallsSellPanel.ButtonBuy", () => A.RandGetNetGoods(unid).lastCount == 0 && Held(goods.itemId) == had + goods.itemNum));
        Back();
    }

    // paid restocks of the resident shop (12008) cost diamonds and stop at the VIP level's allowance,
    // where the button offers the VIP panel instead
    [Fact]
    public void ResidentRestocksStopAtTheVipAllowance()
    {
        int vipExp = Me.VipExp;
        Me.VipExp = A.GetVipDic(1).need_diamond;                 // VIP 1: one paid restock a day, none used yet
        Me.ResidentPaidFresh = 0;
        SetDiamonds(Math.Max(Coin(CoinType.Diamond), 20));
        try
        {
            GameLogic.Vip_Init();
            GameLogic.ShopResident_Init();
            PlayerHost.RunUntil(() => false, 0.2f);                      // the requests sent (each is asked once at a time)
            Assert.True(PlayerHost.RunUntil(() => A.VipLevel == 1 && A.PayFreshResident == 0 && MessageManager.instance.requestDict.Count == 0, 10));
            Assert.True(MainInterface.Click("CPermanentUI.upLocal ShopResidentPanel", () => PlayerHost.Live("ShopResidentPanel") != null));
            int diamonds = Coin(CoinType.Diamond);
            CWarning[] ask = Warnings();
            PlayerHost.Call("ShopResidentPanel.ButtonRefresh");
            Click(NewWarning(ask), "FunctionEnter");
            Assert.True(PlayerHost.RunUntil(() => A.PayFreshResident == 1 && Coin(CoinType.Diamond) < diamonds, 10));
            var goods = A.myGoodsUnidList.ToArray();
            CWarning[] before = Warnings();
            PlayerHost.Call("ShopResidentPanel.ButtonRefresh");
            CWarning vip = NewWarning(before);
            Assert.NotNull(vip);
            Click(vip, "FunctionCanel");
            Assert.Equal(goods, A.myGoodsUnidList.ToArray());
            Back();
        }
        finally { Me.VipExp = vipExp; GameLogic.Vip_Init(); }
    }

    // a recharge pack's button goes to billing (buyProduct with the pack's store id); billing answers unpaid
    // and the code's not-paid warning shows; the VIP experience stays
    [Fact]
    public void ARechargeEndsInTheNotPaidWarning()
    {
        Assert.True(MainInterface.Click("CMainWorld.UpDiamond", () => PlayerHost.Live("VipPanel") != null));
        ReChargeItem pack = Row<ReChargeItem>(r => r.keyId > 0);
        int exp = A.VipExc, calls = NativeDevice.Calls.Count;
        CWarning[] before = Warnings();
        Click(pack, "ButtonRecharge");
        CWarning unpaid = NewWarning(before);
        Assert.NotNull(unpaid);
        Assert.Contains(NativeDevice.Calls.Skip(calls), c => c.Contains("buyProduct") && c.Contains("&" + A.GetRechargeDic(pack.keyId).google_id));
        string words = TextClientInfo.GetIns.GetText("100002"); // the warning says why
        Assert.NotEmpty(words);
        Assert.Equal(words, unpaid.transform.Find("Label_sm").GetComponent<UILabel>().text);
        Assert.Equal(exp, A.VipExc);
        Click(unpaid, "FunctionEnter");
        Back();
    }

    // a paid answer asks the server for the balance (12342): what billing credited raises the VIP level and
    // refreshes the VIP gifts (12341)
    [Fact]
    public void APaidRechargeFetchesTheCreditedBalance()
    {
        Assert.True(MainInterface.Click("CMainWorld.UpDiamond", () => PlayerHost.Live("VipPanel") != null));
        ReChargeItem pack = Row<ReChargeItem>(r => r.keyId > 0);
        int exp = A.VipExc, credit = A.GetRechargeDic(pack.keyId).get_diamond;
        Me.VipExp += credit; // what billing credits the server for the pack
        CWarning[] before = Warnings();
        NativeDevice.PayAnswer = "0";
        try { Click(pack, "ButtonRecharge"); }
        finally { NativeDevice.PayAnswer = "1"; }
        Assert.True(PlayerHost.RunUntil(() => A.VipExc == exp + credit, 10));
        Assert.Equal(GameLogic.GetVipLevel(exp + credit), A.VipLevel);
        Assert.True(PlayerHost.RunUntil(() => A.awardStatusNet.Values.Any(a => a.vipLv <= A.VipLevel && a.status != 0), 5));
        Click(NewWarning(before), "FunctionEnter");
        Back();
    }

    // the VIP button opens the panel on the role's level; it takes the gift of a reached level (12344)
    // into the purse; a level not reached only warns
    [Fact]
    public void TheVipPanelTakesAReachedLevelsGift()
    {
        if (A.VipLevel == 0)
        {
            Me.VipExp += A.GetVipDic(1).need_diamond; // a recharge billing credited
            GameLogic.Vip_Exc_Tw();
            Assert.True(PlayerHost.RunUntil(() => A.VipLevel == 1 && A.awardStatusNet[1].status == 1, 10));
        }
        int lv = A.VipLevel, diamonds = Coin(CoinType.Diamond);
        Assert.Equal(1, A.awardStatusNet[lv].status);
        Assert.True(MainInterface.Click("CMainWorld.upGoVIP", () => PlayerHost.Live("VipPanel") != null));
        Component vp = PlayerHost.Live("VipPanel");
        Func<string, string> label = n => ((UILabel)typeof(VipPanel).GetField(n, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(vp)).text;
        Assert.Equal(lv.ToString(), label("vipNowLevel"));
        Assert.Equal((A.GetVipDic(lv + 1).need_diamond - A.VipExc).ToString(), label("needVal"));
        Assert.True(MainInterface.Click("VipPanel.ButtonReceive", () => A.awardStatusNet[lv].status == 2 && Coin(CoinType.Diamond) > diamonds));
        Assert.Equal(diamonds + Price(A.GetVipDic(lv).award), Coin(CoinType.Diamond));

        PlayerHost.Call("VipPanel.ButtonArrow_R");
        PlayerHost.Call("VipPanel.ButtonReceive");
        Assert.NotEmpty(TextClientInfo.GetIns.GetText("500187"));
        Assert.Contains(TextClientInfo.GetIns.GetText("500187"), TimedTexts());
        Back();
    }

    // the one-yuan pack goes to billing (remark gd_yhlb); unpaid, the code warns and re-enables its buttons
    [Fact]
    public void TheOneYuanPackEndsUnpaid()
    {
        Assert.True(MainInterface.Click("CPDataUp.OnOneBuyClick", () => PlayerHost.Live("FOneBuyPanel") != null));
        FOneBuyPanel panel = (FOneBuyPanel)PlayerHost.Live("FOneBuyPanel");
        Assert.Equal(BaseConfig.GetIns.onebuy_items.Split(';').Length, panel.buyItems.Length); // the pack's goods, each shown
        Assert.True(PlayerHost.RunUntil(() => panel.buyItems.All(i => !string.IsNullOrEmpty(i.goodsname.text)), 5));
        int calls = NativeDevice.Calls.Count;
        CWarning[] before = Warnings();
        PlayerHost.Call("FOneBuyPanel.OnOkBtnClick");
        CWarning unpaid = NewWarning(before);
        Assert.NotNull(unpaid);
        Assert.Contains(NativeDevice.Calls.Skip(calls), c => c.Contains("buyProduct") && c.Contains("&gd_yhlb&"));
        Assert.True(panel.buyBtn.enabled);
        Click(unpaid, "FunctionEnter");
        PlayerHost.Call("FOneBuyPanel.OnCloseBtnClick");
    }

    // paid, the pack asks the server (12346); nothing credited yet, the code says so
    [Fact]
    public void APaidOneYuanPackNotYetCreditedSaysSo()
    {
        Assert.True(MainInterface.Click("CPDataUp.OnOneBuyClick", () => PlayerHost.Live("FOneBuyPanel") != null));
        NativeDevice.PayAnswer = "0";
        try { PlayerHost.Call("FOneBuyPanel.OnOkBtnClick"); }
        finally { NativeDevice.PayAnswer = "1"; }
        Assert.True(PlayerHost.RunUntil(() => TimedTexts().Contains("充值尚未到账！"), 10));
        Assert.Null(PlayerHost.Live("FOneBuyPanel"));
    }

    // the wish pool (12311) makes a wish (12902): its price for its goods, into the bag; the award screen shows
    // them, and its retry makes the same wish again
    [Fact]
    public void AWishPaysItsPriceForItsGoods()
    {
        WishDataClass wish = A.wishDataList[1];
        int price = wish.WishCost[0].count;
        if (Coin(CoinType.Diamond) < 2 * price) SetDiamonds(Coin(CoinType.Diamond) + 2 * price); // some left for the tests after
        Assert.True(MainInterface.Click("CPermanentUI.upLayerUp 8", () => PlayerHost.Live("UI_Wish_Module") != null));
        int goods = costClass.GetList(GameData.lotteryInfoList["1"].Split(',')[GameData.lotteryInfoTitle.IndexOf("goods")])[0].id;
        int had = Held(goods), diamonds = Coin(CoinType.Diamond);
        Assert.True(MainInterface.Click("UI_Wish_Module.ButtonWish", () => Held(goods) == had + 1 && Coin(CoinType.Diamond) == diamonds - price));
        Assert.Single(UnityEngine.Object.FindObjectsOfType<UI_Wish_AwardShow>());
        Assert.Equal("Panel_Chest", CPermanentUI.getPerInstance.getObj_Layer().name);
        Assert.True(MainInterface.Click("UI_Wish_AwardShow.Retry", () => Held(goods) == had + 2 && Coin(CoinType.Diamond) == diamonds - 2 * price));
        Back();
    }

    // the city's bag (UI_Bagpack) lays out the server's items (11501) by stack; an item opens its tips
    [Fact]
    public void TheBagShowsTheServersItems()
    {
        int had = Held(60002);
        Handlers.Give(Me, 3, 60002, 2);
        GameLogic.Bagpack_Init();
        Assert.True(PlayerHost.RunUntil(() => Held(60002) == had + 2, 5));
        Assert.True(MainInterface.Click("CPermanentUI.upLocal UI_Bagpack", () => UI_Bagpack_Script.instance != null));
        UI_Bagpack_Item slot = Row<UI_Bagpack_Item>(i => i.item != null && i.item.Id == 60002);
        Assert.Equal(had + 2, slot.item.Count);
        Click(slot, "OnClick");
        Assert.NotNull(PlayerHost.Live("UI_Item_Tips_Script"));
        Back();
    }

    // a chest (130091, a win of level 1-1 or the resident shop) opens from its tips (11304): the contents its item row lists
    // arrive and the chest panel shows them; an item with no contents is refused with the server's message
    [Fact]
    public void AChestFromTheBagOpensAndItsItemsArrive()
    {
        const int chest = 130091;
        var contents = new ItemDataClass(chest).Value;
        Assert.NotEmpty(contents);
        int had = Held(chest);                                   // a chest a level dropped may be held already
        Handlers.Give(Me, 3, chest, 1);
        GameLogic.Bagpack_Init();
        Assert.True(PlayerHost.RunUntil(() => Held(chest) > had, 5));
        int chests = Held(chest), gold = Coin(CoinType.Gold);
        var items = contents.Where(c => c.type != ItemType.Coin).ToDictionary(c => c.id, c => Held(c.id) + c.count);
        Assert.True(MainInterface.Click("CPermanentUI.upLocal UI_Bagpack", () => UI_Bagpack_Script.instance != null));
        Click(Row<UI_Bagpack_Item>(i => i.item != null && i.item.Id == chest), "OnClick");
        Assert.True(MainInterface.Click("UI_Item_Tips_Script.UseOne", () => PlayerHost.Live("UI_Wish_AwardShow") != null && Held(chest) == chests - 1));
        int goldIn = contents.Where(c => c.type == ItemType.Coin && c.id == (int)CoinType.Gold).Sum(c => c.count);
        Assert.True(PlayerHost.RunUntil(() => Coin(CoinType.Gold) == gold + goldIn, 5));
        foreach (var item in items) Assert.True(PlayerHost.RunUntil(() => Held(item.Key) == item.Value, 5));
        Back();

        int food = Held(60001);
        Assert.True(MainInterface.Click("CPermanentUI.upLocal UI_Bagpack", () => UI_Bagpack_Script.instance != null));
        Click(Row<UI_Bagpack_Item>(i => i.item != null && i.item.Id == 60001), "OnClick");
        CWarning[] before = Warnings();
        PlayerHost.Call("UI_Item_Tips_Script.UseOne");
        CWarning refused = NewWarning(before);
        Assert.NotNull(refused);
        Assert.Equal(food, Held(60001));
        Click(refused, "FunctionEnter");
        Back();
    }
}
