/*
 * Full product record that extends AliProductItem with detail text, mobile detail, price,
 * packaging and weight rules, templates, strategy, media, source, marketing parameters, reference
 * data, national quote configuration, and the property, custom property, SKU property and SKU
 * price lists.
 */
using System.Collections.ObjectModel;

namespace JSON.GTA.Ali.Entity
{
    /// <summary>
    /// 速卖通产品（含属性、SKU、图片等完整信息）
    /// </summary>
    public class AliProduct : AliProductItem
    {
        /// <summary>
        /// Creates ProductRefrence up front. Its setter is private and only this constructor
        /// assigns it, so the object is present after construction and callers fill it in rather
        /// than replace it.
        /// </summary>
        public AliProduct()
        {
            this.ProductRefrence = new AliProductRefrence();
        }

        public string Detail { get; set; }

        public MobileDetail MobileDetail { get; set; }

        public double ProductPrice { get; set; }

        /// <summary>
        /// 是否自定义计重
        /// </summary>
        public bool PackageType { get; set; }

        public uint LotNum { get; set; }

        public int PackageLength { get; set; }

        public int PackageWidth { get; set; }

        public int PackageHeight { get; set; }

        public bool IsPackSell { get; set; }

        public int BaseUnit { get; set; }

        public int AddUnit { get; set; }

        public double AddWeight { get; set; }

        public int BulkOrder { get; set; }

        public long PromiseTemplateID { get; set; }

        public long SizeChartId { get; set; }

        public AliReduceStrategy ReduceStrategy { get; set; }

        public string[] MediaId { get; set; }

        /// <summary>
        /// 产品来源（未发布的产品以来源地址保存）
        /// </summary>
        public object Source { get; set; }

        /// <summary>
        /// 申报、成本等参考信息
        /// </summary>
        public AliProductRefrence ProductRefrence { get; private set; }

        /// <summary>
        /// 营销参数
        /// </summary>
        public object Parameter { get; set; }

        public NationalQuoteConfiguration NationalQuoteConfiguration { get; set; }

        /// <summary>
        /// The four lists are read-only collections, so items are changed by assigning a whole new
        /// collection through the setter rather than by adding to it.
        /// </summary>
        public ReadOnlyCollection<AliProductProperty> PropertyList { get; set; }

        public ReadOnlyCollection<AliProductCustomProperty> CustomPropertyList { get; set; }

        public ReadOnlyCollection<AliProductSkuProperty> SkuPropertyList { get; set; }

        public ReadOnlyCollection<AliProductSkuPrice> SkuPriceList { get; set; }

        /// <summary>
        /// 是否有SKU价格
        /// </summary>
        public bool HasSkuPriceList
        {
            // False for a null list as well as an empty one.
            get { return this.SkuPriceList != null && this.SkuPriceList.Count > 0; }
        }
    }
}
