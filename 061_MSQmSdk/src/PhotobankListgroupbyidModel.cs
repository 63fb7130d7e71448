/*
 * Maps the photo bank group list reply into one Result with a success flag, error values and a
 * wrapped array of group id and name pairs.
 */
using System.Xml.Serialization;

namespace MS.Qm.Sdk
{
    /// <summary>
    /// TOP API: qimen.photobank.listgroupbyid response.
    /// 
    /// 
    /// </summary>
    public class PhotobankListgroupbyidModel : ErrorMsgBase
    {
        [XmlElement("result")]
        public Result result { get; set; }

        public class Result
        {
            
            /// <summary>
            /// Items are photo_bank_image_group children of the photo_bank_image_group_list
            /// wrapper; group_id stays text, not a number.
            /// </summary>
            [XmlArray("photo_bank_image_group_list")]
            [XmlArrayItem("photo_bank_image_group")]
            public Photo_Bank_Image_Group_List[] photo_bank_image_group_list { get; set; }
            
            [XmlElement("success")]
            public bool success { get; set; }
            
            [XmlElement("error_code")]
            public long error_code { get; set; }
            
            [XmlElement("error_message")]
            public string error_message { get; set; }
            
        }
        
        
        public class Photo_Bank_Image_Group_List
        {
            
            [XmlElement("group_id")]
            public string group_id { get; set; }
            
            [XmlElement("group_name")]
            public string group_name { get; set; }
            
        }
    }
}
