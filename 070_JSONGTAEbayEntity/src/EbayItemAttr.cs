/*
 * Pairs one attribute name with an array of values, which can hold several values, and has an
 * optional link back to the listing product.
 */
namespace JSON.GTA.Ebay.Entity
{
    /// <summary>
    /// 物品属性（名称和值）
    /// </summary>
    public class EbayItemAttr
    {
        public EbayItemBusinessProduct Product { get; set; }

        public string Name { get; set; }

        public string[] Value { get; set; }

        public bool IsCustom { get; set; }
    }
}
