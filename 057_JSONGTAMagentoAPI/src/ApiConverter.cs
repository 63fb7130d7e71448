/*
 * Extension methods translate between the Magento service's string values and the library's enums
 * and numbers, in both directions. Parsing helpers return null, or fall back to the first enum
 * value, on bad input instead of throwing. The ToApiValue overloads produce the strings the
 * service expects: some use the numeric value, some the lower-cased name, and one a table lookup.
 */
using System;
using JSON.GTA.Magento.Entity;
using JSON.GTA.Magento.API.MagentoService;
using JSON.GTA.Security.Utilities;

namespace JSON.GTA.Magento.API
{
    internal static class ApiConverter
    {
        #region Internal
        /// <summary>
        /// 数量等数字字符串，空白或不能转换时为 null
        /// </summary>
        public static double? ToDouble(this string value)
        {
            double result;
            // Parsing uses the current culture, so null, empty, whitespace or "abc" give null,
            // while "3.5" gives 3.5.
            return double.TryParse(value, out result) ? result : (double?)null;
        }
        /// <summary>
        /// An entry's position in this array is the numeric value of MgtProductOptionType.
        /// ToOptionType and the option-type ToApiValue both depend on this order, so reordering the
        /// entries changes the mapping.
        /// </summary>
        private static readonly string[] _optionTypes = new string[] { "field", "area", "file", "drop_down", "radio", "checkbox", "multiple", "date", "date_time", "time" };
        private static readonly string[] _priceTypes = new string[] { "fixed", "percent" };
        public static MgtProductOptionType ToOptionType(this string value)
        {
            var index = _optionTypes.IndexOf(value);
            if (index == -1)
            {
                // An unknown string falls back to index 0, so it becomes the first enum value
                // instead of an error; "date" gives index 7.
                index = 0;
            }
            return (MgtProductOptionType)(byte)index;
        }
        public static MgtPriceType ToPriceType(this string value)
        {
            var index = _priceTypes.IndexOf(value);
            if (index == -1)
            {
                index = 0;
            }
            return (MgtPriceType)(byte)index;
        }
        public static int? ToInt32(this string value)
        {
            int n;
            if(int.TryParse(value, out n))
            {
                return n;
            }
            return null;
        }
        public static string ToApiValue(this MgtProductStatus item)
        {
            return ((byte)item).ToString();
        }
        public static string ToApiValue(this MgtProductCustomerGroup source)
        {
            return source == MgtProductCustomerGroup.All ? "all" : ((byte)source).ToString();
        }
        public static string ToApiValue(this MgtProductVisibility source)
        {
            return ((byte)source).ToString();
        }
        public static string ToApiValue(this MgtProductType source)
        {
            return source.ToString().ToLower();

        }
        public static string ToApiValue(this MgtProductOptionType source)
        {
            // This reverses ToOptionType: value 3 gives "drop_down", and values above 9 throw
            // IndexOutOfRangeException.
            return _optionTypes[(int)source];
        }
        public static string ToApiValue(this MgtPriceType source)
        {
            return source.ToString().ToLower();
        }
        public static string ToApiValue(this MgtOrderStatus source)
        {
            return source.ToString().ToLower();
        }
        public static string ToApiValue(this bool source)
        {
            return source ? "1" : "0";
        }
        #endregion
    }
}
