/*
 * Linear search using the type's default equality comparer. A null value matches the first null
 * element, and -1 means no match.
 */
using System.Collections.Generic;

namespace JSON.GTA.Security.Utilities
{
    /// <summary>
    /// 集合扩展
    /// </summary>
    public static class EnumerableExt
    {
        /// <summary>
        /// 第一个等于 value 的元素的下标（按 Equals），没有时为 -1
        /// </summary>
        public static int IndexOf<T>(this IEnumerable<T> items, T value)
        {
            int index = 0;
            foreach (var item in items)
            {
                if (EqualityComparer<T>.Default.Equals(item, value))
                    return index;
                index++;
            }
            return -1;
        }
    }
}
