using System.Xml.Serialization;
using System.Xml.Schema;
using MS.Qm.Sdk;

namespace MS.Qm.Sdk
{
    using System.Xml.Serialization;
    using System.Xml.Schema;
    using MS.Qm.Sdk;
    /// <summary>
    /// QuerymsgrelationlistResult Data Structure.
    /// </summary>
    public class QuerymsgrelationlistModel : ErrorMsgBase
    {


        /// <summary>
        /// Null when the response omits result; check before paging.
        /// </summary>
        public Result result { get; set; }

        /// <summary>
        /// Paging ends when relation_list comes back as an empty array, per its comment; a null
        /// list means the key was absent, not the end of data.
        /// </summary>
        public class Result
        {

            /// <summary>
            /// Missing key leaves 0, so check is_success too.
            /// </summary>
            public long error_code { get; set; }

            /// <summary>
            /// False both on failure and when the key is absent.
            /// </summary>
            public bool is_success { get; set; }


            /// <summary>
            /// 返回的会话列表，如果没有数据继续翻页返回，当前页返回空数组
            /// </summary>
            public Relation_List[] relation_list { get; set; }

            /// <summary>
            /// May be null on failure; do not dereference without a check.
            /// </summary>
            public string error_msg { get; set; }

        }


        /// <summary>
        /// 返回的会话列表，如果没有数据继续翻页返回，当前页返回空数组
        /// </summary>
        public class Relation_List
        {
            /// <summary>
            /// 会话ID，
            /// </summary>
            public string channel_id { get; set; }

            /// <summary>
            /// 子会话ID
            /// </summary>
            public long child_id { get; set; }

            /// <summary>
            /// 子会话名称
            /// </summary>
            public string child_name { get; set; }

            /// <summary>
            /// 业务标识（open update break finish discard）
            /// </summary>
            public string deal_stat { get; set; }

            /// <summary>
            /// 最后一条消息内容
            /// </summary>
            public string last_message_content { get; set; }

            /// <summary>
            /// 最后一条消息ID
            /// </summary>
            public long last_message_id { get; set; }

            /// <summary>
            /// 最后一条消息是否自己发送的
            /// </summary>
            public bool last_message_is_own { get; set; }

            /// <summary>
            /// 最后一条消息时间
            /// </summary>
            public long message_time { get; set; }

            /// <summary>
            /// 订单的ID
            /// </summary>
            public long order_id { get; set; }

            /// <summary>
            /// 对方的Ali_id
            /// </summary>
            public long other_ali_id { get; set; }

            /// <summary>
            /// 对方的会员id
            /// </summary>
            public string other_login_id { get; set; }

            /// <summary>
            /// 对方的会员昵称
            /// </summary>
            public string other_name { get; set; }

            /// <summary>
            /// 重要程度（no high medium）
            /// </summary>
            public string rank { get; set; }

            /// <summary>
            /// 消息读取标识（read unread）
            /// </summary>
            public string read_stat { get; set; }

            /// <summary>
            /// 未读消息的数量
            /// </summary>
            public long unread_count { get; set; }

        }

    }

}
