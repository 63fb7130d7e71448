using System.Xml.Serialization;

namespace MS.Qm.Sdk
{
    /// <summary>
    /// TOP API: qimen.api.issue.image.uploadbyid response.
    /// 
    /// 
    /// </summary>
    public class IssueImageUploadbyidModel : ErrorMsgBase
    {
        /// <summary>
        /// The whole reply is one bool. A missing element reads as false.
        /// </summary>
        [XmlElement("result_object")]
        public bool result_object { get; set; }
    }
}
