using System.Xml.Serialization;
using System.Xml.Schema;
using MS.Qm.Sdk;

namespace MS.Qm.Sdk
{
    using System.Xml.Serialization;
    using System.Xml.Schema;
    using MS.Qm.Sdk;
    /// <summary>
    /// Wlb_logistics_getonlinelogisticsservicelistbyorderid_byidResult Data Structure.
    /// </summary>
    public class LogisticsGetonlinelogisticsservicelistbyorderidbyidModel : ErrorMsgBase
    {


        /// <summary>
        /// result集合列表。
        /// </summary>
        public Result[] result_list { get; set; }

        /// <summary>
        /// Null on success.
        /// </summary>
        public string error_desc { get; set; }

        /// <summary>
        /// False also when the key is absent; check it before reading result_list.
        /// </summary>
        public bool is_success { get; set; }

        /// <summary>
        /// result。
        /// </summary>
        public class Result
        {
            /// <summary>
            /// 发货仓库名也返回AliWarehouse虚拟仓库名，需要改用recommend_warehouseList 的warehouseName而且warehouseId
            /// </summary>
            public string warehouse_name { get; set; }

            /// <summary>
            /// 物流方式名称。
            /// </summary>
            public string logistics_service_name { get; set; }

            /// <summary>
            /// 物流时间。
            /// </summary>
            public string logistics_timeliness { get; set; }

            /// <summary>
            /// 物流方式对应ID。
            /// </summary>
            public string logistics_service_id { get; set; }

            /// <summary>
            /// 物流时效说明文字。
            /// </summary>
            public string delivery_address { get; set; }

            /// <summary>
            /// 是否是直送物流服务。
            /// </summary>
            public bool express_logistics_service { get; set; }

            /// <summary>
            /// 试算结果。
            /// </summary>
            public string trial_result { get; set; }

            /// <summary>
            /// 其他明细（和合计）。
            /// </summary>
            public Otherfee[] other_fees { get; set; }

            /// <summary>
            /// int here, while recommend_order in the service list model is long; keep the types
            /// apart when copying values.
            /// </summary>
            public int recommend_index { get; set; }

            /// <summary>
            /// 可用的物流方式列表。
            /// </summary>
            public Logistic_Service[] available_logistic_service_list { get; set; }
        }


        /// <summary>
        /// otherfee。
        /// </summary>
        public class Otherfee
        {
            /// <summary>
            /// Kept as a string; parse it explicitly before any arithmetic.
            /// </summary>
            public string amount { get; set; }

            public string name { get; set; }

            public string code { get; set; }

            /// <summary>
            /// Name is matched against the JSON key, so keep the spelling as it stands or the value
            /// stops binding.
            /// </summary>
            public string curreny { get; set; }
        }


        /// <summary>
        /// logistic_service。
        /// </summary>
        public class Logistic_Service
        {
            /// <summary>
            /// 物流服务id。
            /// </summary>
            public string code { get; set; }

            /// <summary>
            /// 物流服务名称。
            /// </summary>
            public string name { get; set; }
        }

    }

}
