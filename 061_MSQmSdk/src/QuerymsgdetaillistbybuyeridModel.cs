/*
 * Holds the reply of a buyer message list query: result carries error_code, error_msg, is_success
 * and the message_detail_list array. Each message has its content, type, sender, creation time,
 * attachment paths in three sizes and a summary block with product, order and receiver details.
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
    /// QuerymsgdetaillistbybuyeridResult Data Structure.
    /// </summary>
    public class QuerymsgdetaillistbybuyeridModel : ErrorMsgBase
    {


        public Result result { get; set; }

        public class Result
        {

            public long error_code { get; set; }


            /// <summary>
            /// 消息列表,按创建时间从先到后排序
            /// </summary>
            public Message_Detail_List[] message_detail_list { get; set; }

            public string error_msg { get; set; }

            public bool is_success { get; set; }

        }


        /// <summary>
        /// 消息列表,按创建时间从先到后排序
        /// </summary>
        public class Message_Detail_List
        {
            public string content { get; set; }

            public long extern_id { get; set; }


            /// <summary>
            /// 图片附件URL列表
            /// </summary>
            public File_Path_List[] file_path_list { get; set; }

            /// <summary>
            /// gmt_create is a long, not a DateTime, so the caller must convert it to a time.
            /// </summary>
            public long gmt_create { get; set; }

            public long id { get; set; }

            public string message_type { get; set; }

            /// <summary>
            /// The sender appears twice, here and inside summary, where sender_login_id is added.
            /// These are separate fields, and this class does not keep them in sync.
            /// </summary>
            public long sender_ali_id { get; set; }

            public string sender_name { get; set; }

            public Summary summary { get; set; }

        }


        /// <summary>
        /// 图片附件URL列表
        /// </summary>
        public class File_Path_List
        {
            /// <summary>
            /// Each entry holds three path strings for one attachment, and any of them can be null
            /// on a new instance.
            /// </summary>
            public string l_path { get; set; }

            public string m_path { get; set; }

            public string s_path { get; set; }

        }


        public class Summary
        {
            /// <summary>
            /// 订单详情地址，卖家版(先直接放member.1688.com高版本订单卖家版详情地址)
            /// </summary>
            public string order_url { get; set; }

            /// <summary>
            /// 产品图片URL
            /// </summary>
            public string product_image_url { get; set; }

            public string product_name { get; set; }

            public long receiver_ali_id { get; set; }

            public string receiver_name { get; set; }

            public long sender_ali_id { get; set; }

            public string sender_login_id { get; set; }

            public string sender_name { get; set; }

            /// <summary>
            /// 产品详情地址，卖家版
            /// </summary>
            public string product_detail_url { get; set; }

        }

    }

}
