/*
 * Carries one SKU's stock change request: the product id, the SKU code and property values, and
 * the stock value to set.
 */
namespace JSON.GTA.Ali.Entity
{
    /// <summary>
    /// 要修改库存的一个SKU
    /// </summary>
    public class AliProductSkuOption
    {
        public long ProductId { get; set; }

        public string SkuCode { get; set; }

        public int TargetIpmSkuStock { get; set; }

        public AliProductSkuProperty[] SkuPropertyList { get; set; }
    }
}
