/*
 * Client-side helpers that decode packed attribute ids, turn attribute values into display text
 * and combat power, choose quality colors and border sprites, show popups for attribute changes,
 * check whether the player can pay a list of costs, and refill the spokesperson task id list. An
 * attribute id packs decimal pairs: id / 10000 is the system type, (id / 100) % 100 the attribute
 * index and id % 100 the data type, while ids from 101 to 9999 carry only system and attribute.
 * GetAttributeDataById applies that decoding against GameData.AttributeDataDic, and the name,
 * power and popup helpers all read names or ratios through it. CheckCostEnough reads GameData.me
 * coins and bag and keeps per-id running totals in caller-supplied dictionaries.
 */
using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;

using proto_file.game.dragon;
using proto_file;

public static partial class GameLogic
{

    public static partial class Client
    {
        /// <summary>
        /// 根据id返回属性名字
        /// </summary>
        /// <param name="id"></param>
        /// <param name="showSystemType">是否显示系统类型</param>
        /// <returns></returns>
        public static string GetAttributeName(int id, bool showSystemType)
        {
            // Ids below 100 are rejected with a logged error and a null result before any
            // decoding.
            if (id < 100) { Debuger.LogError("id too shoot"); return null; }
            // A three- or four-digit id holds only system and attribute, so it is shifted two
            // places to gain an empty data-type pair; for example 305 becomes 30500.
            if (id < 10000 && id > 100) id *= 100;
            EDataType dataType = (EDataType)(id % 100);
            EAttributeType attributeType = (EAttributeType)((id / 100) % 100);
            // Continuing 30500: data type 30500 % 100 = 0, attribute (30500 / 100) % 100 = 5,
            // system 30500 / 10000 = 3.
            ESystemType systemType = (ESystemType)(id / 10000);

            StringBuilder sb = new StringBuilder();
            // The system prefix is optional; a system type matching none of the cases adds
            // nothing, so the result is then just the attribute name.
            if (showSystemType)
            {
                switch (systemType)
                {
                    case ESystemType.Hero:
                        // Each case appends the text TextClientInfo returns for its fixed key, so
                        // the prefix comes from the text table rather than from the enum name.
                        sb.Append(TextClientInfo.GetIns.GetText("110025"));
                        break;
                    case ESystemType.Dragon:
                        sb.Append(TextClientInfo.GetIns.GetText("110026"));
                        break;
                    case ESystemType.Equiped:
                        sb.Append(TextClientInfo.GetIns.GetText("110027"));
                        break;
                    case ESystemType.Pet:
                        sb.Append(TextClientInfo.GetIns.GetText("110028"));
                        break;
                    case ESystemType.Military:
                        sb.Append(TextClientInfo.GetIns.GetText("110029"));
                        break;
                    case ESystemType.Sum:
                        sb.Append(TextClientInfo.GetIns.GetText("110030"));
                        break;
                    case ESystemType.HeroAndEquiped:
                        sb.Append(TextClientInfo.GetIns.GetText("110031"));
                        break;

                }
            }
            // Only the attribute index is passed on, so the lookup ignores system and data type; a
            // prefixed name is the prefix text followed directly by the property name, with no
            // separator.
            sb.Append(GetAttributeDataById((int)attributeType).PropertyName); ;
            return sb.ToString();
        }

        public static string GetAttributeValueString(int id, float value)
        {
            // Only id % 100 selects the format; the system and attribute pairs play no part.
            EDataType dataType = (EDataType)(id % 100);
            switch (dataType)
            {
                case EDataType.attributeVal:
                    return Mathf.RoundToInt(value).ToString();
                case EDataType.rateVal:
                    // Rate values are stored as fractions: 0.153 becomes RoundToInt(15.3) = 15 and
                    // is shown as "15%". Any other data type falls through to the plain rounded
                    // number.
                    return Mathf.RoundToInt(value * 100) + "%";
                default: return Mathf.RoundToInt(value).ToString();
            }
        }

        /// <summary>
        /// Combat power of a set of attributes: each value is weighted by its attribute's Ratio,
        /// and the weighted sum is truncated to int only once, after the loop.
        /// </summary>
        public static int MathForceByAttribute(Dictionary<int, float> valueDic)
        {
            float result = 0;
            foreach (var item in valueDic)
            {

                int index = 0;
                // The key is reduced to an attribute index with the same rules
                // GetAttributeDataById uses: 10512 gives (10512 / 100) % 100 = 5, 512 gives 512 %
                // 100 = 12, and keys up to 100 are used as they are.
                if (item.Key > 10000)
                    index = (item.Key / 100) % 100;
                else if (item.Key > 100) { index = item.Key % 100; }

                else
                {
                    index = item.Key;
                }
                // Example: value 200 for attribute 5 whose Ratio is 1.5 adds 300.0; fractions from
                // several entries add up before the final cast.
                result += item.Value * GetAttributeDataById(index).Ratio;
            }
            // The cast truncates toward zero, so a total of 299.9 becomes 299.
            return (int)result;
        }

