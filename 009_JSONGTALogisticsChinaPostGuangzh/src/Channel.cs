/*
 * Shipping channel of an order, with a code and a display name.
 */
namespace JSON.GTA.Logistics.ChinaPostGuangzhou
{
    /// <summary>
    /// 物流渠道（订单的发货方式）
    /// </summary>
    public class Channel
    {
        public string Code { get; set; }

        public string Name { get; set; }
    }
}
