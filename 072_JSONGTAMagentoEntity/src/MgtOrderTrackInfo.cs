/*
 * Holds one shipment's tracking data: the carrier as a key/value pair, a title and the tracking
 * number.
 */
namespace JSON.GTA.Magento.Entity
{
    /// <summary>
    /// 发货跟踪信息
    /// </summary>
    public class MgtOrderTrackInfo
    {
        /// <summary>
        /// 承运商（Value为服务的承运商代码）
        /// </summary>
        public MgtOrderItemOption CarrierCode { get; set; }

        public string Title { get; set; }

        public string TrackingNumber { get; set; }
    }
}
