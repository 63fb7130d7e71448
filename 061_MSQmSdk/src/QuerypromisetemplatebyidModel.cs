/*
 * Maps promise templates looked up by id: a list of templates, each with an id and a name, plus
 * error fields.
 */
using System.Xml.Serialization;

namespace MS.Qm.Sdk
{
    ///<summary>
    /// TOP API: aliexpress.postproduct.redefining.querypromisetemplatebyid
    /// 
    /// </summary>
    public class QuerypromisetemplatebyidModel:ErrorMsgBase
    {
        [XmlElement("result")]
        public QuerypromisetemplatebyidModel.Result result { get; set; }

        /// <summary>
        /// 返回结果集
        /// </summary>
        public class Result
        {
            /// <summary>
            /// Wrapper and items share the name template_list; none leaves this null.
            /// </summary>
            [XmlArray("template_list")]
            [XmlArrayItem("template_list")]
            public QuerypromisetemplatebyidModel.Template_List[] template_list { get; set; }

            /// <summary>
            /// Reads 0 when absent.
            /// </summary>
            [XmlElement("error_code")]
            public long error_code { get; set; }

            [XmlElement("error_message")]
            public string error_message { get; set; }
        }

        /// <summary>
        /// 承诺模板信息
        /// </summary>
        public class Template_List
        {
            [XmlElement("id")]
            public long id { get; set; }

            [XmlElement("name")]
            public string name { get; set; }
        }
    }
}
