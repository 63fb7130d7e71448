/*
 * Holds one address and contact record as plain settable string properties; none is validated or
 * given a default, so each starts null until set.
 */
namespace JSON.LogisticsDock
{
    public class LogisticsAddressLDO
    {
        public string AliIM { get; set; }
        public string City { get; set; }
        /// <summary>
        /// The three country fields are set independently, and nothing here keeps the code and the
        /// two names consistent.
        /// </summary>
        public string CountryCode { get; set; }
        public string CountryCnName { get; set; }
        public string CountryEnName { get; set; }
        public string County { get; set; }
        public string Email { get; set; }       
        public string Mobile { get; set; }
        public string Name { get; set; }
        public string Postcode { get; set; }
        public string Province { get; set; }
        public string Street { get; set; }
        public string Tel { get; set; }
        public string Company { get; set; }
    }  
}
