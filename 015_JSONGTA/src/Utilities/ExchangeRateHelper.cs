/*
 * Keeps an in-memory list of exchange rates. On first read it loads the list from a cached XML
 * file, or starts an empty one when no file exists, and then asks the inventory API client for
 * fresh rates. A successful API result replaces the list and is written back to the same file.
 */
using JSON.GTA.API.Contract;
using System.Collections.Generic;
using System.IO;

namespace JSON.GTA.Utilities
{
    public static class ExchangeRateHelper
    {
        private static readonly string filePath = Path.Combine(AppUtility.DataPath, "ExchangeRate.xml");

        /// <summary>
        /// Null until the first read of ExchangeRate; loadData then assigns it from the file or an
        /// empty list.
        /// </summary>
        private static List<ExchangeRate> _exchangeRate;

        private static void loadData()
        {
            if (File.Exists(filePath))
            {
                _exchangeRate = SerializeHelper.Deserialize<List<ExchangeRate>>(filePath, SerializeType.Xml);
            }
            else
            {
                _exchangeRate = new List<ExchangeRate>();
            }

            ThreadProxy.Execute(() =>
            {
                return ApiClient.GetInventoryClient().GetExchangeRate();
            }, (result) =>
            {
                // Error results or results of another type keep the file-based or empty list.
                if (!result.HasError && result.Result is List<ExchangeRate>)
                {
                    _exchangeRate = result.Result as List<ExchangeRate>;
                    // Serializes through the ExchangeRate property, which now returns the list
                    // just assigned, because the is check ruled out null.
                    File.WriteAllText(filePath, SerializeHelper.Serialize<List<ExchangeRate>>(ExchangeRate, SerializeType.Xml));
                }
            }, null);
        }

        public static List<ExchangeRate> ExchangeRate
        {
            get
            {
                // While no file exists and the fetch has not finished, this returns an empty list,
                // and only the first call starts a fetch.
                if (_exchangeRate == null)
                {
                    loadData();
                }
                return _exchangeRate;
            }
        }
    }
}
