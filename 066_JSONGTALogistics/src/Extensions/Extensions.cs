/*
 * Maps a LogisticsCompany to the member of enum T that has the same name.
 */
using System;
using System.Linq;

namespace JSON.GTA.Logistics.Extensions
{
    public static class Extensions
    {
        /// <summary>
        /// 按名称把物流公司转换成同名的另一个枚举值（如 JSON.LogisticsDock.LogisticsCompanyLDO）；
        /// 一个值有几种写法时取另一个枚举里有的那一个。
        /// </summary>
        public static T ToEmun<T>(this LogisticsCompany company) where T : struct
        {
            // Collects every name that shares company's numeric value and picks the first one T
            // defines; otherwise Enum.Parse throws on the ToString name if T lacks it.
            string name = Enum.GetNames(typeof(LogisticsCompany))
                .Where(n => (LogisticsCompany)Enum.Parse(typeof(LogisticsCompany), n) == company)
                .FirstOrDefault(n => Enum.IsDefined(typeof(T), n)) ?? company.ToString();
            return (T)Enum.Parse(typeof(T), name);
        }
    }
}
