/*
 * Formats a byte count as text using 1024-based units, choosing the largest unit the size strictly
 * exceeds and rounding to two decimals.
 */
using System.Windows.Controls;
using System.Windows.Data;
using System;
using System.Globalization;

namespace JSON.GTA.ClearSpace.Converter
{
    /// <summary>
    /// 文件大小转换格式 G MB KB b
    /// </summary>
    public class FileSizeConverter : IValueConverter
    {
       

        /// <summary>
        /// Both thresholds are doubles (2^30 and 2^20), so dividing by them gives a fractional
        /// result.
        /// </summary>
        private double g = 1024.0 * 1024.0 * 1024.0;
        private double m = 1048576.00;

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var size = JSON.GTA.ClearSpace.Convert.ToLong(value);
            // The comparisons are strict: 1,572,864 becomes "1.5 MB", while exactly 1024 stays
            // "1024 b" and exactly 1,048,576 becomes "1024 KB".
            if (size > g)
            {
                return Math.Round(size / g, 2) + " G";
            }
            if (size > m)
            {
                return Math.Round(size / m, 2) + " MB";
            }
            else if (size > 1024)
            {
                return Math.Round((double)size / 1024, 2) + " KB";
            }
            return size + " b";

        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
