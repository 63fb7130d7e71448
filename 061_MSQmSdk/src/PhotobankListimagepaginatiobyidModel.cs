/*
 * Maps one page of the photo bank image listing. The Result holds a wrapped array of Images
 * records, a Query record with page number, group, location type and page size, overall totals, a
 * success flag and error values. Each image record gives a name, size, times, group, dimensions,
 * an iid, a reference count, a status and a url.
 */
using System.Xml.Serialization;

namespace MS.Qm.Sdk
{
    /// <summary>
    /// TOP API: qimen.photobank.listimagepaginatiobyid response.
    /// 
    /// 
    /// </summary>
    public class PhotobankListimagepaginatiobyidModel : ErrorMsgBase
    {
        [XmlElement("result")]
        public Result result { get; set; }

        public class Result
        {
            
            /// <summary>
            /// Items are image_info elements inside the images wrapper, and each becomes one Images
            /// record.
            /// </summary>
            [XmlArray("images")]
            [XmlArrayItem("image_info")]
            public Images[] images { get; set; }
            
            /// <summary>
            /// A separate record from the totals: page number and size sit here, while total and
            /// total_page sit on Result.
            /// </summary>
            [XmlElement("query")]
            public Query query { get; set; }
            
            [XmlElement("success")]
            public bool success { get; set; }
            
            /// <summary>
            /// Both counts are longs and read as 0 when absent; nothing here checks them against
            /// the length of images.
            /// </summary>
            [XmlElement("total")]
            public long total { get; set; }
            
            [XmlElement("total_page")]
            public long total_page { get; set; }
            
            [XmlElement("error_code")]
            public long error_code { get; set; }
            
            [XmlElement("error_message")]
            public string error_message { get; set; }
            
        }
        
        
        public class Images
        {
            
            [XmlElement("display_name")]
            public string display_name { get; set; }
            
            [XmlElement("file_size")]
            public long file_size { get; set; }
            
            /// <summary>
            /// Creation and modification times stay as text, with no date parsing.
            /// </summary>
            [XmlElement("gmt_create")]
            public string gmt_create { get; set; }
            
            [XmlElement("gmt_modified")]
            public string gmt_modified { get; set; }
            
            [XmlElement("group_id")]
            public string group_id { get; set; }
            
            [XmlElement("height")]
            public long height { get; set; }
            
            [XmlElement("iid")]
            public long iid { get; set; }
            
            [XmlElement("reference_count")]
            public long reference_count { get; set; }
            
            [XmlElement("status")]
            public string status { get; set; }
            
            [XmlElement("url")]
            public string url { get; set; }
            
            [XmlElement("width")]
            public long width { get; set; }
            
        }
        
        
        public class Query
        {
            
            [XmlElement("current_page")]
            public long current_page { get; set; }
            
            [XmlElement("group_id")]
            public string group_id { get; set; }
            
            [XmlElement("location_type")]
            public string location_type { get; set; }
            
            [XmlElement("page_size")]
            public long page_size { get; set; }
            
        }
    }
}
