/*
 * Returns the Unicode code point of the string's first character, so "A" gives 65; an empty string
 * throws.
 */
using UnityEngine;

public class ConverHlper
{
    public static int convertCharToAsc(string str)
    {
        return System.Char.ConvertToUtf32(str, 0);
    }
}
