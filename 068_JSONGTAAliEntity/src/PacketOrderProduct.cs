/*
 * Links a quantity of one order product to the package it is packed in and to its shop. The order,
 * product, store and SKU identifiers are not stored here but read through the order product.
 */
using JSON.GTA.Entity;

namespace JSON.GTA.Ali.Entity
{
    /// <summary>
    /// 包裹中的一个订单产品及其数量
    /// </summary>
    public class PacketOrderProduct
    {
        public PacketOrderProduct(OnlineShop currentShop, OrderPacketInfo ownPacket, AliOrderProduct product, int quantity)
        {
            this.CurrentShop = currentShop;
            this.OwnPacket = ownPacket;
            this.Product = product;
            this.Quantity = quantity;
        }

        public OnlineShop CurrentShop { get; private set; }

        /// <summary>
        /// 本地ID
        /// </summary>
        public long ID { get; set; }

        /// <summary>
        /// 所在的包裹
        /// </summary>
        public OrderPacketInfo OwnPacket { get; set; }

        /// <summary>
        /// 对应的订单产品
        /// </summary>
        public AliOrderProduct Product { get; private set; }

        public int Quantity { get; set; }

        /// <summary>
        /// 缺货数量
        /// </summary>
        public int OutOfStockNum { get; set; }

        /// <summary>
        /// Each read-through property reflects the product's current value and throws
        /// NullReferenceException if the object was built with a null product; Product can only be
        /// set by the constructor.
        /// </summary>
        public long OrderID
        {
            get { return this.Product.OrderID; }
        }

        public long ProductID
        {
            get { return this.Product.ProductID; }
        }

        public string StoreCode
        {
            get { return this.Product.StoreCode; }
        }

        public string SKU
        {
            get { return this.Product.SKU; }
        }
    }
}
