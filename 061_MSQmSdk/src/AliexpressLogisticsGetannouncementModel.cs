/*
 * Maps the announcement query reply: the root wraps one Resultdata, which holds a success flag, an
 * error text and any number of Result announcements whose fields are all kept as raw strings.
 */
using System.Xml.Serialization;

namespace MS.Qm.Sdk
{
    /// <summary>
    /// TOP API: qimen.aliexpress.logistics.getannouncement response.
    /// 
    /// 
    /// </summary>
    public class AliexpressLogisticsGetannouncementModel : ErrorMsgBase
    {
        [XmlElement("resultdata")]
        public  Resultdata  resultdata { get; set; }
        
        
        public class Resultdata
        {
            
            /// <summary>
            /// XmlElement on an array means there is no wrapper element: each result_list element
            /// directly under resultdata becomes one Result, so three such siblings give a
            /// three-entry array.
            /// </summary>
            [XmlElement("result_list")]
            
            public Result[] result_list { get; set; }
            
            [XmlElement("error_desc")]
            
            public string error_desc { get; set; }
            
            [XmlElement("success")]
            public bool success { get; set; }
            
        }

        public class Result
        {
            
            [XmlElement("cover")]
            
            public string cover { get; set; }
            
            [XmlElement("message_type")]
            
            public string message_type { get; set; }
            
            [XmlElement("description")]
            
            public string description { get; set; }
            
            [XmlElement("title")]
            
            public string title { get; set; }
            
            [XmlElement("url")]
            
            public string url { get; set; }
            
            [XmlElement("status")]
            
            public string status { get; set; }
            
            /// <summary>
            /// Kept as text, so no date format is enforced when reading.
            /// </summary>
            [XmlElement("publish_time")]
            
            public string publish_time { get; set; }
            
        }
    }
}
