/*
 * An eBay site: its numeric ID, its site name and the currency it uses.
 */
namespace JSON.GTA.Ebay.Entity
{
    /// <summary>
    /// eBay站点
    /// </summary>
    public class EbaySiteDetails
    {
        public int SiteID { get; set; }

        public string Site { get; set; }

        public EbayCurrencyCodeType Currency { get; set; }
    }
}
