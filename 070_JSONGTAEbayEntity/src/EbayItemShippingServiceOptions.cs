/*
 * Describes one domestic shipping service offered on a listing: its priority, costs, service flags
 * and shipping-time range.
 */
namespace JSON.GTA.Ebay.Entity
{
    /// <summary>
    /// 国内运输服务
    /// </summary>
    public class EbayItemShippingServiceOptions
    {
        /// <summary>
        /// SeqID is nullable and reads null until set. TemplateSeqID is a plain int and reads zero.
        /// </summary>
        public int? SeqID { get; set; }

        public int TemplateSeqID { get; set; }

        public string ShippingService { get; set; }

        public int ShippingServicePriority { get; set; }

        public double ShippingServiceCost { get; set; }

        public double ShippingServiceAdditionalCost { get; set; }

        public double ShippingInsuranceCost { get; set; }

        public double ShippingSurcharge { get; set; }

        public double ImportCharge { get; set; }

        public bool ExpeditedService { get; set; }

        public bool FreeShipping { get; set; }

        public bool LocalPickup { get; set; }

        /// <summary>
        /// ShippingTimeMin and ShippingTimeMax are independent ints, and nothing here checks that
        /// the minimum is not above the maximum.
        /// </summary>
        public int ShippingTimeMin { get; set; }

        public int ShippingTimeMax { get; set; }
    }
}
