using System;

namespace JSON.GTA.Wish.Entity
{
    /// <summary>
    /// 产品运送到的国家
    /// </summary>
    [Serializable]
    public class CountryShipping
    {
        /// <summary>
        /// 国家代码
        /// </summary>
        public string CountryCode { get; set; }
    }
}
