/*
 * Holds the flat reply of a buyer goods acceptance time call: is_success, a memo text, a long
 * sub_error_code and the request id, with no nested result object.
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
    /// Wwt_trade_extends_buyeracceptgoodstimebyidResult Data Structure.
    /// </summary>
    public class TradeExtendsbuyeracceptgoodstimebyidModel : ErrorMsgBase
    {
        public bool is_success { get; set; }

        public string memo { get; set; }

        public long sub_error_code { get; set; }

        public string request_id { get; set; }
    }
}
