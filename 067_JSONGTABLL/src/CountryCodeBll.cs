/*
 * Looks up a country's English name by code through Country2Collection.Current, whose first use
 * loads Countries.xml; unknown codes give null.
 */
using JSON.GTA.Logistics;

namespace JSON.GTA.BLL
{
    /// <summary>
    /// 国家代码转英文国家名
    /// </summary>
    public class CountryCodeBll
    {
        private static readonly CountryCodeBll _instance = new CountryCodeBll();

        private CountryCodeBll()
        {
        }

        public static CountryCodeBll EnsureInstance()
        {
            return _instance;
        }

        /// <summary>
        /// 代码对应的英文国家名，未知代码返回 null
        /// </summary>
        public string this[string code]
        {
            get
            {
                Country2 country = Country2Collection.Current[code];
                return country == null ? null : country.NameEN;
            }
        }
    }
}
