/*
 * Describes one international shipping service with its priority, costs and the locations it ships
 * to. SeqID is nullable and reads null until set, while TemplateSeqID is a plain int and reads
 * zero.
 */
namespace JSON.GTA.Ebay.Entity
{
    /// <summary>
    /// 国际运输服务
    /// </summary>
    public class EbayItemInternationalShippingServiceOptions
    {
        public int? SeqID { get; set; }

        public int TemplateSeqID { get; set; }

        public string ShippingService { get; set; }

        public int ShippingServicePriority { get; set; }

        public double ShippingServiceCost { get; set; }

        public double ShippingServiceAdditionalCost { get; set; }

        public double ShippingInsuranceCost { get; set; }

        public double ImportCharge { get; set; }

        public EbayShippingLocationDetails[] ShipToLocation { get; set; }
    }
}
