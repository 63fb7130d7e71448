/*
 * Holds the outcome of a seller shipment call as flat fields only: result_success, a string error
 * code and description, and the request id of the call.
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
    /// Wlb_logistics_sellershipmentfortopbyidResult Data Structure.
    /// </summary>
    public class LogisticsSellershipmentfortopbyidModel : ErrorMsgBase
    {

        public string result_error_code { get; set; }

        public string result_error_desc { get; set; }

        public bool result_success { get; set; }

        public string request_id { get; set; }
    }

}
