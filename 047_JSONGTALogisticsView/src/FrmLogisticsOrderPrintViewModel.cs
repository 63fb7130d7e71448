/*
 * Two one-way WPF value converters used by bindings. One turns a submitted flag into a status
 * text, and the other turns a LogisticsCompany value into its display name. ConvertBack throws in
 * both, so they suit only OneWay or OneTime bindings.
 */
using System;
using System.Windows;
using System.Windows.Data;
using JSON.GTA.API.Contract;

namespace JSON.GTA.Logistics.View
{
    public class BooleanToStatus : IValueConverter
    {

        #region IValueConverter 成员

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Anything that is not a boolean true, including null or a non-bool value, yields the
            // not-submitted text.
            if (value is bool && (bool)value)
            {
                return "已提交";
            }
            return "未提交";
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }

        #endregion
    }

    public class IntToLogisticsCommpanyCn : IValueConverter
    {

        #region IValueConverter 成员

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return ((LogisticsCompany)value).GetDisplayName();
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }

        #endregion
    }
}
