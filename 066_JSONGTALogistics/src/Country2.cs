/*
 * Loads countries from Countries.xml, sorts them by English name, and caches the result in Current
 * on first access. The file is looked up in the directory of the assembly that holds
 * Country2Collection. Create reads any given file and returns a new collection without touching
 * the cache. The indexer finds a country by code regardless of case.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace JSON.GTA.Logistics
{
    /// <summary>
    /// 国家：两位代码、中文名和英文名
    /// </summary>
    public class Country2
    {
        public Country2(string code, string nameCN, string nameEN)
        {
            Code = code;
            NameCN = nameCN;
            NameEN = nameEN;
        }

        public string Code { get; private set; }

        public string NameCN { get; private set; }

        public string NameEN { get; private set; }

        public override string ToString()
        {
            // Example: English name "Japan" and Chinese name "日本" display as "Japan(日本)".
            return string.Format("{0}({1})", NameEN, NameCN);
        }
    }

    /// <summary>
    /// 国家列表，按英文名排序，可按代码查找。
    /// </summary>
    public class Country2Collection : ReadOnlyCollection<Country2>
    {
        private static Country2Collection _current;

        private Country2Collection(IList<Country2> list)
            : base(list)
        {
        }

        /// <summary>
        /// 按代码（不区分大小写）查找国家，找不到时返回 null
        /// </summary>
        public Country2 this[string code]
        {
            // Compares with culture-aware ignore-case; returns null when nothing matches, and the
            // first match wins with duplicate codes.
            get { return Items.FirstOrDefault(c => string.Compare(c.Code, code, true) == 0); }
        }

        /// <summary>
        /// 本程序集所在目录下 Countries.xml 的国家列表，首次使用时读取
        /// </summary>
        public static Country2Collection Current
        {
            get
            {
                if (_current == null)
                {
                    // Uses the assembly's own folder, which can differ from the application base
                    // directory that CountryCollection reads.
                    _current = Create(Path.Combine(Path.GetDirectoryName(typeof(Country2Collection).Assembly.Location), "Countries.xml"));
                }
                return _current;
            }
        }

        /// <summary>
        /// 读取国家文件：&lt;Countries&gt;&lt;Country&gt;&lt;Code/&gt;&lt;NameCN/&gt;&lt;NameEN/&gt;&lt;/Country&gt;...
        /// </summary>
        public static Country2Collection Create(string fileName)
        {
            var countries = XDocument.Load(fileName).Root.Elements("Country")
                .Select(e => new Country2((string)e.Element("Code"), (string)e.Element("NameCN"), (string)e.Element("NameEN")))
                .OrderBy(c => c.NameEN)
                .ToArray();
            return new Country2Collection(countries);
        }
    }
}
