/*
 * Turns server award lists into grouped reward records for display while applying their effects to
 * the local player data, and drives the mail and shop request and response cycles. Each network
 * action pairs a *_Socket method with a *_NetCall or *_Response handler. The socket method
 * serializes a request and sends it through MessageManager with a protocol id and a callback. The
 * handler parses the reply, rebuilds shared collections on AttributeData.GetIns and then fires the
 * matching GameLogic.Delegate hook. Claiming mail chains these: Mail_Receive_System sends the
 * claim, and Mail_Receive_Response runs GetLottery on the awards and then calls Mail_Init to
 * reload the mail list.
 */
using UnityEngine;
using System.Collections.Generic;
using proto_file.game.dragon;

public static partial class GameLogic
{

    //***********************------------导入新奖励

    public static List<List<CReward_Data>> GetLottery(List<AwardNode> awardnodelist,bool bOnGet = false) 
    {
        // Collects one CReward_Data per recognised award, in input order. These records are later
        // bucketed by iNumType and, unless bOnGet is true, their currency entries are merged per
        // bucket.
        List<CReward_Data> list_RewardData = new  List<CReward_Data>();
         int iCointType=0;
         // Column k holds one currency: 0 gold, 1 diamond, 2 vitality, 3 expedition coin, 4
         // experience, 5 smelt and 6 smelt-adv. Row 0 is filled from Icon, row 1 from Border and
         // row 2 from Name during the first pass, and the merge pass reads them back when it
         // builds the summed records.
         string[,] sCointInfo = new string[3, 7]; //存储货币图片名，货币背景图片名，货币名字；
         // Each of these seven keeps the iNumType of the last award of its currency in the whole
         // input. The merged record for that currency copies it in every bucket, whatever that
         // bucket's own key is.
         int iGold=0;
         int iDiamond = 0;
         int iVitatiy = 0;
         int iExpilit = 0;
         int iExp = 0;
         int iSmelt = 0;
         int iSmeltAdv = 0;

         for (int i = 0; i < awardnodelist.Count; ++i)
         {
             
             // A fresh record is made for each node; node types that no case below adds leave it
             // out of list_RewardData.
             CReward_Data data=new CReward_Data();

             // award_type selects which payload is read: money for Coin, mertial for Material,
             // NormalItem and BattleItem, and pet for Pet.
             switch ((ItemType)awardnodelist[i].award_type)
             {
                 case ItemType.Coin:
                     {
                         // The balance in GameData.me.Coins is raised before the display record is
                         // built, so listeners see the new total when RefreshMoney fires at the
                         // end.
                         if (GameData.me.Coins.ContainsKey((CoinType)awardnodelist[i].money.mid))
                         {
                             GameData.me.Coins[(CoinType)awardnodelist[i].money.mid].Count += awardnodelist[i].money.val;
                            
                         }
                         iCointType = awardnodelist[i].money.mid;
                         data.iTemType = ItemType.Coin;
                         // Only the seven currencies below produce a record; any other coin id
                         // still updates the balance above but yields no entry.
                         switch ((CoinType)iCointType)
                         {
                                //如果是金币
                             case CoinType.Gold:
                                 {

                                     data.iType = CoinType.Gold;
                                     // The bucket key is origin modulo 100, so origin 103 and
                                     // origin 3 both land in bucket 3.
                                     data.iNumType = awardnodelist[i].origin % 100;
                                     iGold = data.iNumType;
                                     // iNumCount is the amount awarded by this node, not the
                                     // resulting balance.
                                     data.iNumCount = awardnodelist[i].money.val;
                                     sCointInfo[0, 0] = GameData.me.Coins[(CoinType)awardnodelist[i].money.mid].Icon;
                                     data.sNum = GameData.me.Coins[(CoinType)awardnodelist[i].money.mid].Name;
                                     sCointInfo[2, 0] = data.sNum;
                                     data.sIcon = sCointInfo[0, 0];
                                     sCointInfo[1, 0] = GameData.me.Coins[(CoinType)awardnodelist[i].money.mid].Border;
                                     data.sIconBack = sCointInfo[1, 0];
                                     // The same record shape repeats for each currency below, each
                                     // writing its own column of sCointInfo.
                                     list_RewardData.Add(data);
                                     break;
                                 }
                                //如果是钻石
                             case CoinType.Diamond:
                                 {
                                     data.iType = CoinType.Diamond;
                                     data.iNumType = awardnodelist[i].origin % 100;
                                     iDiamond = data.iNumType;
                                     data.iNumCount = awardnodelist[i].money.val;
                                     sCointInfo[0, 1] = GameData.me.Coins[(CoinType)awardnodelist[i].money.mid].Icon;
                                     data.sNum = GameData.me.Coins[(CoinType)awardnodelist[i].money.mid].Name;
                                     sCointInfo[2, 1] = data.sNum;
                                     data.sIcon = sCointInfo[0, 1];
                                     sCointInfo[1, 1] = GameData.me.Coins[(CoinType)awardnodelist[i].money.mid].Border;
                                     data.sIconBack = sCointInfo[1, 1];
                                     list_RewardData.Add(data);
                                     break;
                                 }
                                //如果是体力
                             case CoinType.Vitality:
                                 {
                                     data.iType = CoinType.Vitality;
                                     data.iNumType = awardnodelist[i].origin % 100;
                                     iVitatiy = data.iNumType;
                                     data.iNumCount = awardnodelist[i].money.val;
                                     sCointInfo[0, 2] = GameData.me.Coins[(CoinType)awardnodelist[i].money.mid].Icon;
                                     data.sNum = GameData.me.Coins[(CoinType)awardnodelist[i].money.mid].Name;
                                     sCointInfo[2, 2] = data.sNum;
                                     data.sIcon = sCointInfo[0, 2];
                                     sCointInfo[1, 2] = GameData.me.Coins[(CoinType)awardnodelist[i].money.mid].Border;
                                     data.sIconBack = sCointInfo[1, 2];
                                     list_RewardData.Add(data);
                                     break;
                                 }
                                //如果是竞技点
                             case CoinType.ExpedetionCoin:
                                 {

                                     data.iType = CoinType.ExpedetionCoin;
                                     data.iNumType = awardnodelist[i].origin % 100;
                                     iExpilit = data.iNumType;
                                     data.iNumCount = awardnodelist[i].money.val;
                                     sCointInfo[0, 3] = GameData.me.Coins[(CoinType)awardnodelist[i].money.mid].Icon;
                                     data.sNum = GameData.me.Coins[(CoinType)awardnodelist[i].money.mid].Name;
                                     sCointInfo[2, 3] = data.sNum;
                                     data.sIcon = sCointInfo[0, 3];
                                     sCointInfo[1, 3] = GameData.me.Coins[(CoinType)awardnodelist[i].money.mid].Border;
                                     data.sIconBack = sCointInfo[1, 3];
                                     list_RewardData.Add(data);
                                     break;
                                 }
                                //如果是玩家经验
                             case CoinType.Experience:
                                 {
                                     data.iType = CoinType.Experience;
                                     data.iNumType = awardnodelist[i].origin % 100;
                                     iExp = data.iNumType;
                                     data.iNumCount = awardnodelist[i].money.val;
                                     // Logs the awarded amount next to the experience total
                                     // currently held by AttributeData.
                                     Debuger.Log("经验：" + data.iNumCount + " " + AttributeData.GetIns.Coins[CoinType.Experience].Count);
                                     sCointInfo[0, 4] = GameData.me.Coins[(CoinType)awardnodelist[i].money.mid].Icon;
                                     data.sNum = GameData.me.Coins[(CoinType)awardnodelist[i].money.mid].Name;
                                     sCointInfo[2, 4] = data.sNum;

                                     data.sIcon = sCointInfo[0, 4];
                                     sCointInfo[1, 4] = GameData.me.Coins[(CoinType)awardnodelist[i].money.mid].Border;
                                     data.sIconBack = sCointInfo[1, 4];
                                     list_RewardData.Add(data);
                                     break;
                                 }
                                 //如果是熔炼点数
                             case CoinType.Smelt:
                                 {

                                     data.iType = CoinType.Smelt;
                                     data.iNumType = awardnodelist[i].origin % 100;
                                     iSmelt = data.iNumType;
                                     data.iNumCount = awardnodelist[i].money.val;
                                     sCointInfo[0, 5] = GameData.me.Coins[(CoinType)awardnodelist[i].money.mid].Icon;
                                     data.sNum = GameData.me.Coins[(CoinType)awardnodelist[i].money.mid].Name;
                                     sCointInfo[2, 5] = data.sNum;
                                     data.sIcon = sCointInfo[0, 5];
                                     sCointInfo[1, 5] = GameData.me.Coins[(CoinType)awardnodelist[i].money.mid].Border;
                                     data.sIconBack = sCointInfo[1, 5];
                                     list_RewardData.Add(data);
                                     break;
                                 }
                                //如果是水晶
                             case CoinType.SmeltAdv:
                                 {
                                     data.iType = CoinType.SmeltAdv;
                                     data.iNumType = awardnodelist[i].origin % 100;
                                     iSmeltAdv = data.iNumType;
                                     data.iNumCount = awardnodelist[i].money.val;
                                     sCointInfo[0, 6] = GameData.me.Coins[(CoinType)awardnodelist[i].money.mid].Icon;
                                     data.sNum = GameData.me.Coins[(CoinType)awardnodelist[i].money.mid].Name;
                                     sCointInfo[2, 6] = data.sNum;
                                     data.sIcon = sCointInfo[0, 6];
                                     sCointInfo[1, 6] = GameData.me.Coins[(CoinType)awardnodelist[i].money.mid].Border;
                                     data.sIconBack = sCointInfo[1, 6];
                                     list_RewardData.Add(data);
                                     break;
                                 }
                         }
                        break;
                     }
                 case ItemType.Material:
                     // Only awards with origin below 100 are written into the inventory through
                     // MertialInitFromServer; higher origins are still shown, but are not
                     // registered here.
                     if (awardnodelist[i].origin < 100)
                     {
                         MertialInitFromServer(new MertialInfo[] { awardnodelist[i].mertial });
                     }
                     // Display fields come from the item definition looked up by props_id, while
                     // amount and unique id come from the node itself.
                     ItemDataClass item = new ItemDataClass(awardnodelist[i].mertial.props_id);
                     data.iTemType = ItemType.Material;
                     data.iType = CoinType.Unknown;
                     data.sIcon = item.Icon;
                     data.sNum = item.Name;
                     data.iNumCount = awardnodelist[i].mertial.props_amount;
                     data.sIconBack = item.Border;
                     data.iNumType = awardnodelist[i].origin % 100;
                     data.id = item.Id;
                     data.lData_ID = awardnodelist[i].mertial.unique_id;
                     list_RewardData.Add(data);
                     break;
                 case ItemType.NormalItem:
                     if (awardnodelist[i].origin < 100)
                     {
                         List<ItemDataClass> list = MertialInitFromServer(new MertialInfo[] { awardnodelist[i].mertial });
                     }
                     ItemDataClass item2 = new ItemDataClass(awardnodelist[i].mertial.props_id);
                     data.iTemType = ItemType.NormalItem;
                     // Items carry CoinType.Unknown, so the merge pass copies them through
                     // untouched.
                     data.iType = CoinType.Unknown;
                     data.sIcon = item2.Icon;
                     data.sNum = item2.Name;
                     data.iNumCount = awardnodelist[i].mertial.props_amount;
                     data.sIconBack = item2.Border;
                     data.iNumType = awardnodelist[i].origin % 100;
                     data.id = item2.Id;
                     data.lData_ID = awardnodelist[i].mertial.unique_id;
                     list_RewardData.Add(data);
                     // Receiving an item whose use type is DragonItem calls Dragon_Init after the
                     // record has been added.
                     if (item2.Use_type == ItemUseType.DragonItem)
                     {
                         Dragon_Init();
                     }
                     break;
                 case ItemType.BattleItem:
                     if (awardnodelist[i].origin < 100)
                     {
                         MertialInitFromServer(new MertialInfo[] { awardnodelist[i].mertial });
                     }
                     ItemDataClass item1 = new ItemDataClass(awardnodelist[i].mertial.props_id);
                     data.iTemType = ItemType.BattleItem;
                     data.iType = CoinType.Unknown;
                     data.sIcon = item1.Icon;
                     data.sNum = item1.Name;
                     data.iNumCount = awardnodelist[i].mertial.props_amount;
                     data.sIconBack = item1.Border;
                     // The raw origin is stored here rather than origin % 100; the grouping below
                     // keeps only values 0 through 10.
                     data.iNumType = awardnodelist[i].origin;
                     data.id = item1.Id;
                     data.lData_ID = awardnodelist[i].mertial.unique_id;
                     list_RewardData.Add(data);
                     break;
                 case ItemType.Equipment:
       
                     break;
                 case ItemType.Pet:
                     {
                         data.iTemType = ItemType.Pet;
                         data.iType = CoinType.Unknown;
                         // The pet is built from the node's pet fields and added through AddPet
                         // for every Pet award, whatever its origin. Its record always counts 1
                         // and uses border index 0.
                         DataObjectCalss_Pet item3 = new DataObjectCalss_Pet(awardnodelist[i].pet.unid, awardnodelist[i].pet.petid, awardnodelist[i].pet.quality, awardnodelist[i].pet.maxqua, awardnodelist[i].pet.level, awardnodelist[i].pet.exp, awardnodelist[i].pet.pos, 1);
                         AddPet(item3);
                         data.sIcon = item3.petHeadInfo_id;
                         data.sNum = item3.petName;
                         
                         data.sIconBack = GameLogic.Client.GetItemBorderSpriteName(0);
                         data.iNumCount = 1;
                         data.iNumType = awardnodelist[i].origin;
                         data.id = item3.pId;
                         data.lData_ID = item3.uId;
                         data.iQualityID = item3.quality_lv;
                         data.sPh_Num9 = item3.quality_type;
                         // isNew carries the server's newpet flag into the record.
                         data.isNew = awardnodelist[i].newpet;
                         list_RewardData.Add(data);
                     }
                     break;
             }

         }

         // Buckets records by iNumType 0 through 10 in ascending order, keeping input order within
         // a bucket. Empty buckets are skipped, and records with any other iNumType appear in no
         // bucket. Example: iNumType values 2, 0, 2 give the buckets [0] and [2, 2].
         List<List<CReward_Data>> NewList = new List<List<CReward_Data>>();
         for (int j = 0; j < 11; j++)
         {
             List<CReward_Data> list = new List<CReward_Data>();
             for (int m = 0; m < list_RewardData.Count; m++)
             {
                 if (list_RewardData[m].iNumType == j)
                 {
                     list.Add(list_RewardData[m]);

                 }

             }
             if (list.Count > 0)
             {
                 NewList.Add(list);
             }
         }
         // RefreshMoney is raised before the bOnGet branch, so both return paths notify listeners
         // of the balance changes made above.
         if (GameLogic.Delegate.RefreshMoney != null)
             GameLogic.Delegate.RefreshMoney();
         // With bOnGet true, the buckets are returned unmerged, with one record per currency
         // award.
         if(bOnGet)
         {
             return NewList;
         }
         // Merge pass: in each bucket, non-currency records keep their order. One summed record
         // per currency then follows, in the fixed order gold, diamond, vitality, expedition coin,
         // experience, smelt, smelt-adv.
         List<List<CReward_Data>> listAll = new List<List<CReward_Data>>();
         for (int i1 = 0; i1 < NewList.Count; ++i1)
         {
             //兑换货币   
            int Gold = 0;
            int Diamond = 0;
            int Vitality = 0;
            int Expilit = 0;
            int Exp = 0;
            int Smelt = 0;
            int SmeltAdv = 0;
            List<CReward_Data> list_reward=NewList[i1];
                 List<CReward_Data> lsit_rewardTempCoin = new List<CReward_Data>();
            for (int j1 = 0; j1 < list_reward.Count; ++j1)
            {
                // Records are switched on iType; items and pets all carry CoinType.Unknown, which
                // sends them to the output list unchanged.
                switch (list_reward[j1].iType)
                {
                    //兑换金币
                    case CoinType.Gold:
                        {
                            // If the first pass stored a null icon for this currency, a
                            // placeholder string is put in its place before the merged record
                            // reads it; the other currencies below do the same with their own
                            // column.
                            if (sCointInfo[0, 0] == null)
                            {

                                sCointInfo[0, 0] = "1";
                            }
                            // Example: gold records of 50 and 30 in the same bucket give Gold 80
                            // and a single merged gold record below.
                            Gold += list_reward[j1].iNumCount;
                         
                            break;
                        }
                   
                    //兑换钻石
                   
                    case CoinType.Diamond:
                       {
                          
                            if (sCointInfo[0, 1] == null)
                            {
                                sCointInfo[0, 1] = "2";
                            }
                            Diamond += list_reward[j1].iNumCount;
                            
                            break;
                       }
                    //兑换体力
                    case CoinType.Vitality:
                       {
                            
                            if (sCointInfo[0, 2] == null) {

                                sCointInfo[0, 2] = "3" ;
                               
                            
                            }
                           Vitality += list_reward[j1].iNumCount;
                            
                            break;
                       }
                    //兑换竞技点
                    case CoinType.ExpedetionCoin:
                       {
                            
                            if (sCointInfo[0, 3] == null)
                            {
                                sCointInfo[0, 3] = "4";
                            }
                            Expilit += list_reward[j1].iNumCount;
                          
                            break;
                       }
                    //兑换经验
                    case CoinType.Experience:
                       {
                           
                            if (sCointInfo[0, 4] == null)
                            {
                                sCointInfo[0, 4] = "5";
                            }
                            Exp += list_reward[j1].iNumCount;
                            
                            break;
                       }
                    //熔炼点数
                  
                    case CoinType.Smelt:
                        {
                            
                            if (sCointInfo[0, 5] == null)
                            {

                                sCointInfo[0, 5] = "6";
                            }
                            Smelt += list_reward[j1].iNumCount;
                          
                            break;
                        }
                    //兑换水晶
                    case CoinType.SmeltAdv:
                        {
                          
                             if (sCointInfo[0, 6] == null)
                            {
                                sCointInfo[0, 6] = "7";
                            }
                            SmeltAdv += list_reward[j1].iNumCount;
                          
                            break;
                        }
                    case CoinType.Unknown:
                        {
                            lsit_rewardTempCoin.Add(list_reward[j1]);
                            break;
                        }
                 }
             }



             // A currency whose amounts in this bucket sum to zero gets no merged record. A bucket
             // holding only such records ends up as an empty list in listAll.
             if (Gold != 0)
             {
                 CReward_Data dataGold = new CReward_Data();
                 dataGold.iTemType = ItemType.Coin;
                 dataGold.iType = CoinType.Gold;
                 dataGold.sIcon = sCointInfo[0, 0];
                 dataGold.iNumCount = Gold;
                 dataGold.iNumType = iGold;
                 dataGold.sIconBack = sCointInfo[1, 0];
                 dataGold.sNum = sCointInfo[2, 0];
                 lsit_rewardTempCoin.Add(dataGold);
             }
             if (Diamond != 0)
             {
                 CReward_Data dataDiamond = new CReward_Data();
                 dataDiamond.iTemType = ItemType.Coin;
                 dataDiamond.iType = CoinType.Diamond;
                 dataDiamond.sIcon = sCointInfo[0, 1];
                 dataDiamond.iNumCount = Diamond;
                 dataDiamond.iNumType = iDiamond;
                 dataDiamond.sIconBack = sCointInfo[1, 1];
                 dataDiamond.sNum = sCointInfo[2, 1];
                 lsit_rewardTempCoin.Add(dataDiamond);
             }
             if (Vitality != 0)
             {
                 CReward_Data dataVitality = new CReward_Data();
                 dataVitality.iTemType = ItemType.Coin;
                 dataVitality.iType = CoinType.Vitality;
                 dataVitality.sIcon = sCointInfo[0, 2];
                 dataVitality.iNumCount = Vitality;
                 dataVitality.iNumType = iVitatiy;
                 dataVitality.sIconBack = sCointInfo[1, 2];
                 dataVitality.sNum = sCointInfo[2, 2];
                 lsit_rewardTempCoin.Add(dataVitality);
             }
             if (Expilit != 0)
             {
                 CReward_Data dataExpilit = new CReward_Data();
                 dataExpilit.iTemType = ItemType.Coin;
                 dataExpilit.iType = CoinType.ExpedetionCoin;
                 dataExpilit.sIcon = sCointInfo[0, 3];
                 dataExpilit.iNumCount = Expilit;
                 dataExpilit.iNumType = iExpilit;
                 dataExpilit.sIconBack = sCointInfo[1, 3];
                 dataExpilit.sNum = sCointInfo[2, 3];
                 lsit_rewardTempCoin.Add(dataExpilit);
             }
             if (Exp != 0)
             {
                 CReward_Data dataExp = new CReward_Data();
                 dataExp.iTemType = ItemType.Coin;
                 dataExp.iType = CoinType.Experience;
                 dataExp.sIcon = sCointInfo[0, 4];
                 dataExp.iNumCount = Exp;
                 dataExp.iNumType = iExp;
                 dataExp.sIconBack = sCointInfo[1, 4];
                 dataExp.sNum = sCointInfo[2, 4];
                 lsit_rewardTempCoin.Add(dataExp);
             }
             if (Smelt != 0)
             {
                 CReward_Data dataSmelt = new CReward_Data();
                 dataSmelt.iTemType = ItemType.Coin;
                 dataSmelt.iType = CoinType.Smelt;
                 dataSmelt.sIcon = sCointInfo[0, 5];
                 dataSmelt.iNumCount = Smelt;
                 dataSmelt.iNumType = iSmelt;
                 dataSmelt.sIconBack = sCointInfo[1, 5];
                 dataSmelt.sNum = sCointInfo[2, 5];
                 lsit_rewardTempCoin.Add(dataSmelt);
             }
             if (SmeltAdv != 0)
             {
                 CReward_Data dataSmeltAdv = new CReward_Data();
                 dataSmeltAdv.iTemType = ItemType.Coin;
                 dataSmeltAdv.iType = CoinType.SmeltAdv;
                 dataSmeltAdv.sIcon = sCointInfo[0, 6];
                 dataSmeltAdv.iNumCount = SmeltAdv;
                 dataSmeltAdv.iNumType = iSmeltAdv;
                 dataSmeltAdv.sIconBack = sCointInfo[1, 6];
                 dataSmeltAdv.sNum = sCointInfo[2, 6];
                 lsit_rewardTempCoin.Add(dataSmeltAdv);
             }

             // Every bucket yields exactly one list, so listAll has the same count and order as
             // NewList.
             listAll.Add(lsit_rewardTempCoin);

         }
         

        return listAll;
    }

    
    //**************-------------邮件系统
    public static void Mail_Init()
    {
        // Requests the full mail list with protocol 12201; Mail_List_NetCall rebuilds the local
        // mail data from the reply.
        Mail_List_Socket(12201, new NetCall(Mail_List_NetCall));
    }
    public static void Mail_Receive_System(int kind,string uuid)
    {
        // Kind 2 is checked against the friend mail id list and kind 1 against the system list.
        // When the matching list is empty, a no-mail notice is shown and no request is sent. Any
        // other kind skips both checks.
        if (AttributeData.GetIns.friMailIdList.Count == 0 && kind == 2)
        {
            CPermanentUI.getPerInstance.newWarningLayer("當前沒有郵件", WarningLayerID.Determine, null, null, null);
            return;
        }
        if (AttributeData.GetIns.sysMailIdList.Count == 0 && kind == 1)
        {
            CPermanentUI.getPerInstance.newWarningLayer("當前沒有郵件", WarningLayerID.Determine, null, null, null);
            return;
        }
        // The request carries both kind and uuid; Mail_Receive_Socket also stores kind for the
        // response handler.
        Mail_Receive_Socket(12202, kind, uuid, new NetCall(Mail_Receive_Response));

    }
    public static void CreateMailInfo(string uuid)
    {
        // Opens the mail detail layer, passing the uuid under the key MailId.
        CPermanentUI.getPerInstance.newDynamicLayer("MailItemInfo", false, "MailId", uuid);
    }