        /// <summary>
        /// Single-attribute form of the weighting above, with the same index reduction; the result
        /// truncates, so a small value times a small Ratio can give 0.
        /// </summary>
        public static int MathForceByAttribute(int attrId, float value)
        {
            float result = 0;
            int index = 0;
            if (attrId > 10000)
                index = (attrId / 100) % 100;
            else if (attrId > 100) { index = attrId % 100; }

            else
            {
                index = attrId;
            }
            result += value * GetAttributeDataById(index).Ratio;

            return (int)result;
        }

        public static string GetItemBorderSpriteName(int quality)
        {
            // Qualities 1 to 4 get their colored border; every other value, including 0 and
            // anything above 4, falls back to the white border.
            switch (quality)
            {
                case 1:
                    return "green_border_1";
                case 2:
                    return "blue_border_1";
                case 3:
                    return "purple_border_1";
                case 4:
                    return "orange_border_1";
                default:
                    return "white_border_1";
            }
        }

        /// <summary>
        /// Wraps str in a bracketed hex color tag and the closing [-] tag for the UI text markup,
        /// with the color chosen by quality in the same order as GetItemBorderSpriteName.
        /// </summary>
        public static string GetColorStringByQuality(string str, int quality, bool forlight)
        {
            // forlight picks the darker color set with black as the default; otherwise a brighter
            // set with white as the default is used, with the same quality-to-hue order in both.
            if (forlight)
            {
                switch (quality)
                {
                    case 1:
                        return "[4db103]" + str + "[-]";
                    case 2:
                        return "[0071e5]" + str + "[-]";
                    case 3:
                        return "[c600ea]" + str + "[-]";
                    case 4:
                        return "[ec8307]" + str + "[-]";
                    default:
                        return "[000000]" + str + "[-]";
                }
            }
            else
            {
                switch (quality)
                {
                    case 1:
                        return "[72e813]" + str + "[-]";
                    case 2:
                        return "[169df3]" + str + "[-]";
                    case 3:
                        return "[e868ff]" + str + "[-]";
                    case 4:
                        return "[ffa73f]" + str + "[-]";
                    default:
                        return "[ffffff]" + str + "[-]";
                }
            }

        }

        /// <summary>
        /// Finds the attribute data row for an id in any of the packed forms, returning null when
        /// GameData.AttributeDataDic has no row for the decoded index.
        /// </summary>
        public static PropertyDataClass GetAttributeDataById(int id)
        {
            int index = 0;
            // Five-digit ids keep the middle pair (10512 gives 5), three- and four-digit ids keep
            // the last pair (512 gives 12), and ids up to 100 are already an index.
            if (id > 10000)
                index = (id / 100) % 100;
            else if (id > 100) { index = id % 100; }
            else
            {
                index = id;
            }
            PropertyDataClass pdc = null;
            if (GameData.AttributeDataDic.TryGetValue(index, out pdc))
                return pdc;
            else
            {
                return null;
            }

        }

        public static Dictionary<int, int> MathAttributeByEquiped()
        {
            Dictionary<int, int> attributeDic = new Dictionary<int, int>();
            return attributeDic;
        }

        /// <summary>
        /// Shows one popup per attribute whose value differs between the two snapshots: green with
        /// a plus sign for a rise, red for a drop, and nothing when the values are equal.
        /// </summary>
        public static void MakeTheUpLayerByAttributeChange(Dictionary<int, int> attrBefore, Dictionary<int, int> attrAfter)
        {
            Dictionary<int, int> attributeChange = new Dictionary<int, int>();
            // Every key that vanished from attrAfter is written back into the caller's attrAfter
            // with 0, so a lost attribute is reported as a drop of its whole old value; for
            // example before {3: 10} and after {} give a red -10.
            foreach (var item in attrBefore)
            {
                if (!attrAfter.ContainsKey(item.Key))
                {
                    attrAfter.Add(item.Key, 0);
                }
            }
            foreach (var item in attrAfter)
            {
                if (!attrBefore.ContainsKey(item.Key))
                {
                    // Keys new in attrAfter have no old value and are shown as a rise of their
                    // full value.
                    CPermanentUI.getPerInstance.newWarningUpLayer(GetAttributeDataById(item.Key).PropertyName + "[97f209]" + "+" + item.Value + "[-]");
                }
                else
                {
                    // The difference is after minus before; a negative result already carries its
                    // minus sign, which is why the red branch adds no sign of its own.
                    int result = item.Value - attrBefore[item.Key];
                    if (result > 0)
                        CPermanentUI.getPerInstance.newWarningUpLayer(GetAttributeDataById(item.Key).PropertyName + "[97f209]" + "+" + (item.Value - attrBefore[item.Key]) + "[-]");
                    else if (result < 0)
                        CPermanentUI.getPerInstance.newWarningUpLayer(GetAttributeDataById(item.Key).PropertyName + "[f30b0b]" + (item.Value - attrBefore[item.Key]) + "[-]");

                }
            }

        }

