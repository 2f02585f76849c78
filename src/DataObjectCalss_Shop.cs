/*
 * Shop data types. runShop reads one mall table row by id into fields and keeps the normal and
 * discount prices from the price column. The other classes are plain holders for shop, limited,
 * mystery, random and list goods entries.
 */
using System.Collections.Generic;

public class runShop
{
    //- 商城类型
    public int mall_type;
    public string sID;

    //- 物品ID
    public int item_id;

    //- 数量
    public int item_num;

    //- vip等级
    public int vip_level;

    //- 人物等级
    public int level;

    public List<int> price = new List<int>();

    //- 构造函数
    public runShop(string sId)
    {
        Dictionary<string, string> vall = new Dictionary<string, string>();
        string[] sTem = GameData.mallInfoListList[sId].Split(new char[] { (char)44 });
        // The row must have at least as many cells as there are titles.
        for (int i = 0; i < GameData.mallInfoListTitle.Count; i++)
        {
            vall.Add(GameData.mallInfoListTitle[i], sTem[i]);
        }

        sID = sId;

        string e = vall["item_id"];
        item_id = int.Parse(e);

        e = vall["item_num"];
        item_num = int.Parse(e);

        e = vall["vip_level"];
        vip_level = int.Parse(e);

        e = vall["level"];
        level = int.Parse(e);

        e = vall["mall_type"];
        mall_type = int.Parse(e);

        //货币类型 | 价格 | 折扣价
        e = vall["price"];
        // The cell needs three parts. Part 0 is not stored, so price[0] is the normal price and
        // price[1] the discount price. Example: "1|100|80" gives [100, 80].
        string[] price_s = e.Split('|');
        price.Add(int.Parse(price_s[1]));
        price.Add(int.Parse(price_s[2]));
    }
}

public class LimitNetInfo
{
    public int unid;
    public int goods_id;
    public int starttime;
    public int endtime;
    public int last_count;
}

public class MagicNetInfo
{
    public int unid;            // 神秘商店unid
    public int goods_id;		// 商品id
    public int usedtimes;		// 已使用次数
    public int maxtimes;		// 最大使用次数
    public bool special;       // 是否是特殊商品
}

public class MallsGoodsTable
{
    public int id;
    public int itemId;
    public string itemType;
    public int itemNum;
    public string price;
    public string icon;
}

public class RandGoodsNetInfo
{
    public int unid;		// 商品 unid
    public int goodId;		// 商品ID
    public int lastCount;	// 剩余数量
}

public class ShopInfoListTable
{
    public int id;
    public int itemId;
    public string itemType;
    public int itemNum;
    public string price;
}

public class ShopDataClass
{
    public int id;      //商城表ID
    public int type;    //类型
    public int itemId;  //物品ID
    public string itemType; //物品类型
    public int itemNum; //物品数量
    public string name; //名称
    public string description;  //描述
    public int lastCount;   //剩余数量
    public string costIcon; //货币图标
    public int costType;    //货币类型
    public int costId;  //货币id
    public int costVal; //货币值
}

public class ShopListNetInfo
{
    public int goodId;      // 商品id
    public int lastCount;   // 折扣价 剩余数量
    public int payFresh;    // 充值建议刷新延时

    // 商城随机显示
    public bool isRecommend;    // 是否是推荐商品
    public bool isBargain;      // 是否是特价处理
    public int costType;    // 货币类型
    public int costId;      // 货币Id
    public int costVal;     // 标准价/货币数量
}
