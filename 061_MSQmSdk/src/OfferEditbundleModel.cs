/*
 * Holds the result of editing an offer bundle; its shape matches the create-bundle result, with
 * bundle id, error code, message and time stamp.
 */
using System.Xml.Serialization;

namespace MS.Qm.Sdk
{
    ///<summary>
    /// TOP API: aliexpress.offer.editbundle
    /// 
    /// </summary>
    public class OfferEditbundleModel:ErrorMsgBase
    {
        [XmlElement("result")]
        public OfferEditbundleModel.Result result { get; set; }

        public class Result
        {
            /// <summary>
            /// A long, so an absent element yields 0 rather than null.
            /// </summary>
            [XmlElement("bundle_id")]
            public long bundle_id { get; set; }

            [XmlElement("error_code")]
            public long error_code { get; set; }

            [XmlElement("error_message")]
            public string error_message { get; set; }

            [XmlElement("time_stamp")]
            public string time_stamp { get; set; }
        }
    }
}
