/*
 * Lenient conversions from loosely typed values such as database fields. Null, DBNull and blank
 * strings count as empty. Parsing goes through ToString and the current culture's TryParse rules.
 * Nullable overloads return null when a value cannot be converted, and the defaulted overloads
 * substitute their default.
 */
using System;

namespace JSON.GTA
{
    /// <summary>
    /// 对象转换。object 的无默认值重载在值为空（null、DBNull、空白字符串）或不能转换时返回 null（ToDouble 返回 0）；
    /// string 的 ToInt32/ToInt64 返回 0，ToDouble 返回 null；有默认值的重载在这些情况下返回默认值。
    /// </summary>
    public static class ConvertExt
    {
        private static bool IsEmpty(object value)
        {
            // A whitespace-only string like "  " counts as empty, the same as null or DBNull.
            return value == null || value == DBNull.Value || (value is string && string.IsNullOrWhiteSpace((string)value));
        }

        public static int? ToInt32(this object value)
        {
            int result;
            // int.TryParse rejects decimals, so "12.5" gives null while " 12 " gives 12.
            return !IsEmpty(value) && int.TryParse(value.ToString(), out result) ? result : (int?)null;
        }

        /// <summary>
        /// 字符串转换，空白或不能转换时为 0
        /// </summary>
        public static int ToInt32(this string value)
        {
            // For a string argument this overload is chosen over the object one, so "abc" yields 0
            // rather than null.
            return ToInt32(value, 0);
        }

        public static int ToInt32(this long value)
        {
            // Convert.ToInt32 throws OverflowException for values outside the int range.
            return Convert.ToInt32(value);
        }

        public static int ToInt32(this object value, int defaultValue)
        {
            return ToInt32(value) ?? defaultValue;
        }

        public static int? ToInt(this object value)
        {
            return ToInt32(value);
        }

        public static long? ToInt64(this object value)
        {
            long result;
            return !IsEmpty(value) && long.TryParse(value.ToString(), out result) ? result : (long?)null;
        }

        /// <summary>
        /// 字符串转换，空白或不能转换时为 0
        /// </summary>
        public static long ToInt64(this string value)
        {
            return ToInt64(value, 0L);
        }

        public static long ToInt64(this long value)
        {
            return value;
        }

        /// <summary>
        /// null 为 0
        /// </summary>
        public static long ToInt64(this long? value)
        {
            return value ?? 0L;
        }

        public static long ToInt64(this object value, long defaultValue)
        {
            return ToInt64(value) ?? defaultValue;
        }

        public static byte? ToByte(this object value)
        {
            byte result;
            return !IsEmpty(value) && byte.TryParse(value.ToString(), out result) ? result : (byte?)null;
        }

        public static byte ToByte(this object value, byte defaultValue)
        {
            return ToByte(value) ?? defaultValue;
        }

        /// <summary>
        /// 空值或不能转换时为 0
        /// </summary>
        public static double ToDouble(this object value)
        {
            // A value that is empty or cannot be parsed yields 0, unlike the nullable integer
            // overloads.
            return ToDouble(value, 0d);
        }

        /// <summary>
        /// 字符串转换，空白或不能转换时为 0
        /// </summary>
        public static double ToDouble(this string value)
        {
            double result;
            return !IsEmpty(value) && double.TryParse(value, out result) ? result : 0;
        }

        public static double ToDouble(this object value, double defaultValue)
        {
            double result;
            return !IsEmpty(value) && double.TryParse(value.ToString(), out result) ? result : defaultValue;
        }

        /// <summary>
        /// "1"/"0" 与 true/false（不区分大小写）；数字按非零为 true
        /// </summary>
        public static bool? ToBoolean(this object value)
        {
            if (IsEmpty(value))
                return null;
            if (value is bool)
                return (bool)value;
            // A bool value is returned before the value is turned into a string. The string is
            // trimmed, so " True " parses as true.
            string str = value.ToString().Trim();
            bool result;
            if (bool.TryParse(str, out result))
                return result;
            double number;
            // Numeric strings map to nonzero means true: "2.5" gives true, "0" gives false, and
            // "yes" falls through to null.
            if (double.TryParse(str, out number))
                return number != 0;
            return null;
        }

        public static bool ToBoolean(this object value, bool defaultValue)
        {
            return ToBoolean(value) ?? defaultValue;
        }

        public static DateTime? ToDateTime(this object value)
        {
            if (IsEmpty(value))
                return null;
            if (value is DateTime)
                return (DateTime)value;
            DateTime result;
            // A DateTime value is returned as is. Any other value is parsed from its ToString
            // result using the current culture's date formats.
            return DateTime.TryParse(value.ToString(), out result) ? result : (DateTime?)null;
        }

        public static DateTime ToDateTime(this object value, DateTime defaultValue)
        {
            return ToDateTime(value) ?? defaultValue;
        }

        /// <summary>
        /// 按枚举名（区分大小写）或数值转换为枚举，不能转换时抛出异常
        /// </summary>
        public static T ToEmun<T>(this object value) where T : struct
        {
            if (value is T)
                return (T)value;
            // Enum.Parse accepts member names or numeric strings, including numbers no member
            // defines. A null value throws here because ToString is called on it.
            return (T)Enum.Parse(typeof(T), value.ToString());
        }

        public static T ToEmun<T>(this object value, T defaultValue) where T : struct
        {
            if (IsEmpty(value))
                return defaultValue;
            if (value is T)
                return (T)value;
            T result;
            // The name match is case sensitive, so "order" does not match a member named Order and
            // falls back to the default.
            return Enum.TryParse(value.ToString(), out result) ? result : defaultValue;
        }
    }
}