    private static void Mail_List_Socket(int proid, NetCall nc)
    {
        // The request body is a default MailsResponse with no fields set.
        MailsResponse ack_data = new MailsResponse();
        byte[] msg = null;

        msg = Serialize.GetProtocolBuffer<MailsResponse>(ack_data);
        MessageManager.instance.SendMessageToGameSvr(proid, msg, nc, true);
    }
    private static void Mail_List_NetCall(byte[] msg)
    {
        // A reply that fails to parse leaves the mail data as it was, but the prompt below is
        // still updated.
        proto_file.game.dragon.MailsResponse ack_data = Serialize.GetByteBuffer<proto_file.game.dragon.MailsResponse>(msg);
        if (ack_data != null)
        {
            // ClearMailSet runs before refilling, so the mail data is rebuilt from this reply.
            AttributeData.GetIns.ClearMailSet();
            foreach (MailInfo item in ack_data.sys_mails)
            {
                MailDataClass data = new MailDataClass();
                data.uuId = item.uuid;
                data.title = item.title;
                data.content = item.text;
                data.fromName = item.from_name;
                data.sendTime = item.send_time;
                data.mailItems = item.items;
                data.isRead = item.is_read;
                data.mailId = item.mail_id;

                //如果是配置邮件
                if (data.mailId != 0)
                {
                    // A mail with a nonzero mailId is looked up in GameData.mailInfoList by its id
                    // string. System mails whose id is missing there are skipped and not stored at
                    // all.
                    if(GameData.mailInfoList.ContainsKey(data.mailId.ToString()))
                    {
                    string[] strArrTemp;
                    // The config entry is a comma-separated line. Field 0 is a flag read with
                    // int.Parse, field 1 is the sender, field 2 is the title, and fields 3 onward
                    // are appended to the server text with their commas dropped. At least four
                    // fields are needed, and a flag of 0 keeps the server values. Example: fields
                    // 1, Guild, Reward, Hi and there set the sender to Guild and the title to
                    // Reward, and append Hithere.
                    strArrTemp = GameData.mailInfoList[data.mailId.ToString()].Split(',');
                    if (strArrTemp.Length > 3)
                    {
                        if (int.Parse(strArrTemp[0]) != 0)
                        {
                            data.fromName = strArrTemp[1];
                            data.title = strArrTemp[2];
                            for (int i = 3; i < strArrTemp.Length; ++i)
                            {
                                data.content += strArrTemp[i];
                            }
                            // Literal backslash-n pairs become real line breaks. This replacement
                            // runs over the whole content, server text included.
                            data.content = data.content.Replace("\\n", "\n");
                        }

                    } 
                    }
                    else
                    {
                        continue;
                    }

                }
                // Attachments are split by item_type: type 1 becomes a MailCoinInfo in coinList,
                // and every other type becomes a ListItemInfo in propList that keeps its type.
                data.propList = new List<ListItemInfo>();
                data.coinList = new List<MailCoinInfo>();
                for (int i = 0; i < data.mailItems.Count; i++)
                {
                    if (data.mailItems[i].item_type == 1)
                    {
                        MailCoinInfo coinData = new MailCoinInfo();
                        coinData.id = data.mailItems[i].item_id;
                        coinData.count = data.mailItems[i].item_amount;
                        data.coinList.Add(coinData);
                    }
                    else
                    {
                        ListItemInfo goodInfo = new ListItemInfo();
                        goodInfo.type = data.mailItems[i].item_type;
                        goodInfo.id = data.mailItems[i].item_id;
                        goodInfo.num = data.mailItems[i].item_amount;
                        data.propList.Add(goodInfo);
                    }
                }

                // The mail is stored by uuid, and its uuid is appended to sysMailIdList, which
                // Mail_Receive_System checks for emptiness.
                AttributeData.GetIns.systemMailDic.Add(item.uuid, data);
                AttributeData.GetIns.sysMailIdList.Add(data.uuId);
            }

            foreach (MailInfo item in ack_data.friend_mails)
            {
                MailDataClass data = new MailDataClass();
                data.uuId = item.uuid;
                data.title = item.title;
                data.content = item.text;
                data.fromName = item.from_name;
                data.sendTime = item.send_time;
                data.mailItems = item.items;
                data.isRead = item.is_read;
                data.mailId = item.mail_id;

                //如果是配置邮件
                if (data.mailId != 0)
                {
                    // Friend mails follow the same config rules; a nonzero mailId missing from
                    // mailInfoList skips the mail.
                    if (!GameData.mailInfoList.ContainsKey(data.mailId.ToString()))
                    {
                        continue;
                    }
                    string[] strArrTemp;
                    strArrTemp = GameData.mailInfoList[data.mailId.ToString()].Split(',');
                    if (strArrTemp.Length > 3)
                    {
                        if (int.Parse(strArrTemp[0]) != 0)
                        {
                            data.fromName = strArrTemp[1];
                            data.title = strArrTemp[2];
                            for (int i = 3; i < strArrTemp.Length; ++i)
                            {
                                data.content += strArrTemp[i];
                            }
                            data.content = data.content.Replace("\\n", "\n");
                        }

                    }

                }
                data.propList = new List<ListItemInfo>();
                data.coinList = new List<MailCoinInfo>();
                for (int i = 0; i < data.mailItems.Count; i++)
                {
                    if (data.mailItems[i].item_type == 1)
                    {
                        MailCoinInfo coinData = new MailCoinInfo();
                        coinData.id = data.mailItems[i].item_id;
                        coinData.count = data.mailItems[i].item_amount;
                        data.coinList.Add(coinData);
                    }
                    else
                    {
                        ListItemInfo goodInfo = new ListItemInfo();
                        goodInfo.type = data.mailItems[i].item_type;
                        goodInfo.id = data.mailItems[i].item_id;
                        goodInfo.num = data.mailItems[i].item_amount;
                        data.propList.Add(goodInfo);
                    }
                }

                // Friend mails go to friendMailDic and friMailIdList, which the kind 2 check in
                // Mail_Receive_System reads.
                AttributeData.GetIns.friendMailDic.Add(item.uuid, data);
                AttributeData.GetIns.friMailIdList.Add(data.uuId);
            }
            // physical_times is copied from the reply after both mail loops.
            AttributeData.GetIns.physical_times = ack_data.physical_times;

        }
        // Runs whether or not the reply parsed. The mail prompt and the Email spoke state depend
        // on whether GameData.me holds any system or friend mail id: state 0 with the prompt set
        // when there is mail, and -1 with the prompt removed when there is none.
        if (GameData.me.sysMailIdList.Count > 0 || GameData.me.friMailIdList.Count > 0)
        {
            AttributeData.GetIns.SetSpokesState(SpokesModule.Email, 0);
            CPermanentUI.getPerInstance.setPromptType(Prompt_ID.mail);
        }
        else
        {
            AttributeData.GetIns.SetSpokesState(SpokesModule.Email, -1);
            CPermanentUI.getPerInstance.deletPromt(Prompt_ID.mail);
        }         
        // Mail_Net_Prepared is raised last, after the data and the prompt are updated.
        if (GameLogic.Delegate.Mail_Net_Prepared != null)
            GameLogic.Delegate.Mail_Net_Prepared();

    }
    private static void Mail_Receive_Response(byte[] msg)
    {
        proto_file.game.dragon.ReadResponse ack_data = Serialize.GetByteBuffer<proto_file.game.dragon.ReadResponse>(msg);
        if (ack_data != null)
        {
            // Claimed awards go through GetLottery with coin merging, which also applies them to
            // local data; GetAllMoney follows.
            List<List<CReward_Data>> listAll = GetLottery(ack_data.awards, false);
            GetAllMoney();

            // Mail_Init then requests the mail list again, so the claimed mails and the prompt are
            // rebuilt from the next reply.
            Mail_Init();
            // mailReceiveKind was stored by Mail_Receive_Socket. Kinds 1 and 2 show a single
            // completion notice whose callback is upMainLevelLayerUp. Other kinds show the reward
            // dialog with the grouped rewards, and only when at least one group exists.
            if (AttributeData.GetIns.mailReceiveKind == 1 || AttributeData.GetIns.mailReceiveKind == 2)
            {
                CPermanentUI.getPerInstance.newWarningLayer("郵件已全部領取", WarningLayerID.Determine, CPermanentUI.getPerInstance.upMainLevelLayerUp, null, null);
            }
            else
            {
                if (listAll.Count > 0)
                {
                    CPermanentUI.getPerInstance.newWarningLayer("系统提示", WarningLayerID.Reward, null, null, listAll);
                }
            }
        }
    }
    private static void Mail_Receive_Socket(int proid, int kind, string uuid, NetCall nc)
    {
        // Stored before sending, so Mail_Receive_Response can choose its dialog.
        AttributeData.GetIns.mailReceiveKind = kind;
        proto_file.game.dragon.ReadRequest ack_data = new proto_file.game.dragon.ReadRequest();
        byte[] msg = null;

        ack_data.kind = kind;
        ack_data.uuid = uuid;
        msg = Serialize.GetProtocolBuffer<proto_file.game.dragon.ReadRequest>(ack_data);
        MessageManager.instance.SendMessageToGameSvr(proid, msg, nc, true);
    }
    public static void setMailPrompt()
    {
       
        // Applies the same prompt and spoke-state rule as the end of Mail_List_NetCall, without a
        // network request.
        if (GameData.me.sysMailIdList.Count > 0 || GameData.me.friMailIdList.Count > 0)
        {
                CPermanentUI.getPerInstance.setPromptType(Prompt_ID.mail);
                AttributeData.GetIns.SetSpokesState(SpokesModule.Email, 0);
        }
        else
        {   
                CPermanentUI.getPerInstance.deletPromt(Prompt_ID.mail);
                AttributeData.GetIns.SetSpokesState(SpokesModule.Email, -1);
        }
    }

