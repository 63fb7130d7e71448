/*
 * Linear searches by predicate over any sequence. Contains is built on IndexOf, so both stop at
 * the first match.
 */
using System;
using System.Collections.Generic;

namespace JSON.GTA
{
    /// <summary>
    /// 按条件查找的集合扩展
    /// </summary>
    public static class EnumerableExt
    {
        /// <summary>
        /// 第一个满足条件的元素的下标，没有时为 -1
        /// </summary>
        public static int IndexOf<T>(this IEnumerable<T> items, Func<T, bool> predicate)
        {
            // Positions count in enumeration order. The sequence is read only up to the first
            // match, so later elements are never enumerated.
            int index = 0;
            foreach (var item in items)
            {
                if (predicate(item))
                    return index;
                index++;
            }
            return -1;
        }

        /// <summary>
        /// 是否有满足条件的元素
        /// </summary>
        public static bool Contains<T>(this IEnumerable<T> items, Func<T, bool> predicate)
        {
            return items.IndexOf(predicate) != -1;
        }
    }
}
