/*
 * Maps the photo bank upload reply into one Result with the file name, dimensions, photo bank url,
 * status, the photo bank total and used sizes, a success flag and error values.
 */
using System.Xml.Serialization;

namespace MS.Qm.Sdk
{
    /// <summary>
    /// TOP API: qimen.photobank.uploadimageforsdk response.
    /// 
    /// 
    /// </summary>
    public class PhotobankUploadimageforsdkModel : ErrorMsgBase
    {
        [XmlElement("result")]
        public Result result { get; set; }

        public class Result
        {
            
            [XmlElement("error_message")]
            public string error_message { get; set; }
            
            [XmlElement("file_name")]
            public string file_name { get; set; }
            
            /// <summary>
            /// Height and width are longs and read as 0 when absent.
            /// </summary>
            [XmlElement("height")]
            public long height { get; set; }
            
            /// <summary>
            /// The total and used sizes are strings, unlike the long capicity and useage of the
            /// photo bank info model, so comparing them needs parsing first.
            /// </summary>
            [XmlElement("photobank_total_size")]
            public string photobank_total_size { get; set; }
            
            [XmlElement("photobank_url")]
            public string photobank_url { get; set; }
            
            [XmlElement("photobank_used_size")]
            public string photobank_used_size { get; set; }
            
            [XmlElement("status")]
            public string status { get; set; }
            
            [XmlElement("width")]
            public long width { get; set; }
            
            [XmlElement("is_success")]
            public bool is_success { get; set; }
            
            [XmlElement("error_code")]
            public long error_code { get; set; }
            
        }
    }
}
