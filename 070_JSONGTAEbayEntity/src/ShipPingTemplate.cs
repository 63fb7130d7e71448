/*
 * A shipping template tied to one eBay site. It holds domestic and international service options,
 * excluded destinations, handling costs, and package dimensions and weight. The site is fixed by
 * the constructor, and every other field is settable.
 */
namespace JSON.GTA.Ebay.Entity
{
    /// <summary>
    /// 物流模板
    /// </summary>
    public class ShipPingTemplate
    {
        public ShipPingTemplate(EbaySiteDetails site)
        {
            Site = site;
        }

        /// <summary>
        /// Nullable, so a template can exist with no sequence ID.
        /// </summary>
        public int? TemplateSeqID { get; set; }

        public string TemplateName { get; set; }

        public EbaySiteDetails Site { get; private set; }

        public EbayShippingTypeCode ShippingType { get; set; }

        public string[] ExcludeShipToLocation { get; set; }

        public bool GlobalShipping { get; set; }

        public bool SellerExcludeShipToLocationsPreference { get; set; }

        public double PackagingHandlingCosts { get; set; }

        public double InternationalPackagingHandlingCosts { get; set; }

        public string OriginatingPostalCode { get; set; }

        /// <summary>
        /// Dimensions and weights use decimal, while the handling costs above use double.
        /// </summary>
        public decimal PackageDepth { get; set; }

        public decimal PackageLength { get; set; }

        public decimal PackageWidth { get; set; }

        public bool ShippingIrregular { get; set; }

        public string ShippingPackage { get; set; }

        /// <summary>
        /// Weight is split into major and minor parts, held as separate decimals.
        /// </summary>
        public decimal WeightMajor { get; set; }

        public decimal WeightMinor { get; set; }

        public EbayItemShippingServiceOptions[] ShippingServiceOptions { get; set; }

        public EbayItemInternationalShippingServiceOptions[] InternationalShippingServiceOption { get; set; }
    }
}
