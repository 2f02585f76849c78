/*
 * Parses a cost string into typed entries: ';' separates entries and each entry is
 * 'type|id|count'.
 */
using System;
using System.Collections.Generic;

public class costClass
{
    public ItemType type{get;set;}
    public int id{get;set;}
    public int count{get;set;}

    public static List<costClass> GetList(string str)
    {
        List<costClass> list = new List<costClass>();
        // '0' means no cost and gives an empty list. For example, '1|1001|5;2|3|10' gives two
        // entries, the first with type 1, id 1001 and count 5; empty pieces are dropped by the
        // split.
        if (str != "0")
        {
            string[] strs = str.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
            foreach (string s in strs)
            {
                string[] ss = s.Split(new char[] { '|' }, StringSplitOptions.RemoveEmptyEntries);
                costClass cc = new costClass();
                cc.type = (ItemType)int.Parse(ss[0]);
                cc.id = int.Parse(ss[1]);
                cc.count = int.Parse(ss[2]);
                list.Add(cc);
            }
        }
        return list;
    }
}
