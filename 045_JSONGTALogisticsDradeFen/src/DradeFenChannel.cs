/*
 * Holds one shipping channel; ToString returns Name, so lists and pickers display it directly.
 */
namespace JSON.GTA.Logistics.DradeFen
{
    /// <summary>
    /// 物流渠道：Id 为下单时的 product_id，Name 用于显示和映射。
    /// </summary>
    public class DradeFenChannel
    {
        public string Id { get; set; }

        public string Name { get; set; }

        public override string ToString()
        {
            return Name;
        }
    }
}
