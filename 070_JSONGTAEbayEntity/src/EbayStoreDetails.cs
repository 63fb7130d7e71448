/*
 * Basic eBay store information: name, URL, description and the store's custom categories as an
 * array.
 */
namespace JSON.GTA.Ebay.Entity
{
    /// <summary>
    /// eBay店铺信息
    /// </summary>
    public class EbayStoreDetails
    {
        public string Name { get; set; }

        public string URL { get; set; }

        public string Description { get; set; }

        public CustomCategory[] CustomCategorys { get; set; }
    }
}
