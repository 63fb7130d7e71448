/*
 * Maps the size charts listed for a category: a success flag, error fields and one entry per chart
 * with its id, names and a default marker.
 */
using System.Xml.Serialization;

namespace MS.Qm.Sdk
{
    ///<summary>
    /// TOP API: aliexpress.postproduct.getsizechartinfobycategoryi
    /// 
    /// </summary>
    public class PostproductGetsizechartinfobycategoryiModel:ErrorMsgBase
    {
        /// <summary>
        /// Null when the response has no result element.
        /// </summary>
        [XmlElement("result")]
        public PostproductGetsizechartinfobycategoryiModel.Result result { get; set; }

        public class Result
        {
            [XmlElement("error_msg")]
            public string error_msg { get; set; }

            /// <summary>
            /// Each chart is a repeated aeop_size_chart_list_d_t_o_q_u_e_r_y_r element inside
            /// sizechart_d_t_o_list; an absent wrapper leaves this null.
            /// </summary>
            [XmlArray("sizechart_d_t_o_list")]
            [XmlArrayItem("aeop_size_chart_list_d_t_o_q_u_e_r_y_r")]
            public PostproductGetsizechartinfobycategoryiModel.Sizechartdtolist[] sizechart_d_t_o_list { get; set; }

            /// <summary>
            /// Reads false both on failure and when the element is absent.
            /// </summary>
            [XmlElement("success")]
            public bool success { get; set; }

            /// <summary>
            /// error_code is a string here, while most other models in this namespace read it as a
            /// long.
            /// </summary>
            [XmlElement("error_code")]
            public string error_code { get; set; }

            [XmlElement("error_message")]
            public string error_message { get; set; }
        }



        /// <summary>
        /// 尺码表信息
        /// </summary>
        public class Sizechartdtolist
        {
            /// <summary>
            /// 是否默认尺码表
            /// </summary>
            [XmlElement("is_default")]
            public bool is_default { get; set; }

            /// <summary>
            /// 模版名
            /// </summary>
            [XmlElement("model_name")]
            public string model_name { get; set; }

            /// <summary>
            /// 尺码表名
            /// </summary>
            [XmlElement("name")]
            public string name { get; set; }

            /// <summary>
            /// 尺码表ID
            /// </summary>
            [XmlElement("sizechart_id")]
            public long sizechart_id { get; set; }
        }

    }
}
