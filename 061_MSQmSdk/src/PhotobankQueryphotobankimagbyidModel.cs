/*
 * Maps the photo bank image query reply into one Result with an images string and error values.
 */
using System.Xml.Serialization;

namespace MS.Qm.Sdk
{
    /// <summary>
    /// TOP API: qimen.photobank.queryphotobankimagbyid response.
    /// 
    /// 
    /// </summary>
    public class PhotobankQueryphotobankimagbyidModel : ErrorMsgBase
    {
        [XmlElement("result")]
        public Result result { get; set; }

        public class Result
        {
            
            /// <summary>
            /// The images value is one string, not an array, and any list inside it is not split
            /// here.
            /// </summary>
            [XmlElement("images")]
            public string images { get; set; }
            
            [XmlElement("error_code")]
            public long error_code { get; set; }
            
            [XmlElement("error_message")]
            public string error_message { get; set; }
            
        }
    }
}
