/*
 * Reads the country list once, from Countries.xml in the application base directory, when
 * CountryCollection.Current is first read, and reuses it afterwards. The string indexer finds a
 * country by code. The converter uses that lookup to show a bound code as the Chinese name. A
 * missing or malformed file makes that first Current access throw, as XDocument.Load does.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using System.Windows.Data;

namespace JSON.GTA.UI.Util
{
    /// <summary>
    /// 国家：二字代码（ISO 3166-1）、中文名、英文名。
    /// </summary>
    public class Country
    {
        public Country(string code, string nameCN, string nameEN)
        {
            Code = code;
            NameCN = nameCN;
            NameEN = nameEN;
        }

        public string Code { get; private set; }

        public string NameCN { get; private set; }

        public string NameEN { get; private set; }

        /// <summary>
        /// Returning NameCN lets controls that show a Country without a template display its
        /// Chinese name.
        /// </summary>
        public override string ToString()
        {
            return NameCN;
        }
    }

    /// <summary>
    /// 全部国家，首次使用时读取程序目录下的 Countries.xml（&lt;Country&gt;&lt;Code/&gt;&lt;NameCN/&gt;&lt;NameEN/&gt;&lt;/Country&gt;）。
    /// </summary>
    public class CountryCollection : ReadOnlyCollection<Country>
    {
        private static CountryCollection _current;

        private CountryCollection(IList<Country> list)
            : base(list)
        {
        }

        /// <summary>
        /// 按代码查找国家（不区分大小写），找不到时返回 null
        /// </summary>
        public Country this[string code]
        {
            // Linear search in file order; with duplicate codes the first entry wins; a null code
            // matches an entry whose Code element was missing.
            get { return this.FirstOrDefault(c => string.Equals(c.Code, code, StringComparison.OrdinalIgnoreCase)); }
        }

        public static CountryCollection Current
        {
            get
            {
                // Later calls return the same instance without rereading the file.
                if (_current == null)
                {
                    _current = Load();
                }
                return _current;
            }
        }

        private static CountryCollection Load()
        {
            var fileName = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Countries.xml");
            // A missing Code, NameCN or NameEN child casts to null rather than throwing; countries
            // stay in file order.
            var countries = XDocument.Load(fileName).Root.Elements("Country")
                .Select(e => new Country((string)e.Element("Code"), (string)e.Element("NameCN"), (string)e.Element("NameEN")))
                .ToArray();
            return new CountryCollection(countries);
        }
    }

    /// <summary>
    /// 国家在界面上的显示
    /// </summary>
    public static class CountryCollectionExtension
    {
        private static readonly IValueConverter _countryConverter = new CodeToNameConverter();

        /// <summary>
        /// 把国家代码显示为中文名（未知代码原样显示）
        /// </summary>
        public static IValueConverter CountryConverter
        {
            get { return _countryConverter; }
        }

        private class CodeToNameConverter : IValueConverter
        {
            public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
            {
                // Other values go through ToString, so non-string codes also resolve.
                if (value == null)
                    return null;
                var country = CountryCollection.Current[value.ToString()];
                // Example: "cn" finds an entry with code "CN" regardless of case; an unlisted "XX"
                // is shown as "XX".
                return country == null ? value.ToString() : country.NameCN;
            }

            public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
            {
                // One-way only; bindings that write back fail here.
                throw new NotSupportedException();
            }
        }
    }
}
