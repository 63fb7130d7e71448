// Stands in for the Qimen SDK (QimenCloud.*, Top.Api.*), which no package registry serves.
// Written from what 061 MS.Qm.Sdk and 012 JSON.GTA.Ali.API read of a gateway reply.
using System.Xml.Serialization;

namespace QimenCloud.Api
{
    /// <summary>
    /// Base of every gateway reply: the raw text and the gateway's outcome fields.
    /// </summary>
    public abstract class QimenCloudResponse
    {
        /// <summary>
        /// The reply text as received.
        /// </summary>
        [XmlIgnore]
        public string Body { get; set; }

        /// <summary>
        /// "success" or "failure".
        /// </summary>
        [XmlElement("flag")]
        public string Flag { get; set; }

        [XmlElement("code")]
        public string Code { get; set; }

        [XmlElement("message")]
        public string Message { get; set; }

        [XmlElement("sub_code")]
        public string SubCode { get; set; }

        [XmlElement("sub_message")]
        public string SubMessage { get; set; }

        [XmlElement("request_id")]
        public string RequestId { get; set; }
    }
}
