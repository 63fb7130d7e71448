/*
 * Holds the result of deleting an offer bundle, which carries only an error code, a message and a
 * time stamp; no bundle id comes back.
 */
using System.Xml.Serialization;

namespace MS.Qm.Sdk
{
    ///<summary>
    /// TOP API: aliexpress.offer.deletebundle
    /// 
    /// </summary>
    public class OfferDeletebundleModel:ErrorMsgBase
    {
        [XmlElement("result")]
        public OfferDeletebundleModel.Result result { get; set; }

        public class Result
        {
            [XmlElement("error_code")]
            public long error_code { get; set; }

            [XmlElement("error_message")]
            public string error_message { get; set; }

            /// <summary>
            /// Kept as raw text; no date parsing is done here.
            /// </summary>
            [XmlElement("time_stamp")]
            public string time_stamp { get; set; }
        }
    }
}
