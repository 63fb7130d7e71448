/*
 * Maps the batch create-warehouse-order reply: an outer response object holds a result_success
 * flag and a Result with error values, a tracking number and order ids.
 */
using System.Xml.Serialization;

namespace MS.Qm.Sdk
{
    /// <summary>
    /// TOP API: qimen.batch.logistics.createwarehouseorder response.
    /// 
    /// 
    /// </summary>
    public class BatchLogisticsCreatewarehouseorderModel : ErrorMsgBase
    {
        [XmlElement("aliexpress_logistics_createwarehouseorder_response")]
        public Aliexpress_Logistics_Createwarehouseorder_Response aliexpress_logistics_createwarehouseorder_response { get; set; }

        public class Aliexpress_Logistics_Createwarehouseorder_Response
        {

            [XmlElement("result")]
            public Result result { get; set; }

            /// <summary>
            /// This flag sits beside the Result, which has its own success flag; the two are read
            /// from different elements and may differ.
            /// </summary>
            [XmlElement("result_success")]
            public bool result_success { get; set; }

        }

        public class Result
        {

            /// <summary>
            /// Nullable, so an absent error_code stays null and can be told apart from a reply that
            /// sends 0; the create-order model uses a plain int instead.
            /// </summary>
            [XmlElement("error_code")]
            public long? error_code { get; set; }

            [XmlElement("error_desc")]
            public string error_desc { get; set; }

            [XmlElement("intl_tracking_no")]
            public string intl_tracking_no { get; set; }

            [XmlElement("out_order_id")]
            public long out_order_id { get; set; }

            [XmlElement("success")]
            public bool success { get; set; }

            [XmlElement("trade_order_from")]
            public string trade_order_from { get; set; }

            [XmlElement("trade_order_id")]
            public long trade_order_id { get; set; }

            [XmlElement("warehouse_order_id")]
            public long warehouse_order_id { get; set; }

        }
    }
}
