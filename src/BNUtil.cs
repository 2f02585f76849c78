/*
 * Small string helpers: split a semicolon-separated list, where "0" means an empty list, and read
 * the Unicode code point of a string's first character.
 */
using System;
using System.Collections.Generic;


public static class BNUtil
{
	public static List<string> GetListWithSplitString(string str)
	{
		List<string> list = new List<string> ();
		if (str != "0") {
			string[] words = str.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
			for (int i = 0, size = words.Length; i < size; ++i) {
				list.Add(words[i]);
			}
		}
		return list;
	}
    public static int StrToAsc(string str)
    {
        return char.ConvertToUtf32(str, 0);
    }	
}
