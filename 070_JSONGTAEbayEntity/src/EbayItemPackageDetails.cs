/*
 * Holds a listing's package size and weight as decimals, measured in MeasurementUnit. The weight
 * is kept as two separate values, and the same fields appear again on EbayItemShippingDetails.
 */
namespace JSON.GTA.Ebay.Entity
{
    /// <summary>
    /// 物品包装尺寸和重量
    /// </summary>
    public class EbayItemPackageDetails
    {
        public EbayMeasurementSystemCode MeasurementUnit { get; set; }

        public decimal PackageDepth { get; set; }

        public decimal PackageLength { get; set; }

        public decimal PackageWidth { get; set; }

        public bool ShippingIrregular { get; set; }

        public string ShippingPackage { get; set; }

        public decimal WeightMajor { get; set; }

        public decimal WeightMinor { get; set; }
    }
}
