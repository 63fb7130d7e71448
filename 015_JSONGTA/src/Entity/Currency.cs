/*
 * Plain data record of a currency's code, symbol and default fraction digits.
 */
using System;

namespace JSON.GTA.Entity
{
    public class Currency
    {
        public UInt32 DefaultFractionDigits { get; set; }

        public string CurrencyCode { get; set; }

        public string Symbol { get; set; }
    }
}
