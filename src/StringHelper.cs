/*
 * Splits a semicolon-separated string into a list and drops empty pieces, so "a;;b;" yields "a"
 * and "b".
 */
using UnityEngine;
using System.Collections.Generic;

public class StringHelper 
{
    public static List<string> GetListWithSplitString(string str)
    {
        List<string> list = new List<string>();
        

        if (str == null || str.Length == 0)
        {
            return list;
        }

        // The single value "0" counts as no entries and, like null or empty input, gives an empty
        // list.
        if (str != "0")
        {
            string[] temp = str.Split(new char[] { ';' }, System.StringSplitOptions.RemoveEmptyEntries);
            for (int i = 0; i < temp.Length; i++)
            {
                list.Add(temp[i]);
            }
        }

        return list;
    }
}