        /// <summary>
        /// Returns false and names the first cost that cannot be paid in error; on success error is
        /// null. The three dictionaries hold how much of each id earlier entries have already
        /// claimed, so passing the same dictionaries to several calls checks their costs together.
        /// </summary>
        public static bool CheckCostEnough(List<costClass> costlist, Dictionary<int, int> itemcost, Dictionary<int, int> equipcost, Dictionary<int, int> coincost, out ItemClassBase error)
        {
            // The method returns as soon as issuc turns false, so it is true whenever an entry
            // starts being checked.
            bool issuc = true;
            foreach (var cost in costlist)
            {
                int temCost = 0;
                switch (cost.type)
                {
                    case ItemType.Coin:
                        if (coincost.TryGetValue(cost.id, out temCost))
                        {
                            // A repeated coin id is checked against what is left after earlier
                            // entries: with 70 owned, a first cost of 30 passes and records 30,
                            // then a second of 50 fails because 50 > 70 - 30.
                            issuc = issuc && (!(cost.count > GameData.me.Coins[(CoinType)cost.id].Count - temCost));
                            // The claimed total grows before the failure check, so on a false
                            // return the dictionaries already include the failing entry.
                            coincost[cost.id] += cost.count;
                        }
                        else
                        {
                            issuc = issuc && (!(cost.count > GameData.me.Coins[(CoinType)cost.id].Count));
                            coincost.Add(cost.id, cost.count);
                        }
                        if (!issuc)
                        {
                            error = new CoinDataClass(cost.id);
                            return false;
                        }
                        break;
                    case ItemType.Equipment:
                        //装备先不考虑
                        break;
                    // Every type other than Coin and Equipment is treated as a bag item keyed by
                    // cost.id.
                    default:
                        if (itemcost.TryGetValue(cost.id, out temCost))
                        {
                            BagItemBase bagItem = GameData.me.Bag[cost.id];
                            if (bagItem == null)
                            {
                                issuc = false;
                            }
                            else
                            {
                                issuc = issuc && (!(cost.count > bagItem.Count - temCost));
                            }
                            itemcost[cost.id] += cost.count;

                        }
                        else
                        {
                            BagItemBase bagItem = GameData.me.Bag[cost.id];
                            if (bagItem == null)
                            {
                                // A missing item with a count of zero or less is accepted, and the
                                // switch is left before the id is recorded in itemcost.
                                if (cost.count <= 0)
                                {
                                    break;
                                }
                                issuc = false;
                            }
                            else
                            {
                                // The first entry for an id is compared with the whole bag count;
                                // later entries for the same id use the remainder, as in the coin
                                // branch.
                                issuc = issuc && (!(cost.count > GameData.me.Bag[cost.id].Count));
                            }
                            //把检测的材料放入字典中
                            itemcost.Add(cost.id, cost.count);
                        }
                        // The failing item is reported as a new ItemDataClass built from its id.
                        if (!issuc)
                        {
                            ItemDataClass item = new ItemDataClass(cost.id);
                            error = item;
                            return false;
                        }
                        break;

                }
            }
            // Reached only when every entry passed or was skipped, so issuc is true here.
            error = null;
            return issuc;
        }

        /// <summary>
        /// Convenience form with fresh, empty totals that discards the failing item.
        /// </summary>
        public static bool CheckCostEnough(List<costClass> costlist)
        {
            ItemClassBase errors = null;
            return CheckCostEnough(costlist, new Dictionary<int, int>(), new Dictionary<int, int>(), new Dictionary<int, int>(), out errors);
        }

        /// <summary>
        /// Same fresh totals, but hands the first unaffordable item back to the caller.
        /// </summary>
        public static bool CheckCostEnough(List<costClass> costlist, out ItemClassBase errors)
        {
            return CheckCostEnough(costlist, new Dictionary<int, int>(), new Dictionary<int, int>(), new Dictionary<int, int>(), out errors);
        }
        /// <summary>
        /// 梳理代言人任务
        /// </summary>
        public static void SpokesCheckTask()
        {
            // TaskIdList is emptied first so repeated calls rebuild it instead of appending
            // duplicates.
            AttributeData.GetIns.spokesPersonData.TaskIdList.Clear();
            //按星级排名
            AttributeData.GetIns.taskRandomList.Sort((a, b) => { return b.Type - a.Type; });
            // taskRandomList has just been sorted in place with b.Type - a.Type, which puts higher
            // Type first (Types 1, 3, 2 become 3, 2, 1); the list itself keeps that new order, and
            // List.Sort does not keep the order of equal Types.
            for (int i = 0; i < AttributeData.GetIns.taskRandomList.Count; i++)
            {
                TaskDailyDataClass task = AttributeData.GetIns.taskRandomList[i];
                AttributeData.GetIns.spokesPersonData.TaskIdList.Add(task.Id);
            }
        }
    }
}
