/*
 * Plain mail containers. MailDataClass adds a mail id, item entries and coin entries to the fields
 * it shares with MailListNetInfo. ListItemInfo holds a type, id and count, and MailCoinInfo holds
 * a coin id and count. The fields have no logic and no defaults beyond null and zero.
 */
using System.Collections.Generic;
public class MailDataClass
{
    public string uuId;
    public string title;
    public string content;
    public string fromName;
    public string sendTime;
    /// <summary>
    /// The attached items use the protocol's own ItemInfo type, while propList uses ListItemInfo.
    /// </summary>
    public List<proto_file.game.dragon.ItemInfo> mailItems;
    public bool isRead;
    public int mailId;
    public List<ListItemInfo> propList;
    public List<MailCoinInfo> coinList;
}
public class MailListNetInfo
{
    public string uuId;
    public string title;
    public string content;
    public string fromName;
    public string sendTime;
    public List<proto_file.game.dragon.ItemInfo> mailItems;
    public bool isRead;

}
public class ListItemInfo
{
    public int type;
    public int id;
    public int num;
}
public class MailCoinInfo
{
    public int id;
    public int count;
}
