using System.Xml.Serialization;
using System.Xml.Schema;
using MS.Qm.Sdk;

namespace MS.Qm.Sdk
{
    using System.Xml.Serialization;
    using System.Xml.Schema;
    using MS.Qm.Sdk;
    /// <summary>
    /// QuerymsgchannelidbybuyeridResult Data Structure.
    /// </summary>
    public class QuerymsgchannelidbybuyeridModel : ErrorMsgBase
    {
        /// <summary>
        /// 结果
        /// </summary>
        public string channel_id { get; set; }

        /// <summary>
        /// 子错误代码
        /// </summary>
        public long sub_error_code { get; set; }

        /// <summary>
        /// 解构错误信息
        /// </summary>
        public string error_msg { get; set; }

        /// <summary>
        /// 是否成功
        /// </summary>
        public bool is_success { get; set; }

    }
}
