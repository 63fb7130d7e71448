/*
 * Holds the reply of a seller address lookup, split into three arrays of addresses: pickup, refund
 * and sender. The three nested address classes carry the same set of fields in different orders,
 * so code that copies between them must map by name, not by position. The outcome is reported by
 * result_success together with result_error_code and error_desc, in addition to the members
 * inherited from ErrorMsgBase.
 */
using System.Xml.Serialization;
using System.Xml.Schema;
using MS.Qm.Sdk;

namespace MS.Qm.Sdk
{
    using System.Xml.Serialization;
    using System.Xml.Schema;
    using MS.Qm.Sdk;
    /// <summary>
    /// Wlb_logistics_getlogisticsselleraddressesbyidResult Data Structure.
    /// </summary>
    public class LogisticsGetlogisticsselleraddressesbyidModel : ErrorMsgBase
    {


        /// <summary>
        /// 取件人地址列表。
        /// </summary>
        public Pickup_Seller_Address_List[] pickup_seller_address_list { get; set; }

        /// <summary>
        /// Each of the three address arrays is null on a new instance, so check each one before
        /// looping instead of assuming an empty array.
        /// </summary>
        public Refund_Seller_Address_List[] refund_seller_address_list { get; set; }

        /// <summary>
        /// This is a long, unlike the string error codes in several other reply models here, and it
        /// is 0 on a new instance.
        /// </summary>
        public long result_error_code { get; set; }

        public string error_desc { get; set; }

        /// <summary>
        /// This is false until set, so read it together with result_error_code and error_desc
        /// before trusting the address arrays.
        /// </summary>
        public bool result_success { get; set; }


        /// <summary>
        /// 发件人地址列表。
        /// </summary>
        public Sender_Seller_Address_List[] sender_seller_address_list { get; set; }

        public string request_id { get; set; }

        /// <summary>
        /// 地址。
        /// </summary>
        public class Pickup_Seller_Address_List
        {

            public string mobile { get; set; }

            public string fax { get; set; }

            public bool need_to_update { get; set; }

            public string street { get; set; }

            public long address_id { get; set; }

            public string city { get; set; }

            public string country { get; set; }

            public string county { get; set; }

            public string email { get; set; }

            /// <summary>
            /// is_default is a long, not a bool, so compare it against a number instead of testing
            /// it as a flag.
            /// </summary>
            public long is_default { get; set; }

            public string language { get; set; }

            public string member_type { get; set; }

            public string name { get; set; }

            public string phone { get; set; }

            public string postcode { get; set; }

            public string province { get; set; }

            public string street_address { get; set; }

            public string trademanage_id { get; set; }
        }


        /// <summary>
        /// 地址。
        /// </summary>
        public class Refund_Seller_Address_List
        {

            public long address_id { get; set; }

            public string city { get; set; }

            public string country { get; set; }

            public string county { get; set; }

            public string email { get; set; }

            public string fax { get; set; }

            public long is_default { get; set; }

            public string language { get; set; }

            public string member_type { get; set; }

            public string mobile { get; set; }

            public string name { get; set; }

            public bool need_to_update { get; set; }

            public string phone { get; set; }

            public string postcode { get; set; }

            public string province { get; set; }

            public string street { get; set; }

            public string street_address { get; set; }

            public string trademanage_id { get; set; }
        }


        /// <summary>
        /// 地址。
        /// </summary>
        public class Sender_Seller_Address_List
        {

            public long address_id { get; set; }

            public string city { get; set; }

            public string country { get; set; }

            public string county { get; set; }

            public string email { get; set; }

            public string fax { get; set; }

            public long is_default { get; set; }

            public string language { get; set; }

            public string member_type { get; set; }

            public string mobile { get; set; }

            public bool need_to_update { get; set; }

            public string name { get; set; }

            public string phone { get; set; }

            public string postcode { get; set; }

            public string province { get; set; }

            public string street_address { get; set; }

            public string trademanage_id { get; set; }

            /// <summary>
            /// street comes last here but earlier in the other two address classes, and the members
            /// match by name across all three.
            /// </summary>
            public string street { get; set; }
        }

    }

}
