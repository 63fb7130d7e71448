/*
 * Gathers a listing's shipping setup in one object: discounts, insurance, handling costs, tax,
 * package size and weight, and separate lists of domestic and international service options. The
 * package fields repeat those of EbayItemPackageDetails one for one, so the two objects can hold
 * different values. Nothing here copies between them.
 */
namespace JSON.GTA.Ebay.Entity
{
    /// <summary>
    /// 物品运输设置
    /// </summary>
    public class EbayItemShippingDetails
    {
        public int SeqID { get; set; }

        public string ShippingName { get; set; }

        /// <summary>
        /// ShippingType is an enum here, whereas EbayPackage.ShippingType is a free-text string.
        /// </summary>
        public EbayShippingTypeCode ShippingType { get; set; }

        public bool ApplyShippingDiscount { get; set; }

        public double CODCost { get; set; }

        /// <summary>
        /// ExcludeShipToLocation is a string array and is null until assigned.
        /// </summary>
        public string[] ExcludeShipToLocation { get; set; }

        public bool GlobalShipping { get; set; }

        public bool SellerExcludeShipToLocationsPreference { get; set; }

        public double InsuranceFee { get; set; }

        public InsuranceOptionCodeType InsuranceOption { get; set; }

        public bool InternationalPromotionalShippingDiscount { get; set; }

        public double InternationalPackagingHandlingCosts { get; set; }

        public double PackagingHandlingCosts { get; set; }

        public EbayMeasurementSystemCode MeasurementUnit { get; set; }

        public string OriginatingPostalCode { get; set; }

        public decimal PackageDepth { get; set; }

        public decimal PackageLength { get; set; }

        public decimal PackageWidth { get; set; }

        public bool ShippingIrregular { get; set; }

        public string ShippingPackage { get; set; }

        public decimal WeightMajor { get; set; }

        public decimal WeightMinor { get; set; }

        public string PaymentInstructions { get; set; }

        public bool PromotionalShippingDiscount { get; set; }

        public string DomesticRateTable { get; set; }

        public string InternationalRateTable { get; set; }

        public double SalesTaxPercent { get; set; }

        public string SalesTaxState { get; set; }

        public bool ShippingIncludedInTax { get; set; }

        public string ShippingDiscountProfileID { get; set; }

        /// <summary>
        /// Domestic and international options are separate arrays of different types. The
        /// international type lacks the surcharge, free-shipping, expedited, pickup and
        /// shipping-time fields, and adds ShipToLocation.
        /// </summary>
        public EbayItemShippingServiceOptions[] ShippingServiceOptions { get; set; }

        public EbayItemInternationalShippingServiceOptions[] InternationalShippingServiceOption { get; set; }
    }
}
