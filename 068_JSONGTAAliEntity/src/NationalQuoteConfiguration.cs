/*
 * Models a product's regional pricing in one of three modes: a percentage or relative adjustment
 * with one item per country, or absolute prices with one price map per country. The object is
 * fixed at construction, and null arrays become empty ones. ToJsonStringForConfigurationData
 * writes only the array the platform expects for the mode. ToJsonString and Create round-trip both
 * arrays plus the mode as a number for local storage. GetNationalQuotePrice parses absolute price
 * data returned by the platform.
 */
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace JSON.GTA.Ali.Entity
{
    /// <summary>
    /// 产品的区域定价：按比例、按差价（每个国家一项）或按SKU绝对价（每个国家一组价格）
    /// </summary>
    public class NationalQuoteConfiguration
    {
        public NationalQuoteConfiguration(NationalQuoteConfigurationType type, NationalQuoteConfigurationItem[] items, NationalQuotePrice[] price)
        {
            this.ConfigurationType = type;
            // Replacing null with empty arrays lets HasValue and both serializers read Length and
            // serialize without null checks.
            this.ConfigurationData = items ?? new NationalQuoteConfigurationItem[0];
            this.Price = price ?? new NationalQuotePrice[0];
        }

        public NationalQuoteConfigurationType ConfigurationType { get; private set; }

        /// <summary>
        /// 比例或差价定价的各国家设置
        /// </summary>
        public NationalQuoteConfigurationItem[] ConfigurationData { get; private set; }

        /// <summary>
        /// 绝对价定价的各国家价格
        /// </summary>
        public NationalQuotePrice[] Price { get; private set; }

        /// <summary>
        /// 是否设置了区域定价
        /// </summary>
        public bool HasValue
        {
            // True when either array has an entry, whatever the ConfigurationType, so an absolute
            // configuration holding only ConfigurationData items still reports a value.
            get { return this.ConfigurationData.Length > 0 || this.Price.Length > 0; }
        }

        /// <summary>
        /// 平台要求的 configurationData：绝对价时为价格列表，否则为国家设置列表
        /// </summary>
        public string ToJsonStringForConfigurationData()
        {
            // Only absolute selects Price; Percentage and Relative write ConfigurationData, for
            // example [{"shiptoCountry":"US","percentage":5,"relative":0.0}].
            return this.ConfigurationType == NationalQuoteConfigurationType.absolute
                ? JsonConvert.SerializeObject(this.Price)
                : JsonConvert.SerializeObject(this.ConfigurationData);
        }

        /// <summary>
        /// 本地保存用的JSON
        /// </summary>
        public string ToJsonString()
        {
            // The mode is stored as its number, 0, 1 or 2, and both arrays are always written, so
            // Create can restore either one.
            return new JObject
            {
                { "ConfigurationType", (int)this.ConfigurationType },
                { "ConfigurationData", JArray.FromObject(this.ConfigurationData) },
                { "Price", JArray.FromObject(this.Price) }
            }.ToString(Formatting.None);
        }

        /// <summary>
        /// 由 ToJsonString 的JSON还原
        /// </summary>
        public static NationalQuoteConfiguration Create(JObject json)
        {
            // Any int is cast to the enum without a range check, so a stored 5 yields an undefined
            // NationalQuoteConfigurationType.
            var type = (NationalQuoteConfigurationType)(int)json["ConfigurationType"];
            // A missing key gives null here, and the constructor turns that into an empty array;
            // the same applies to Price on the next line.
            var items = json["ConfigurationData"] == null ? null : json["ConfigurationData"].ToObject<NationalQuoteConfigurationItem[]>();
            var price = json["Price"] == null ? null : json["Price"].ToObject<NationalQuotePrice[]>();
            return new NationalQuoteConfiguration(type, items, price);
        }

        /// <summary>
        /// 解析平台返回的绝对价 configurationData
        /// </summary>
        public static NationalQuotePrice[] GetNationalQuotePrice(string configurationData)
        {
            // Blank text gives an empty array, while the text "null" would deserialize to null.
            return string.IsNullOrWhiteSpace(configurationData)
                ? new NationalQuotePrice[0]
                : JsonConvert.DeserializeObject<NationalQuotePrice[]>(configurationData);
        }
    }

    /// <summary>
    /// 区域定价中一个国家的比例或差价
    /// </summary>
    public class NationalQuoteConfigurationItem
    {
        public NationalQuoteConfigurationItem(string shiptoCountry)
        {
            this.ShiptoCountry = shiptoCountry;
        }

        /// <summary>
        /// The JsonProperty names fix the lowercase keys used in both the platform and the local
        /// JSON.
        /// </summary>
        [JsonProperty("shiptoCountry")]
        public string ShiptoCountry { get; private set; }

        /// <summary>
        /// Percentage holds whole numbers only, while Relative holds a double difference.
        /// </summary>
        [JsonProperty("percentage")]
        public int Percentage { get; set; }

        [JsonProperty("relative")]
        public double Relative { get; set; }
    }

    /// <summary>
    /// 区域定价中一个国家各SKU的绝对价
    /// </summary>
    public class NationalQuotePrice
    {
        [JsonProperty("shiptoCountry")]
        public string ShiptoCountry { get; set; }

        /// <summary>
        /// Each key in the map is a string that identifies a SKU and maps to its absolute price for
        /// that country.
        /// </summary>
        [JsonProperty("absoluteQuoteMap")]
        public Dictionary<string, double> AbsoluteQuoteMap { get; set; }
    }

    /// <summary>
    /// 区域定价方式（平台以小写名称传递）
    /// </summary>
    public enum NationalQuoteConfigurationType
    {
        /// <summary>
        /// Percentage and percentage share the value 0, so the lowercase platform name parses to
        /// the same member. Relative has no lowercase alias, so "relative" parses only with
        /// case-insensitive parsing.
        /// </summary>
        Percentage = 0,
        percentage = Percentage,
        Relative = 1,
        absolute = 2
    }
}
