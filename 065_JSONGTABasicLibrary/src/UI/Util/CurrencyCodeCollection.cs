/*
 * Builds a fixed list of fifteen currency codes with Chinese names on first access to Current and
 * reuses it afterwards. The indexer finds a currency by code regardless of case. The shared
 * converter turns a bound code into the Chinese name through that same lookup. Unknown codes are
 * shown unchanged.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;
using System.Windows.Data;

namespace JSON.GTA.UI.Util
{
    /// <summary>
    /// 币种：代码和中文名。
    /// </summary>
    public class CurrencyCodeItem
    {
        public CurrencyCodeItem(string code, string nameCN)
        {
            Code = code;
            NameCN = nameCN;
        }

        public string Code { get; private set; }

        public string NameCN { get; private set; }

        /// <summary>
        /// Controls that show an item without a template display its Chinese name.
        /// </summary>
        public override string ToString()
        {
            return NameCN;
        }
    }

    /// <summary>
    /// 物流申报可选的币种（与各物流插件 CurrencyCode 枚举的成员一致）。
    /// </summary>
    public class CurrencyCodeCollection : ReadOnlyCollection<CurrencyCodeItem>
    {
        private static CurrencyCodeCollection _current;
        /// <summary>
        /// One converter instance is shared by every binding that uses CurrencyCodeConverter.
        /// </summary>
        private static readonly IValueConverter _currencyCodeConverter = new CodeToNameConverter();

        private CurrencyCodeCollection(IList<CurrencyCodeItem> list)
            : base(list)
        {
        }

        /// <summary>
        /// 按代码查找币种（不区分大小写），找不到时返回 null
        /// </summary>
        public CurrencyCodeItem this[string code]
        {
            // Linear search in list order; returns null when no code matches.
            get { return this.FirstOrDefault(c => string.Equals(c.Code, code, StringComparison.OrdinalIgnoreCase)); }
        }

        public static CurrencyCodeCollection Current
        {
            get
            {
                // The list is created once; every later call returns that same instance.
                if (_current == null)
                {
                    // The order here is the order in which the list shows the currencies.
                    _current = new CurrencyCodeCollection(new[]
                    {
                        new CurrencyCodeItem("CNY", "人民币"),
                        new CurrencyCodeItem("HKD", "港币"),
                        new CurrencyCodeItem("USD", "美元"),
                        new CurrencyCodeItem("NTD", "新台币"),
                        new CurrencyCodeItem("RUB", "卢布"),
                        new CurrencyCodeItem("EUR", "欧元"),
                        new CurrencyCodeItem("MOP", "澳门元"),
                        new CurrencyCodeItem("SGD", "新元"),
                        new CurrencyCodeItem("JPY", "日元"),
                        new CurrencyCodeItem("KRW", "韩元"),
                        new CurrencyCodeItem("MYR", "马币"),
                        new CurrencyCodeItem("VND", "越南盾"),
                        new CurrencyCodeItem("THB", "泰铢"),
                        new CurrencyCodeItem("AUD", "澳大利亚元"),
                        new CurrencyCodeItem("MNT", "图格里克"),
                    });
                }
                return _current;
            }
        }

        /// <summary>
        /// 把币种代码（字符串或枚举）显示为中文名（未知代码原样显示）
        /// </summary>
        public static IValueConverter CurrencyCodeConverter
        {
            get { return _currencyCodeConverter; }
        }

        private class CodeToNameConverter : IValueConverter
        {
            public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
            {
                if (value == null)
                    return null;
                // An enum value's ToString gives its member name, so a member named USD finds the
                // USD entry and shows its Chinese name.
                var currency = Current[value.ToString()];
                // Example: "usd" shows the Chinese name for USD; an unlisted "GBP" is shown as
                // "GBP".
                return currency == null ? value.ToString() : currency.NameCN;
            }

            public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
            {
                // One-way only; writing back through the binding throws.
                throw new NotSupportedException();
            }
        }
    }
}
