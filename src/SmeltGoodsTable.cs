/// <summary>
/// Plain holder for one smelt goods row: id, type, item id, item type, count, and price kept as
/// unparsed text.
/// </summary>
public class SmeltGoodsTable
{
    public int id;
    public int type;
    public int itemId;
    public string itemType;
    public int itemNum;
    public string price;

}
