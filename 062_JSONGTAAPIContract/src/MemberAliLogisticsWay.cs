using System;

namespace JSON.GTA.API.Contract
{
    /// <summary>
    /// 账户的速卖通物流方式（系统的或自定义的）
    /// </summary>
    [Serializable]
    public class MemberAliLogisticsWay
    {
        public int SeqId { get; set; }

        /// <summary>
        /// 是否默认
        /// </summary>
        public bool IsDefault { get; set; }

        /// <summary>
        /// 显示名
        /// </summary>
        public string DisplayName { get; set; }

        /// <summary>
        /// 平台的物流服务名
        /// </summary>
        public string ServiceName { get; set; }

        /// <summary>
        /// 查询网址
        /// </summary>
        public string TrackingWebSite { get; set; }

        /// <summary>
        /// 运单号规则（正则）
        /// </summary>
        public string TrackingNoRegex { get; set; }

        /// <summary>
        /// 是否系统物流方式
        /// </summary>
        public bool IsSystem { get; set; }

        public string Remark { get; set; }
    }
}
