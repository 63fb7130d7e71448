/*
 * Extension methods read typed values from a DataRow column by name. Every method but GetValue<T>
 * indexes the row outside any try, so an unknown column name throws there. A null or DBNull cell
 * becomes null or the caller's default. Any other value goes to ConvertExt, or to
 * Convert.ChangeType in GetValue<T>, while the string readers call ToString.
 */
using System;
using System.Data;

namespace JSON.GTA
{
    public static class DataTableExt
    {
        public static int? ToInt32(this DataRow row, string name)
        {
            var val = row[name];
            return IsNullOrEmpty(val) ? null : ConvertExt.ToInt32(val);
        }

        public static int ToInt32(this DataRow row, string name, int defaultValue)
        {
            var val = row[name];
            return IsNullOrEmpty(val) ? defaultValue : ConvertExt.ToInt32(val, defaultValue);
        }

        public static long? ToInt64(this DataRow row, string name)
        {
            var val = row[name];
            return IsNullOrEmpty(val) ? null : ConvertExt.ToInt64(val);
        }

        public static long ToInt64(this DataRow row, string name, long defaultValue)
        {
            var val = row[name];
            return IsNullOrEmpty(val) ? defaultValue : ConvertExt.ToInt64(val, defaultValue);
        }

        public static DateTime? ToDateTime(this DataRow row, string name)
        {
            var val = row[name];
            return IsNullOrEmpty(val) ? null : ConvertExt.ToDateTime(val);
        }

        public static double? ToDouble(this DataRow row, string name)
        {
            var val = row[name];
            return IsNullOrEmpty(val) ? null : ConvertExt.ToDouble(val);
        }

        public static bool ToBoolean(this DataRow row, string name, bool defaultValue)
        {
            var val = row[name];
            return IsNullOrEmpty(val) ? defaultValue : ConvertExt.ToBoolean(val, defaultValue);
        }

        public static byte? ToByte(this DataRow row, string name)
        {
            var val = row[name];
            return IsNullOrEmpty(val) ? null : ConvertExt.ToByte(val);
        }

        public static T? GetValue<T>(this DataRow dr, string name)
            where T : struct
        {
            // The try also covers the indexer, so a missing column, a failed conversion or an
            // overflow all give null instead of throwing; e.g. T=int with a cell holding "abc"
            // returns null.
            try
            {
                var val = dr[name];
                if (val == DBNull.Value)
                {
                    return null;
                }
                // A boxed value already of type T is unboxed directly; otherwise
                // Convert.ChangeType converts it, e.g. a long 42 read as int becomes 42.
                return val is T ? (T)val : (T)System.Convert.ChangeType(val, typeof(T));
            }
            catch
            {
                return null;
            }
        }

        public static T GetValue<T>(this DataRow dr, string name, T defaultValue)
            where T : struct
        {
            // Reuses the nullable overload, so every case it maps to null (DBNull, unconvertible
            // text, unknown column) gives defaultValue instead.
            var val = dr.GetValue<T>(name);
            return val == null ? defaultValue : val.Value;
        }

        public static string GetString(this DataRow row, string name)
        {
            var val = row[name];
            return val == null || val == DBNull.Value
                ? null
                : val.ToString();
        }

        public static string[] GetArray(this DataRow row, string name, char separator)
        {
            var val = row[name];
            // Empty pieces are dropped, so "a,,b," split on ',' gives ["a","b"], and an
            // empty-string cell gives an empty array, not null.
            return val == null || val == DBNull.Value
                ? null
                : val.ToString().Split(new char[] { separator }, StringSplitOptions.RemoveEmptyEntries);
        }

        /// <summary>
        /// Only null and DBNull count as missing here; an empty or whitespace string is not caught
        /// and reaches ConvertExt.
        /// </summary>
        private static bool IsNullOrEmpty(object val)
        {
            return val == null || val == DBNull.Value;
        }
    }
}
