/*
 * Holds the price, code and stock of one SKU, which is identified by its fixed list of property
 * values.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace JSON.GTA.Ali.Entity
{
    /// <summary>
    /// 一个SKU（属性值组合）的价格、编码和库存
    /// </summary>
    public class AliProductSkuPrice
    {
        public AliProductSkuPrice(IEnumerable<AliProductSkuProperty> skuPropertyList)
        {
            // ToList copies the sequence into a new list before wrapping it, so later changes to
            // the caller's collection do not show here. A null argument throws.
            this.SkuPropertyList = new ReadOnlyCollection<AliProductSkuProperty>(skuPropertyList.ToList());
        }

        public ReadOnlyCollection<AliProductSkuProperty> SkuPropertyList { get; private set; }

        public double SkuPrice { get; set; }

        public string SkuCode { get; set; }

        public long IpmSkuStock { get; set; }
    }
}
