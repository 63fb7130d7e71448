/*
 * Holds one postal address of an order as plain strings. MgtOrderInfo uses it for both its billing
 * and its shipping address, and nothing here checks or formats the values.
 */
namespace JSON.GTA.Magento.Entity
{
    /// <summary>
    /// 订单地址
    /// </summary>
    public class MgtOrderAddress
    {
        public string Name { get; set; }

        public string Company { get; set; }

        public string Street { get; set; }

        public string City { get; set; }

        public string Region { get; set; }

        public string PostCode { get; set; }

        /// <summary>
        /// 国家代码
        /// </summary>
        public string Country { get; set; }

        public string Telephone { get; set; }

        public string Fax { get; set; }
    }
}
