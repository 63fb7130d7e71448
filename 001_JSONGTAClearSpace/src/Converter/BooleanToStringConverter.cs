/*
 * Maps a bound bool to one of two configurable strings and back. Anything other than true,
 * including null or a non-bool, gives FalseValue, and ConvertBack returns true only for a string
 * equal to TrueValue.
 */
using System;
using System.Windows.Data;

namespace JSON.GTA.ClearSpace.Converter
{
    internal class BooleanToStringConverter : System.Windows.Data.IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (value as bool? == true)
                return TrueValue;
            else
                return FalseValue;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return value as string == TrueValue ? true : false;
        }

        public string TrueValue { get; set; }

        public string FalseValue { get; set; }
    }
}
