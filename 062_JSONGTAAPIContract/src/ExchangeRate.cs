using System;

namespace JSON.GTA.API.Contract
{
    /// <summary>
    /// 货币对人民币的汇率
    /// </summary>
    [Serializable]
    public class ExchangeRate
    {
        /// <summary>
        /// 货币代码，如 USD
        /// </summary>
        public string CurrencyCode { get; set; }

        /// <summary>
        /// 汇率
        /// </summary>
        public double Rate { get; set; }
    }
}
