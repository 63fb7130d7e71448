namespace JSON.GTA.Logistics.HualeiSystem
{
    /// <summary>
    /// 物流渠道：Id 为下单时的 product_id，Name 用于显示和映射。
    /// </summary>
    public class HualeiSystemChannel
    {
        public string Id { get; set; }

        public string Name { get; set; }
    }
}
