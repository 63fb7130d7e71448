using System;
using System.Runtime.Serialization;

namespace JSON.GTA.API.Contract
{
    /// <summary>
    /// 功能使用记录（上传到服务器）
    /// </summary>
    [DataContract]
    public class FunctionRecord
    {
        /// <summary>
        /// 功能ID
        /// </summary>
        [DataMember]
        public int FunctionId { get; set; }

        /// <summary>
        /// 使用时间
        /// </summary>
        [DataMember]
        public DateTime RecordTime { get; set; }
    }
}
