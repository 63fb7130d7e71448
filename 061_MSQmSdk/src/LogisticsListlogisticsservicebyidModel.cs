/*
 * Holds the reply of a logistics service list query: result_list is an array of services, each
 * with names, company, a processing day range, a recommend order and a tracking number regex, next
 * to result_success, error_code, error_desc and request_id.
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
    /// Wlb_logistics_listlogisticsservicebyid_byidResult Data Structure.
    /// </summary>
    public class LogisticsListlogisticsservicebyidModel : ErrorMsgBase
    {


        /// <summary>
        /// This is null on a new instance, so check it before looping.
        /// </summary>
        public Result_List[] result_list { get; set; }

        public bool result_success { get; set; }

        public string request_id { get; set; }

        public string error_desc { get; set; }

        public string error_code { get; set; }

        /// <summary>
        /// result集合列表。
        /// </summary>
        public class Result_List
        {
            /// <summary>
            /// 物流方式描述。
            /// </summary>
            public string display_name { get; set; }

            /// <summary>
            /// 物流公司。
            /// </summary>
            public string logistics_company { get; set; }

            /// <summary>
            /// 最大处理日期。
            /// </summary>
            public long max_process_day { get; set; }

            /// <summary>
            /// 最小处理日期。
            /// </summary>
            public long min_process_day { get; set; }

            /// <summary>
            /// This is a long sort key. The array is not reordered by this class, so sort on this
            /// value wherever the order matters.
            /// </summary>
            public long recommend_order { get; set; }

            /// <summary>
            /// 物流服务名。
            /// </summary>
            public string service_name { get; set; }

            /// <summary>
            /// 单号正则校验。
            /// </summary>
            public string tracking_no_regex { get; set; }
        }

    }

}
