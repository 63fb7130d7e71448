/*
 * Maps the reply for deleting unused photo bank images into one Result with a success flag, a
 * numeric error code and an error message.
 */
using System.Xml.Serialization;

namespace MS.Qm.Sdk
{
    /// <summary>
    /// TOP API: qimen.photobank.delunusephotobyid response.
    /// 
    /// 
    /// </summary>
    public class PhotobankDelunusephotobyidModel : ErrorMsgBase
    {
        [XmlElement("result")]
        public Result result { get; set; }

        public class Result
        {
            
            [XmlElement("error_message")]
            public string error_message { get; set; }
            
            [XmlElement("is_success")]
            public bool is_success { get; set; }
            
            /// <summary>
            /// Reads as 0 when the element is absent.
            /// </summary>
            [XmlElement("error_code")]
            public long error_code { get; set; }
            
        }
    }
}
