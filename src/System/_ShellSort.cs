/*
 * Sorts any IList of IComparable elements in place by Shell sorting. The public ShellSort
 * overloads pick a direction and go through ShellSortDescending or ShellSortAscending, and the
 * one-argument form always sorts descending. Those two call the "1" variants, and only the
 * two-argument overload then dumps the list through kkLog.WriteList. Every variant runs gapped
 * insertion passes with gaps n/2, n/4 and so on down to 1, and the last pass at gap 1 is a plain
 * insertion sort that leaves the list fully ordered. Equal elements may change places, so the sort
 * is not stable.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
namespace System
{
    public static class _ShellSort
    {

        /// <summary>
        /// Shells the sort.
        /// </summary>
        /// <typeparam name="T">The 1st type parameter.</typeparam>
        /// <param name="arr">The arr.</param>

        public static void ShellSort<T>(IList<T> arr) where T : IComparable
        {
            // Unlike the two-argument overload, this one writes no log dump afterwards.
            arr.ShellSortDescending();
        }

        public static void ShellSort<T>(IList<T> arr, bool descending) where T : IComparable
        {
            if (descending)
            {
                arr.ShellSortDescending();
            }
            else
            {
                arr.ShellSortAscending();
            }

            // Runs after sorting, so the log shows the final order.
            kkLog.WriteList(arr);
        }
        /// <summary>
        /// Shell排序
        /// </summary>
        /// <param name="arr">The arr.</param>
        private static void ShellSortDescending1<T>(this IList<T> arr) where T : IComparable
        {
            int n = arr.Count;

            // For n = 5 the gaps are 2 then 1; with 0 or 1 elements the first gap is already 0 and
            // nothing runs.
            for (int gap = n / 2; gap > 0; gap /= 2)
            {
                // Each gap, index and comparison is written to the Unity log while sorting.
                Debug.Log("gap -------------------------------------------------------------------------------------------------:::" + gap);
                // Starting j at gap and stepping by one covers all gap subsequences in a single
                // interleaved sweep.
                for (int j = gap; j < n; j++)
                {
                    Debug.Log("j ------------------------------------------------------:::" + j);

                    Debug.Log("arr[j]-:" + arr[j] + "CompareTo(arr[j - gap]) -：" + arr[j - gap] + " ##比较结果-：" + (arr[j].CompareTo(arr[j - gap]) < 0)); 
                    // Only an element larger than its gap neighbour has to move; because the
                    // comparisons are strict, equal neighbours stay in place.
                    if (arr[j].CompareTo(arr[j - gap]) > 0)
                    {
                        T temp = arr[j];
                        int k=j-gap;
                        // Shifts smaller elements one gap to the right until the left neighbour is
                        // no longer smaller or k drops below zero.
                        while (k >= 0 && arr[k].CompareTo(temp) < 0)
                        {
                            arr[k + gap] = arr[k];
                            k -= gap;
                        }
                        // k has stepped one gap past the final slot, so k + gap is the hole left
                        // by the last shift.
                        arr[k + gap] = temp;
                    }
                }
            }
        }

        private static void ShellSortDescending2<T>(this IList<T> arr) where T : IComparable
        {
            int n = arr.Count;
 
            for (int gap = n / 2; gap > 0; gap /= 2)
            {
                Debug.Log("gap -------------------------------------------------------------------------------------------------:::" + gap);
                //步长
                for (int i = 0; i < gap; i++)
                {
                    for (int j = i + gap; j < n; j += gap)
                    {
                        Debug.Log("j -------------------------------------:::" + j);
                        Debug.Log("arr[j]-:" + arr[j] + "CompareTo(arr[j - gap]) -：" + arr[j - gap] + " ##比较结果-：" + (arr[j].CompareTo(arr[j - gap]) < 0));
                        if (arr[j].CompareTo(arr[j - gap]) > 0)
                        {
                            T temp = arr[j];
                            int k = j - gap;
                            while (k >= 0 && arr[k].CompareTo(temp) < 0)
                            {
                                arr[k + gap] = arr[k];
                                k -= gap;
                            }
                            arr[k + gap] = temp;
                        }
                    }
                }
            }
        }


        /// <summary>
        /// 正排序
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="arr"></param>
        private static void ShellSortAscending1<T>(this IList<T> arr) where T : IComparable
        {
            int n = arr.Count;

            for (int gap = n / 2; gap > 0; gap /= 2)
            {
                Debug.Log("gap -------------------------------------------------------------------------------------------------:::" + gap);
                // Tracing [3,1,2] gives a single gap of 1: j=1 shifts 3 right to give [1,3,2],
                // then j=2 shifts 3 again and stops at 1, giving [1,2,3].
                for (int j = gap; j < n; j++)
                {
                    Debug.Log("j ------------------------------------------------------:::" + j);

                    Debug.Log("arr[j]-:" + arr[j] + "CompareTo(arr[j - gap]) -：" + arr[j - gap] + " ##比较结果-：" + (arr[j].CompareTo(arr[j - gap]) < 0));
                    // This mirrors the descending variant: an element smaller than its gap
                    // neighbour moves left while larger ones shift right.
                    if (arr[j].CompareTo(arr[j - gap]) < 0)
                    {
                        T temp = arr[j];
                        int k = j - gap;
                        while (k >= 0 && arr[k].CompareTo(temp) > 0)
                        {
                            arr[k + gap] = arr[k];
                            k -= gap;
                        }
                        arr[k + gap] = temp;
                    }
                }
            }
        }

        private static void ShellSortAscending2<T>(this IList<T> arr) where T : IComparable
        {
            int n = arr.Count;

            for (int gap = n / 2; gap > 0; gap /= 2)
            {
                //步长
                for (int i = 0; i < gap; i++)
                {
                    //希尔排序升序
                    for (int j = i + gap; j < n; j += gap)
                    {
                        if (arr[j].CompareTo(arr[j - gap]) < 0)
                        {
                            //大数后移，为关键字位置的插入做准备
                            T temp = arr[j];
                            int k = j - gap;
                            while (k >= 0 && arr[k].CompareTo(temp) > 0)
                            {
                                arr[k + gap] = arr[k];
                                k -= gap;
                            }
                            arr[k + gap] = temp;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 倒排序
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="arr"></param>
        private static void ShellSortDescending<T>(this IList<T> arr) where T : IComparable
        {
            ShellSortDescending1<T>(arr);
        }

        private static void ShellSortAscending<T>(this IList<T> arr) where T : IComparable
        {
            // ShellSortAscending2 produces the same order without any per-step log lines.
            ShellSortAscending1<T>(arr);
        }
    }
}
