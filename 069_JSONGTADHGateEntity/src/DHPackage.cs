using System.Collections.ObjectModel;

namespace JSON.GTA.DHGate.Entity
{
    /// <summary>
    /// 包裹：发货单下的一次发货
    /// </summary>
    public class DHPackage
    {
        /// <summary>
        /// 构造一个不属于任何发货单的包裹
        /// </summary>
        public DHPackage()
        {
            ContainProducts = new ReadOnlyCollection<DHPackageProduct>(new DHPackageProduct[0]);
        }

        /// <summary>
        /// 构造包裹
        /// </summary>
        /// <param name="packageId">包裹ID</param>
        /// <param name="ownerInvoice">所属发货单</param>
        public DHPackage(long packageId, DHInvoice ownerInvoice)
            : this()
        {
            PackageId = packageId;
            OwnerInvoice = ownerInvoice;
        }

        /// <summary>
        /// 包裹ID
        /// </summary>
        public long PackageId { get; private set; }

        /// <summary>
        /// 所属发货单
        /// </summary>
        public DHInvoice OwnerInvoice { get; private set; }

        /// <summary>
        /// 跟踪号
        /// </summary>
        public string TrackingNumber { get; set; }

        /// <summary>
        /// 发货渠道编码
        /// </summary>
        public string ShippingType { get; set; }

        /// <summary>
        /// 物流公司名称
        /// </summary>
        public string LogisticsCompany { get; set; }

        /// <summary>
        /// 物流发货备注
        /// </summary>
        public string ShippingRemark { get; set; }

        /// <summary>
        /// 包裹称重重量
        /// </summary>
        public double? GrossWeight { get; set; }

        /// <summary>
        /// 本地备注
        /// </summary>
        public string LocalRemark { get; set; }

        /// <summary>
        /// 邮局账号
        /// </summary>
        public string PostAccountId { get; set; }

        /// <summary>
        /// 邮局账号名称
        /// </summary>
        public string PostAccountName { get; set; }

        /// <summary>
        /// 邮局账号地址
        /// </summary>
        public string PostAccountAddress { get; set; }

        /// <summary>
        /// 退件邮局
        /// </summary>
        public string ReturnPostOffice { get; set; }

        /// <summary>
        /// 包裹中的产品
        /// </summary>
        public ReadOnlyCollection<DHPackageProduct> ContainProducts { get; set; }
    }
}
