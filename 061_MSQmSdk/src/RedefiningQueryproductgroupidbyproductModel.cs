/*
 * Maps the groups a product belongs to: a success flag, error fields, a time stamp and a list of
 * holders each carrying one group id.
 */
using System.Xml.Serialization;

namespace MS.Qm.Sdk
{
    ///<summary>
    /// TOP API: aliexpress.postproduct.redefining.getproductgroupidbyproduct
    /// 
    /// </summary>
    public class RedefiningQueryproductgroupidbyproductModel:ErrorMsgBase
    {
        [XmlElement("result")]
        public RedefiningQueryproductgroupidbyproductModel.Result result { get; set; }

        /// <summary>
        /// API调用结果
        /// </summary>
        public class Result
        {
            [XmlElement("error_code")]
            public long error_code { get; set; }

            [XmlElement("error_message")]
            public string error_message { get; set; }

            [XmlElement("success")]
            public bool success { get; set; }

            /// <summary>
            /// Each group id arrives wrapped in its own aeop_ae_product_group_id_holder element, so
            /// callers read target_list[i].group_id.
            /// </summary>
            [XmlArray("target_list")]
            [XmlArrayItem("aeop_ae_product_group_id_holder")]
            public RedefiningQueryproductgroupidbyproductModel.Aeop_Ae_Product_Group_Id_Holder[] target_list { get; set; }

            /// <summary>
            /// Kept as raw text.
            /// </summary>
            [XmlElement("time_stamp")]
            public string time_stamp { get; set; }
        }

        /// <summary>
        /// 分组列表
        /// </summary>
        public class Aeop_Ae_Product_Group_Id_Holder
        {
            [XmlElement("group_id")]
            public long group_id { get; set; }
        }
    }
}
