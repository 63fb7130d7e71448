/*
 * Identifies a placed package by package code, tracking number and carrier order number.
 * LogisticsPacket carries only the tracking number and carrier number.
 */
namespace JSON.GTA.Logistics
{
    /// <summary>
    /// 已下单的包裹，用于查询物流信息和打印标签
    /// </summary>
    public class LogisticsPackage
    {
        public string PackageCode { get; set; }

        public string TrackingNumber { get; set; }

        /// <summary>
        /// 物流商返回的单号（下单时 LogisticsResult2.PostAccountId）
        /// </summary>
        public string PostAccountId { get; set; }
    }

    /// <summary>
    /// 下载PDF标签的包裹
    /// </summary>
    public class LogisticsPacket
    {
        public string TrackNumber { get; set; }

        public string PostAccountId { get; set; }
    }
}
