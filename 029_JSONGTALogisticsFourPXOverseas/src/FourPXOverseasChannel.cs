/*
 * Immutable record of one shipping channel: the warehouse, product and carrier codes plus the
 * carrier's names, all assigned once by the constructor and exposed read-only.
 */
namespace JSON.GTA.Logistics.FourPXOverseas
{
    public class FourPXOverseasChannel
    {
        /// <summary>
        /// Arguments are stored as given, without null or blank checks, so callers must supply
        /// whatever codes the channel lookups compare against.
        /// </summary>
        public FourPXOverseasChannel(string warehouseCode, string carrierCode, string carrierName, string carrierEName,string productCode)
        {
            this.WarehouseCode = warehouseCode;
            this.CarrierCode = carrierCode;
            this.CarrierName = carrierName;
            this.CarrierEName = carrierEName;
            this.ProductCode = productCode;
        }

        public string WarehouseCode { get; private set; }

        public string ProductCode { get; private set; }

        public string CarrierCode { get; private set; }

        public string CarrierName { get; private set; }

        public string CarrierEName { get; private set; }
    }
}
