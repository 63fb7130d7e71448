/*
 * Maps order product lines into the logistics dock product objects, one at a time or as a whole
 * list. The list method runs each item through the single-item mapper, keeping order. The mapper
 * converts declared value and weight to decimal, uses the description for both Distribution and
 * Remark, and leaves ProductName empty.
 */
using JSON.LogisticsDock;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace JSON.GTA.Logistics.WeDo
{
    public static class ProductToProductLDO
    {
        public static ObservableCollection<OrderProductLDO> ToProductListLDO(this List<OrderProduct> list)
        {
            // A new collection is built each time; an empty list yields an empty collection, and a
            // null list throws.
            var listLDO = new ObservableCollection<OrderProductLDO>();
            list.ForEach(t =>
            {
                listLDO.Add(ToProductLDO(t));
            });
            return listLDO;
        }

        /// <summary>
        /// Declared weight is optional: for example a null weight gives 0, while 1.5 gives 1.5m.
        /// </summary>
        public static OrderProductLDO ToProductLDO(this OrderProduct product)
        {
            // UnitPrice is the text form of the original declared value, taken before the decimal
            // cast, so it can differ in format from DeclareValue.
            return new OrderProductLDO
            {
                DeclareValue = (decimal)product.DelcareValue,
                DeclareWeight = product.DelcareWeigth.HasValue ? (decimal)product.DelcareWeigth.Value : decimal.Zero,
                Distribution = product.Description,
                HSCode = product.HsCode,
                ImageUri = product.ImagUrl,
                OrderID = product.OrderId,
                Origin = product.Origin,
                ProductId = product.ProductId,
                ProductName = string.Empty,
                Quantity = product.Count,
                Remark = product.Description,
                SkuCode = product.Sku,
                SkuProperties = product.SkuProperties,
                TradeNameCn = product.CnName,
                TradeNameEn = product.EnName,
                Unit = product.Unit,
                UnitPrice = product.DelcareValue.ToString()
            };
        }
    }
}
