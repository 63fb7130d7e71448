/*
 * Maps the photo bank info reply into one Result with capicity and useage counts and error values.
 */
using System.Xml.Serialization;

namespace MS.Qm.Sdk
{
    /// <summary>
    /// TOP API: qimen.photobank.getphotobankinfobyid response.
    /// 
    /// 
    /// </summary>
    public class PhotobankGetphotobankinfobyidModel : ErrorMsgBase
    {
        [XmlElement("result")]
        public Result result { get; set; }

        public class Result
        {
            
            /// <summary>
            /// Both counts are longs read separately, and no ratio of used to total is derived
            /// here.
            /// </summary>
            [XmlElement("capicity")]
            public long capicity { get; set; }
            
            [XmlElement("useage")]
            public long useage { get; set; }
            
            [XmlElement("error_code")]
            public long error_code { get; set; }
            
            [XmlElement("error_message")]
            public string error_message { get; set; }
            
        }
    }
}
