/*
 * A shipping service the user has configured, with its ID, name and alias, and flags for whether
 * it is selected or user-defined.
 */
namespace JSON.GTA.Ebay.Entity
{
    /// <summary>
    /// 用户配置的发货方式
    /// </summary>
    public class EbayShippingDetails
    {
        public int ShippingServiceId { get; set; }

        public string ShippingServiceName { get; set; }

        public string ShippingAlias { get; set; }

        public bool IsChecked { get; set; }

        public bool IsUserDefined { get; set; }
    }
}
