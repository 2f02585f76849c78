/*
 * Writes every element of a list to the Unity console, one line per item with its index. Each dump
 * starts with a header numbered by a static counter that rises by one per call, starting at 1.
 */
using System;
using System.Collections.Generic;

namespace System
{
    public class kkLog
    {
        static int listTag = 0;

        public static void WriteList<T>(IList<T> arr) where T : IComparable
        {
            UnityEngine.Debug.Log("打印list的内容---------------------------------------------------：" + (++listTag));
            for (var i = 0; i < arr.Count; i++)
            {
                UnityEngine.Debug.Log("数组的第" + i + "项的内容是-------：："+arr[i]);
            }
        }
    }
}