    //*********-----------商城系统
    public static void MallsLimit_Init()
    {
        // Requests the limited-time goods list with protocol 12010; MallsLimit_NetCall handles the
        // reply.
        MallsLimit_List_Socket(12010, new NetCall(MallsLimit_NetCall));
    }
    public static void Malls_Net_Buy(int unid, int count, EMallsType goodsType, List<costClass> list)
    {
        ItemClassBase errormsg = null;
        // Cost is checked locally before any request. On a shortfall, the notice names the short
        // resource, confirming it opens that resource's Link layer, and no purchase request is
        // sent.
        if(!Client.CheckCostEnough(list,out errormsg))
        {
            CPermanentUI.getPerInstance.newWarningLayer(errormsg.Name+TextClientInfo.GetIns.GetText("100001"), WarningLayerID.Determine, () => { CPermanentUI.getPerInstance.upLayerUp(errormsg.Link); }, null, null);
            return;
        }
      
        // Each shop type plays the same sound and sends its own request: limited uses 12011, magic
        // uses 12013 and expedition uses 12016. Resident goes through BuyShopResident_Net with
        // unid only, so count is not passed. Other shop types do nothing after the cost check.
        if (goodsType == EMallsType.malls_limit)
        {
            CPermanentUI.getPerInstance.upSound("doenme");
            MallsLimit_Buy_Socket(12011, unid, count, new NetCall(MallsLimit_Buy_NetCall));
        }
        else if (goodsType == EMallsType.malls_magic)
        {   
            CPermanentUI.getPerInstance.upSound("doenme");
            MallsMagic_Buy_Socket(12013, unid, count, new NetCall(MallsMagic_Buy_NetCall));
        }
        else if (goodsType == EMallsType.malls_resident)
        {
            CPermanentUI.getPerInstance.upSound("doenme");
            BuyShopResident_Net(unid);
        }
        else if(goodsType==EMallsType.malls_expedition)
        {
            CPermanentUI.getPerInstance.upSound("doenme");
            MallsExpedition_Buy_Socket(12016, unid, count, new NetCall(MallsExpedition_Buy_NetCall));
        }
    }
    public static void MallsMagic_Init()
    {
        // Requests the magic shop list with protocol 12012; MallsMagic_NetCall handles the reply.
        MallsMagic_List_Socket(12012, new NetCall(MallsMagic_NetCall));
    }
    public static void MallsExpedition_Init()
    {
        // Requests the expedition shop list with protocol 12015.
        MallsExpedition_List_Socket(12015, new NetCall(MallsExpedition_NetCall));
    }
    public static void CreatePreviewPackPanel()
    {
        // Each of these three panel openers creates its layer by name with no extra parameters.
        CPermanentUI.getPerInstance.newDynamicLayer("PreviewPackPanel", false, null, null);

    }
    public static void CreatePreviewSinglePanel()
    {
        CPermanentUI.getPerInstance.newDynamicLayer("PreviewSinglePanel", false, null, null);
    }
    public static void CreateMallsSellPanel()
    {   
        CPermanentUI.getPerInstance.newDynamicLayer("MallsSellPanel", false, null, null);
    }
    public static void OpenMalls_Limit()
    {
        // The created layer's MallsPanel component is switched to its limited-goods view with
        // ShowLimit right after creation.
        GameObject obj = CPermanentUI.getPerInstance.newDynamicLayer("MallsPanel", false, null, null);
        MallsPanel mallPanel = obj.GetComponent<MallsPanel>();
        mallPanel.ShowLimit();
    }
    private static void MallsLimit_List_Socket(int proid, NetCall nc)
    {
        // As with the mail list, the request body is a default TimeLimitGoodsResponse with no
        // fields set.
        proto_file.game.dragon.TimeLimitGoodsResponse ack_data = new TimeLimitGoodsResponse();
        byte[] msg = null;
        msg = Serialize.GetProtocolBuffer<proto_file.game.dragon.TimeLimitGoodsResponse>(ack_data);
        MessageManager.instance.SendMessageToGameSvr(proid, msg, nc, true);
    }
    private static void MallsLimit_NetCall(byte[] msg)
    {
        // A reply that fails to parse leaves the limited shop data unchanged and fires no
        // delegate.
        proto_file.game.dragon.TimeLimitGoodsResponse ack_data = Serialize.GetByteBuffer<proto_file.game.dragon.TimeLimitGoodsResponse>(msg);
        if (ack_data != null)
        {
            // The goods map, keyed by unid, and the id list are cleared before refilling, so both
            // match the reply.
            AttributeData.GetIns.limitNet.Clear();
            AttributeData.GetIns.myLimitUnidList.Clear();
            foreach (TimeLimitGoods item in ack_data.goodslist)
            {
                LimitNetInfo goods = new LimitNetInfo();
                goods.unid = item.unid;
                goods.goods_id = item.goods_id;
                goods.starttime = item.starttime;
                goods.endtime = item.endtime;
                goods.last_count = item.last_count;

                AttributeData.GetIns.limitNet.Add(goods.unid, goods);
                AttributeData.GetIns.myLimitUnidList.Add(goods.unid);
                // The shop_type_0 and shopAll prompts are removed inside the loop, so this happens
                // only when the reply lists at least one goods entry.
                CPermanentUI.getPerInstance.deletPromt(Prompt_ID.shop_type_0);
                CPermanentUI.getPerInstance.deletPromt(Prompt_ID.shopAll);
            }
            if (GameLogic.Delegate.MallsLimit_Net_Prepared != null)
                GameLogic.Delegate.MallsLimit_Net_Prepared();
        }
    }
    private static void MallsLimit_Buy_Socket(int proid, int goodId, int count, NetCall nc)
    {
        proto_file.game.dragon.OperateBuyRequest ask_data = new OperateBuyRequest();
        byte[] msg = null;
        // id carries the goods unid passed in from Malls_Net_Buy.
        ask_data.id = goodId;
        ask_data.count = count;
        msg = Serialize.GetProtocolBuffer<proto_file.game.dragon.OperateBuyRequest>(ask_data);
        MessageManager.instance.SendMessageToGameSvr(proid, msg, nc, true);
    }
    private static void MallsLimit_Buy_NetCall(byte[] msg)
    {
        proto_file.game.dragon.TimeLimitBuyResponse ack_data = Serialize.GetByteBuffer<proto_file.game.dragon.TimeLimitBuyResponse>(msg);
        if (ack_data != null)
        {
            // The reply carries one goods record. The indexer replaces the existing entry for that
            // unid, or adds it, without a full reload. myLimitUnidList is left unchanged.
            if (ack_data.goodslist != null)
            {
                LimitNetInfo goods = new LimitNetInfo();
                goods.unid = ack_data.goodslist.unid;
                goods.goods_id = ack_data.goodslist.goods_id;
                goods.starttime = ack_data.goodslist.starttime;
                goods.endtime = ack_data.goodslist.endtime;
                goods.last_count = ack_data.goodslist.last_count;
                AttributeData.GetIns.limitNet[goods.unid] = goods;
            }
            // After the purchase notice, MallsLimit_Net_Prepared fires and then Bagpack_Init is
            // called.
            CPermanentUI.getPerInstance.newWarningTimeLayer(TextClientInfo.GetIns.GetText("100034"));
            if (GameLogic.Delegate.MallsLimit_Net_Prepared != null)
                GameLogic.Delegate.MallsLimit_Net_Prepared();
            Bagpack_Init();
        }
    }

