/*
 * Loads a list of countries from an XML file, sorted by English name, and looks a country up by
 * code, alternate code or name. Create walks the XML with a forward-only reader, collects the
 * child element text inside each Country element, and builds the Country when its end tag arrives.
 * Current caches the collection loaded from Countries.xml on first access. Each Country splits its
 * comma-separated alternate codes into an upper-cased read-only list.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.Collections.ObjectModel;
using System.IO;
using System.Xml.Serialization;

namespace JSON.LogisticsDock
{
    public class Country
    {
        /// <summary>
        /// Shared "Other" instance; its empty moreCodes string leaves MoreCodes null.
        /// </summary>
        private static readonly Country _other = new Country("Other", string.Empty, "其它", "Other");

        public Country(string code, string moreCodes, string nameCN, string nameEN)
        {
            Code = code;
            // Empty entries are dropped and the rest trimmed and upper-cased, so " us, usa ,,"
            // becomes US and USA. If none remain, MoreCodes stays null rather than becoming an
            // empty list.
            if (!string.IsNullOrWhiteSpace(moreCodes))
            {
                var cds = moreCodes.Split(',');
                var list = new List<string>();
                foreach (var cd in cds)
                {
                    if (!string.IsNullOrWhiteSpace(cd))
                    {
                        list.Add(cd.Trim().ToUpper());
                    }
                }
                if (list.Count > 0)
                {
                    MoreCodes = new ReadOnlyCollection<string>(list);
                }
            }
            NameCN = nameCN;
            NameEN = nameEN;
        }

        public string Code { get; private set; }

        public ReadOnlyCollection<string> MoreCodes { get; private set; }

        public string NameCN { get; private set; }

        public string NameEN { get; private set; }

        /// <summary>
        /// “其它”
        /// </summary>
        public static Country Other { get { return _other; } }

        public override string ToString()
        {
            return string.Format("{0}({1})", NameEN, NameCN);
        }
    }

    public class CountryCollection : ReadOnlyCollection<Country>
    {
        private static CountryCollection _current;

        private CountryCollection(IList<Country> list)
            : base(list)
        {
        }

        /// <summary>
        /// Searches in three passes, in priority order: exact code, then any alternate code, then
        /// the Chinese or English name, all case-insensitive. The first match in sorted order wins.
        /// A blank or unmatched key throws a plain Exception instead of returning null or Other.
        /// </summary>
        public Country this[string code]
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(code))
                {
                    foreach (var country in Items)
                    {
                        if (string.Compare(code, country.Code, true) == 0)
                        {
                            return country;
                        }
                    }
                    foreach (var country in Items)
                    {
                        // Countries without alternate codes have a null MoreCodes and are skipped.
                        if (country.MoreCodes != null)
                        {
                            foreach (var cd in country.MoreCodes)
                            {
                                if (string.Compare(code, cd, true) == 0)
                                {
                                    return country;
                                }
                            }
                        }
                    }
                    foreach (var country in Items)
                    {
                        if (string.Compare(code, country.NameCN, true) == 0 || string.Compare(code, country.NameEN, true) == 0)
                        {
                            return country;
                        }
                    }
                }
                throw new Exception(string.Format("未找到指定国家{0}的本地化字符串", code));
            }
        }

        public static CountryCollection Current
        {
            get
            {
                // Loaded once from Countries.xml, resolved against the process's current
                // directory, and reused. A missing file throws from FileStream on first access.
                if (_current == null)
                {
                    _current = Create("Countries.xml");
                }
                return _current;
            }
        }

        public static CountryCollection Create(string fileName)
        {
            var tmp = new List<Country>();
            using (var stream = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.Read))
            {
                // External resolution is disabled and DTDs are ignored while reading.
                using (XmlReader rdr = new XmlTextReader(stream) { XmlResolver = null, DtdProcessing = DtdProcessing.Ignore })
                {
                    var countryNodeName = "Country";
                    var codeNodeName = "Code";
                    var nameCNNode = "NameCN";
                    var nameENNode = "NameEN";
                    var moreCodesNode = "MoreCodes";

                    // State for the Country element being read. The field buffers are cleared at
                    // each Country start tag so values never carry over from the previous entry.
                    var isReadingCountry = false;
                    var code = string.Empty;
                    var moreCodes = string.Empty;
                    var nameCN = string.Empty;
                    var nameEN = string.Empty;
                    var localName = string.Empty;
                    while (rdr.Read())
                    {
                        switch (rdr.NodeType)
                        {
                            case XmlNodeType.Element:
                                if (rdr.Name == countryNodeName)
                                {
                                    isReadingCountry = true;
                                    code = string.Empty;
                                    moreCodes = string.Empty;
                                    nameCN = string.Empty;
                                    nameEN = string.Empty;
                                    localName = string.Empty;
                                }
                                else if (isReadingCountry)
                                {
                                    // Remembers the last child element name so the next text node
                                    // goes to the matching field. Element names other than the
                                    // four known ones are ignored.
                                    localName = rdr.Name;
                                }
                                break;
                            case XmlNodeType.EndElement:
                                if (isReadingCountry && rdr.Name == "Country")
                                {
                                    // Built when the Country end tag arrives, from whatever
                                    // children were seen; missing children stay empty strings.
                                    tmp.Add(new Country(code, moreCodes, nameCN, nameEN));
                                    isReadingCountry = false;
                                }
                                break;
                            case XmlNodeType.Text:
                                if (isReadingCountry)
                                {
                                    if (localName == codeNodeName)
                                    {
                                        code = rdr.Value;
                                    }
                                    else if (localName == moreCodesNode)
                                    {
                                        moreCodes = rdr.Value;
                                    }
                                    else if (localName == nameCNNode)
                                    {
                                        nameCN = rdr.Value;
                                    }
                                    else if (localName == nameENNode)
                                    {
                                        nameEN = rdr.Value;
                                    }
                                }
                                break;
                            default:
                                break;
                        }
                    }
                }
            }
            // Sorting by NameEN before wrapping fixes both the order the indexer searches and the
            // order of enumeration.
            return new CountryCollection(tmp.OrderBy(o => o.NameEN).ToArray());
        }
    }
}
