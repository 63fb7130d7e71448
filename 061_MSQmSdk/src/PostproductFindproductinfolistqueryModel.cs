/*
 * Maps one page of a product list query: paging counters, a success flag, error fields and a
 * summary row per product. Each row carries ids, a price range, dates, status text and image links
 * for one product. request_id is read beside result at the root.
 */
using System.Xml.Serialization;

namespace MS.Qm.Sdk
{
    ///<summary>
    /// TOP API: aliexpress.postproduct.findproductinfolistquery
    /// 
    /// </summary>
    public class PostproductFindproductinfolistqueryModel:ErrorMsgBase
    {
        [XmlElement("result")]
        public PostproductFindproductinfolistqueryModel.Result result { get; set; }

        [XmlElement("request_id")]
        public string request_id { get; set; }

        /// <summary>
        /// api返回结果
        /// </summary>
        public class Result
        {
            /// <summary>
            /// Rows arrive as repeated aeop_a_e_product_display_d_t_o_list elements inside a
            /// wrapper of the same name; no rows leaves the array null.
            /// </summary>
            [XmlArray("aeop_a_e_product_display_d_t_o_list")]
            [XmlArrayItem("aeop_a_e_product_display_d_t_o_list")]
            public PostproductFindproductinfolistqueryModel.Aeop_A_E_Product_Display_D_T_O_List[] aeop_a_e_product_display_d_t_o_list { get; set; }

            /// <summary>
            /// Counters read as 0 when absent, so a missing product_count cannot be told apart from
            /// an empty result.
            /// </summary>
            [XmlElement("current_page")]
            public long current_page { get; set; }

            [XmlElement("product_count")]
            public long product_count { get; set; }

            [XmlElement("success")]
            public bool success { get; set; }

            [XmlElement("total_page")]
            public long total_page { get; set; }

            [XmlElement("error_code")]
            public long error_code { get; set; }

            [XmlElement("error_message")]
            public string error_message { get; set; }

            /// <summary>
            /// error_message and error_msg are mapped from separate elements; check both when
            /// reporting an error.
            /// </summary>
            [XmlElement("error_msg")]
            public string error_msg { get; set; }
        }

        /// <summary>
        /// 产品内容
        /// </summary>
        public class Aeop_A_E_Product_Display_D_T_O_List
        {
            [XmlElement("currency_code")]
            public string currency_code { get; set; }

            [XmlElement("freight_template_id")]
            public long freight_template_id { get; set; }

            [XmlElement("gmt_create")]
            public string gmt_create { get; set; }

            [XmlElement("gmt_modified")]
            public string gmt_modified { get; set; }

            /// <summary>
            /// Image links come in one string, not an array.
            /// </summary>
            [XmlElement("image_u_r_ls")]
            public string image_u_r_ls { get; set; }

            [XmlElement("owner_member_id")]
            public string owner_member_id { get; set; }

            [XmlElement("owner_member_seq")]
            public long owner_member_seq { get; set; }

            [XmlElement("product_id")]
            public long product_id { get; set; }

            /// <summary>
            /// Min and max prices stay strings; compare them only after parsing.
            /// </summary>
            [XmlElement("product_max_price")]
            public string product_max_price { get; set; }

            [XmlElement("product_min_price")]
            public string product_min_price { get; set; }

            [XmlElement("src")]
            public string src { get; set; }

            [XmlElement("subject")]
            public string subject { get; set; }

            [XmlElement("ws_display")]
            public string ws_display { get; set; }

            [XmlElement("ws_offline_date")]
            public string ws_offline_date { get; set; }

            [XmlElement("coupon_end_date")]
            public string coupon_end_date { get; set; }

            [XmlElement("coupon_start_date")]
            public string coupon_start_date { get; set; }

            /// <summary>
            /// Each row holds a single group id; the detail model also maps a group_ids list.
            /// </summary>
            [XmlElement("group_id")]
            public long group_id { get; set; }
        }

    }
}
