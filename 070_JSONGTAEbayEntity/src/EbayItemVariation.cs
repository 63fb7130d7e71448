/*
 * Describes one variation of a multi-attribute listing: its own SKU, stock, prices, product codes
 * and the attribute values that pick it out from the other variations.
 */
namespace JSON.GTA.Ebay.Entity
{
    /// <summary>
    /// 多属性产品的一个变体
    /// </summary>
    public class EbayItemVariation
    {
        public string SKU { get; set; }

        public int Quantity { get; set; }

        public int QuantitySold { get; set; }

        public double StatrPrice { get; set; }

        public double OriginalRetailPrice { get; set; }

        public double MinimumAdvertisedPrice { get; set; }

        public EbayMinimumAdvertisedPriceExposureCodeType MinimumAdvertisedPriceExposure { get; set; }

        public double MadeForOutletComparisonPrice { get; set; }

        public bool SoldOffeBay { get; set; }

        public bool SoldOneBay { get; set; }

        public bool Delete { get; set; }

        /// <summary>
        /// VariationSpecifics holds this variation's name and value pairs, for example Name Color
        /// with Value ["Red"].
        /// </summary>
        public EbayItemAttr[] VariationSpecifics { get; set; }

        public string ISBN { get; set; }

        public string UPC { get; set; }

        public string EAN { get; set; }
    }
}
