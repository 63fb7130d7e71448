/*
 * Holds the reply of a domestic logistics company query: result_list gives each company's code,
 * numeric id and name, and result_success, error_desc and request_id report on the call.
 */
using System.Xml.Serialization;
using System.Xml.Schema;
using MS.Qm.Sdk;

namespace MS.Qm.Sdk
{
    using System.Xml.Serialization;
    using System.Xml.Schema;
    using MS.Qm.Sdk;
    /// <summary>
    /// Wlb_logistics_qureywlbdomesticlogisticscompanybyidResult Data Structure.
    /// </summary>
    public class LogisticsQureywlbdomesticlogisticscompanybyidModel : ErrorMsgBase
    {


        /// <summary>
        /// This is null on a new instance, so check it before looping over a failed or empty reply.
        /// </summary>
        public Result_List[] result_list { get; set; }

        public bool result_success { get; set; }

        public string request_id { get; set; }

        public string error_desc { get; set; }

        /// <summary>
        /// 物流公司列表结果
        /// </summary>
        public class Result_List
        {
            /// <summary>
            /// 物流公司标识
            /// </summary>
            public string company_code { get; set; }

            /// <summary>
            /// 物流公司id
            /// </summary>
            public long company_id { get; set; }

            /// <summary>
            /// 物流公司名称
            /// </summary>
            public string name { get; set; }
        }

    }

}
