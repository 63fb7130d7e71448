using System.Xml.Serialization;
using System.Xml.Schema;
using MS.Qm.Sdk;
using System.Collections.Generic;

namespace MS.Qm.Sdk
{
    using System.Xml.Serialization;
    using System.Xml.Schema;
    using MS.Qm.Sdk;
    using System.Collections.Generic;
    /// <summary>
    /// QuerymsgdetaillistbyidResult Data Structure.
    /// </summary>
    public class QuerymsgdetaillistbyidModel : ErrorMsgBase
    {


        /// <summary>
        /// Null when the response omits result; check before reading the message list.
        /// </summary>
        public Result result { get; set; }

        /// <summary>
        /// Outside Result, so it survives a null result and can be logged for tracing.
        /// </summary>
        public string request_id { get; set; }

        /// <summary>
        /// Here is_success is a list of booleans, not one flag. A response that sends a plain true
        /// or false for it cannot be read into a List and fails deserialization, so callers must
        /// handle a null or empty list.
        /// </summary>
        public class Result
        {

            /// <summary>
            /// A missing key leaves 0, so a zero code does not by itself mean success.
            /// </summary>
            public long error_code { get; set; }


            /// <summary>
            /// 多个
            /// </summary>
            public System.Collections.Generic.List<bool> is_success { get; set; }

            /// <summary>
            /// May be null even when the call fails; read error_code as well.
            /// </summary>
            public string error_msg { get; set; }


            /// <summary>
            /// 消息明细数组
            /// </summary>
            public Message_Detail_List[] message_detail_list { get; set; }

        }


        /// <summary>
        /// 消息明细数组
        /// </summary>
        public class Message_Detail_List
        {
            /// <summary>
            /// 消息内容
            /// </summary>
            public string content { get; set; }

            /// <summary>
            /// 消息在业务系统的唯一ID(如果消息有对应的业务系统，此ID不为空)
            /// </summary>
            public long extern_id { get; set; }


            /// <summary>
            /// 消息附件地址列表(目前用于图片附件)(如果消息内容是图片emotion，则包含图片三种尺寸的url地址)
            /// </summary>
            public File_Path_List[] file_path_list { get; set; }

            /// <summary>
            /// 消息创建时间
            /// </summary>
            public long gmt_create { get; set; }

            /// <summary>
            /// 消息唯一ID
            /// </summary>
            public long id { get; set; }

            /// <summary>
            /// 消息类型text文本，emotion表情，order_sys订单系统消息
            /// </summary>
            public string message_type { get; set; }

            /// <summary>
            /// 消息发送者的阿里[会员id]
            /// </summary>
            public long sender_ali_id { get; set; }

            /// <summary>
            /// 消息发送者昵称
            /// </summary>
            public string sender_name { get; set; }


            /// <summary>
            /// 消息对应的订单摘要信息(如订单链接、产品名等)，如果消息类型不为订单系统消息，则返回NULL或多个字段都返回NULL
            /// </summary>
            public Summary summary { get; set; }

        }


        /// <summary>
        /// 消息附件地址列表(目前用于图片附件)(如果消息内容是图片emotion，则包含图片三种尺寸的url地址)
        /// </summary>
        public class File_Path_List
        {
            /// <summary>
            /// 大图片URL地址
            /// </summary>
            public string l_path { get; set; }

            /// <summary>
            /// 中图片URL地址
            /// </summary>
            public string m_path { get; set; }

            /// <summary>
            /// 小图片URL地址
            /// </summary>
            public string s_path { get; set; }

        }


        /// <summary>
        /// 消息对应的订单摘要信息(如订单链接、产品名等)，如果消息类型不为订单系统消息，则返回NULL或多个字段都返回NULL
        /// </summary>
        public class Summary
        {
            /// <summary>
            /// 订单详情地址，未来汇总为运营推广备选项供渠道选择
            /// </summary>
            public string order_url { get; set; }

            /// <summary>
            /// 产品图片url
            /// </summary>
            public string product_image_url { get; set; }

            /// <summary>
            /// 产品详情地址，未来汇总为运营推广备选项供渠道选择
            /// </summary>
            public string product_detail_url { get; set; }

            /// <summary>
            /// 产品名称
            /// </summary>
            public string product_name { get; set; }

            /// <summary>
            /// 消息接收方阿里会员id
            /// </summary>
            public long receiver_ali_id { get; set; }

            /// <summary>
            /// 消息接收方昵称
            /// </summary>
            public string receiver_name { get; set; }

            /// <summary>
            /// 消息发送方的阿里会员ID
            /// </summary>
            public long sender_ali_id { get; set; }

            /// <summary>
            /// 消息发送方的登录账号
            /// </summary>
            public string sender_login_id { get; set; }

            /// <summary>
            /// 消息发送方的昵称
            /// </summary>
            public string sender_name { get; set; }

        }

    }

}
