/*
 * Maps the temporary image upload reply into one Result holding dimensions, the source file name,
 * a url, a success flag and error values.
 */
using System.Xml.Serialization;

namespace MS.Qm.Sdk
{
    /// <summary>
    /// TOP API: qimen.api.image.uploadtempimageforsdkbyid response.
    /// 
    /// 
    /// </summary>
    public class ImageUploadtempimageforsdkbyidModel : ErrorMsgBase
    {
        [XmlElement("result")]
        public Result result { get; set; }

        public class Result
        {
            
            /// <summary>
            /// Height and width are longs, and absent elements leave them at 0.
            /// </summary>
            [XmlElement("height")]
            public long height { get; set; }
            
            [XmlElement("src_file_name")]
            public string src_file_name { get; set; }
            
            [XmlElement("is_success")]
            public bool is_success { get; set; }
            
            [XmlElement("url")]
            public string url { get; set; }
            
            [XmlElement("width")]
            public long width { get; set; }
            
            /// <summary>
            /// A numeric error code, so non-numeric text fails the read and an absent element gives
            /// 0.
            /// </summary>
            [XmlElement("error_code")]
            public long error_code { get; set; }
            
            [XmlElement("error_message")]
            public string error_message { get; set; }
            
        }
    }
}
