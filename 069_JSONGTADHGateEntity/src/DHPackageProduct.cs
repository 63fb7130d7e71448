namespace JSON.GTA.DHGate.Entity
{
    /// <summary>
    /// 包裹中的一个订单产品
    /// </summary>
    public class DHPackageProduct
    {
        /// <summary>
        /// 构造包裹产品
        /// </summary>
        /// <param name="ownerPackage">所属包裹</param>
        /// <param name="orderProduct">订单产品</param>
        public DHPackageProduct(DHPackage ownerPackage, DHOrderProduct orderProduct)
        {
            OwnerPackage = ownerPackage;
            OrderProduct = orderProduct;
        }

        /// <summary>
        /// 所属包裹
        /// </summary>
        public DHPackage OwnerPackage { get; private set; }

        /// <summary>
        /// 订单产品
        /// </summary>
        public DHOrderProduct OrderProduct { get; private set; }

        /// <summary>
        /// 发货数量
        /// </summary>
        public int Quantity { get; set; }

        /// <summary>
        /// 发货状态
        /// </summary>
        public DHShippingStatus ShippingStatus { get; set; }

        /// <summary>
        /// 发货反馈信息
        /// </summary>
        public string Message { get; set; }
    }
}
