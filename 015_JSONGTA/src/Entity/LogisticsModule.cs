using System;
using System.Collections.Generic;

namespace JSON.GTA.Entity
{
    /// <summary>
    /// One shipment. The first group of fields comes from the third-party platform. DeliveryStatus
    /// and ErrorMessage are kept locally and start as None and null.
    /// </summary>
    public class DRPLogisics
    {
        /// <summary>
        /// 物流编号
        /// </summary>
        public string DRPNo { get; set; }

        /// <summary>
        /// 物流编号
        /// </summary>
        public string OriginalNo { get; set; }

        /// <summary>
        /// 发货子单
        /// </summary>
        public DRPLogisicsSku[] SkuList { get; set; }

        #region 第三方平台专用字段
        /// <summary>
        /// 物流运单号
        /// </summary>
        public string LogisticsNo { get; set; }

        /// <summary>
        /// 物流公司名称
        /// </summary>
        public string LogisticsCompanyName { get; set; }

        /// <summary>
        /// 发货渠道编码。当快递公司不存在时此字段可为空
        /// </summary>
        public string ChannelCode { get; set; }

        /// <summary>
        /// 包裹重量,单位"g"
        /// </summary>
        public double Weight { get; set; }
        
        /// <summary>
        /// 物流运费,单位"元"
        /// </summary>
        public double Freight { get; set; }
        
        
        /// <summary>
        /// 包裹申报金额,单位"元"
        /// </summary>
        public double DeclareValue { get; set; }
        #endregion

        #region 本地应用

        /// <summary>
        /// 物流发货状态
        /// </summary>
        public DeliveryStatu DeliveryStatus { get; set; } =  DeliveryStatu.None;
        /// <summary>
        /// 错误信息
        /// </summary>
        public string ErrorMessage { get; set; }
        #endregion
    }
    /// <summary>
    /// 物流运单和原运单信息对比[DRPNo-OriginalNo]
    /// </summary>
    public class DRPLogisicsComparer : IEqualityComparer<DRPLogisics>
    {
        /// <summary>
        /// Two shipments are equal when their LogisticsNo values match, including when both are
        /// null. A null shipment on only one side is unequal.
        /// </summary>
        public bool Equals(DRPLogisics x, DRPLogisics y)
        {
            if (Object.ReferenceEquals(x, y)) return true;
            if (Object.ReferenceEquals(x, null) || Object.ReferenceEquals(y, null))
            {
                return false;
            }

            return x.LogisticsNo == y.LogisticsNo;
        }
        /// <summary>
        /// The hash is taken from LogisticsNo. A null LogisticsNo hashes to 0, and a null
        /// shipment hashes to 0.
        /// </summary>
        public int GetHashCode(DRPLogisics product)
        {
            if (Object.ReferenceEquals(product, null)) return 0;
            //获得要进行比较的属性的哈希值。
            int hashLogisticsNo = product.LogisticsNo == null ? 0 : product.LogisticsNo.GetHashCode();
            return hashLogisticsNo;
        }
    }

    public class DRPLogisicsSku
    {
        /// <summary>
        /// sku
        /// </summary>
        public string SkuCode { get; set; }

        /// <summary>
        /// 发货数量
        /// </summary>
        public int Number { get; set; }

        /// <summary>
        /// 产品图片
        /// </summary>
        public string ProductImage { get; set; }
    }
}