    private static void MallsMagic_List_Socket(int proid, NetCall nc)
    {
        // The request body is a default MagicGoodsResponse with no fields set.
        proto_file.game.dragon.MagicGoodsResponse ack_data = new MagicGoodsResponse();
        byte[] msg = null;
        msg = Serialize.GetProtocolBuffer<proto_file.game.dragon.MagicGoodsResponse>(ack_data);
        MessageManager.instance.SendMessageToGameSvr(proid, msg, nc, true);
    }
    private static void MallsMagic_NetCall(byte[] msg)
    {
        proto_file.game.dragon.MagicGoodsResponse ack_data = Serialize.GetByteBuffer<proto_file.game.dragon.MagicGoodsResponse>(msg);
        if (ack_data != null)
        {
            // Same rebuild pattern as the limited shop: the map keyed by unid and the id list are
            // cleared, then refilled.
            AttributeData.GetIns.magicNet.Clear();
            AttributeData.GetIns.myMagicUnidList.Clear();
            foreach (MagicGoods item in ack_data.goodslist)
            {
                MagicNetInfo goods = new MagicNetInfo();
                goods.unid = item.unid;
                goods.goods_id = item.goods_id;
                goods.usedtimes = item.usedtimes;
                goods.maxtimes = item.maxtimes;
                goods.special = item.special;

                AttributeData.GetIns.magicNet.Add(goods.unid, goods);
                AttributeData.GetIns.myMagicUnidList.Add(goods.unid);
               
                // Unlike the limited shop, the shop_type_1 and shopAll prompts are removed only
                // when some goods entry is marked special.
                if (goods.special == true)
                {
                    CPermanentUI.getPerInstance.deletPromt(Prompt_ID.shop_type_1);
                    CPermanentUI.getPerInstance.deletPromt(Prompt_ID.shopAll);
                }
            }
            if (GameLogic.Delegate.MallsMagic_Net_Prepared != null)
                GameLogic.Delegate.MallsMagic_Net_Prepared();
        }
    }
    private static void MallsMagic_Buy_Socket(int proid, int goodId, int count, NetCall nc)
    {
        // Same request shape as the limited purchase, sent with protocol 12013 by Malls_Net_Buy.
        proto_file.game.dragon.OperateBuyRequest ask_data = new OperateBuyRequest();
        byte[] msg = null;
        ask_data.id = goodId;
        ask_data.count = count;
        msg = Serialize.GetProtocolBuffer<proto_file.game.dragon.OperateBuyRequest>(ask_data);
        MessageManager.instance.SendMessageToGameSvr(proid, msg, nc, true);
    }
}
