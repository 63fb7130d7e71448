/*
 * Holds one buyer address as plain settable values. EbayInvoice creates one of these in its
 * constructor and EbayOrder creates two, so these address objects exist on any newly built owner
 * and are filled in place.
 */
namespace JSON.GTA.Ebay.Entity
{
    /// <summary>
    /// 买家地址（发货单、订单和PayPal地址）
    /// </summary>
    public class EbayAddress
    {
        public AddressOwnerCode AddressOwner { get; set; }

        public string BuyerUserID { get; set; }

        public string AddressID { get; set; }

        public string ExternalAddressID { get; set; }

        public string Name { get; set; }

        public string FirstName { get; set; }

        public string LastName { get; set; }

        public string Email { get; set; }

        public string Phone { get; set; }

        /// <summary>
        /// Street sits beside Street1 and Street2, and nothing here combines or splits them.
        /// </summary>
        public string Street { get; set; }

        public string Street1 { get; set; }

        public string Street2 { get; set; }

        public string CityName { get; set; }

        public string StateOrProvince { get; set; }

        public string PostalCode { get; set; }

        /// <summary>
        /// Country is an enum while CountryName is free text, and the two are set separately.
        /// </summary>
        public EbayCountryCodeType Country { get; set; }

        public string CountryName { get; set; }

        public string Currency { get; set; }
    }
}
