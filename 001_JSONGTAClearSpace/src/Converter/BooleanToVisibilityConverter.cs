/*
 * Turns a bound value into Visible or Collapsed. The value is first read as a bool from its string
 * form, and anything that cannot be read, including null, counts as true. IsConver chooses which
 * way the mapping runs. ConvertBack instead uses the converter parameter to decide what Visible
 * means.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

namespace JSON.GTA.ClearSpace.Converter
{
    /// <summary>
    /// 判断值是否可用
    /// </summary>
    [ValueConversion(typeof(bool), typeof(System.Windows.Visibility))]
    public class BooleanToVisibilityConverter : System.Windows.Data.IValueConverter
    {
        /// <summary>
        /// 数据转换
        /// </summary>
        /// <param name="value"></param>
        /// <param name="targetType"></param>
        /// <param name="parameter"></param>
        /// <param name="culture"></param>
        /// <returns></returns>
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            var result = TryParseValue(value);
            // When IsConver is true, true maps to Visible. When it is false, which is the default,
            // true maps to Collapsed, so an unset converter hides the element for true.
            if (IsConver)
            {
                if (result)
                {
                    return System.Windows.Visibility.Visible;
                }
                else
                {
                    return System.Windows.Visibility.Collapsed;
                }
            }
            else
            {
                if (result)
                {
                    return System.Windows.Visibility.Collapsed;
                }
                else
                {
                    return System.Windows.Visibility.Visible;
                }
            }
           
        }
        /// <summary>
        /// Parses the value's ToString with bool.TryParse, which ignores case. Null and unparseable
        /// text such as "yes" both give true, so they are handled exactly like true.
        /// </summary>
        private static bool TryParseValue(object value)
        {
            bool result;
            if (value != null)
            {
                if (bool.TryParse(value.ToString(), out result))
                {
                    return result;
                }
                else
                {
                    return true;
                }
            }
            else
            {
                return true;
            }
        }


        /// <summary>
        /// 取反
        /// </summary>
        public bool IsConver
        {
            get;set;
        }
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // The parameter decides the result, not IsConver. Visible returns the parsed parameter
            // and any other value returns its negation, so with no parameter Visible gives true
            // and Collapsed gives false.
            bool result = TryParseValue(parameter);
            if (value is System.Windows.Visibility && ((Visibility)value == System.Windows.Visibility.Visible))
            {
                return result;
            }
            else
            {
                return (!result);
            }

        }
    }
}
