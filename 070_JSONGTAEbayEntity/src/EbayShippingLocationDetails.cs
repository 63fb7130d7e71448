/*
 * Wraps a single shipping destination, held as a string.
 */
namespace JSON.GTA.Ebay.Entity
{
    /// <summary>
    /// 运送目的地
    /// </summary>
    public class EbayShippingLocationDetails
    {
        public string ShippingLocation { get; set; }
    }
}
