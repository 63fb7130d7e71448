/*
 * Appends an item by copying into a new array one slot longer, so the input array is left
 * unchanged; null input gives a one-item array, e.g. [a, b] plus c gives [a, b, c].
 */
using System;

namespace JSON.GTA.Ali.DAL
{
    /// <summary>
    /// 数组辅助
    /// </summary>
    public static class ArrayHelper
    {
        /// <summary>
        /// 返回在数组末尾加上一项的新数组；数组为空时返回只含该项的数组
        /// </summary>
        public static T[] Add<T>(T[] array, T item)
        {
            T[] result = new T[array == null ? 1 : array.Length + 1];
            if (array != null)
            {
                Array.Copy(array, result, array.Length);
            }
            result[result.Length - 1] = item;
            return result;
        }
    }
}
