/*
 * Holds a listing's return policy entirely as strings, so values such as the return window or the
 * restocking fee are text rather than numbers or enums.
 */
namespace JSON.GTA.Ebay.Entity
{
    /// <summary>
    /// 退货策略
    /// </summary>
    public class EbayItemReturnPolicyDetails
    {
        public string ReturnPolicyName { get; set; }

        public string Description { get; set; }

        public string EAN { get; set; }

        /// <summary>
        /// Most settings come in pairs, such as Refund and RefundOption, or ReturnsWithin and
        /// ReturnsWithinOption. Nothing here keeps a pair consistent.
        /// </summary>
        public string Refund { get; set; }

        public string RefundOption { get; set; }

        public string ReturnsWithin { get; set; }

        public string ReturnsWithinOption { get; set; }

        public string ShippingCostPaidBy { get; set; }

        public string ShippingCostPaidByOption { get; set; }

        public string RestockingFeeValue { get; set; }

        public string RestockingFeeValueOption { get; set; }

        public string ReturnsAccepted { get; set; }

        public string ReturnsAcceptedOption { get; set; }

        public string WarrantyDurationOption { get; set; }

        public string WarrantyOfferedOption { get; set; }

        public string WarrantyTypeOption { get; set; }
    }
}
