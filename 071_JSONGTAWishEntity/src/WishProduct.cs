using System;

namespace JSON.GTA.Wish.Entity
{
    /// <summary>
    /// Wish产品
    /// </summary>
    public class WishProduct
    {
        /// <summary>
        /// 构造产品，没有变体
        /// </summary>
        public WishProduct()
        {
            Variants = new WishProductVariants[0];
        }

        /// <summary>
        /// 本地产品内码
        /// </summary>
        public long ProductSeqID { get; set; }

        /// <summary>
        /// 线上产品ID
        /// </summary>
        public string ProductID { get; set; }

        /// <summary>
        /// 所属店铺，为null时不属于任何店铺
        /// </summary>
        public WishShop Shop { get; set; }

        /// <summary>
        /// 名称
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// 描述
        /// </summary>
        public string Description { get; set; }

        /// <summary>
        /// 父SKU
        /// </summary>
        public string ParentSku { get; set; }

        /// <summary>
        /// 售出数
        /// </summary>
        public int NumSold { get; set; }

        /// <summary>
        /// 收藏数
        /// </summary>
        public int NumSaves { get; set; }

        /// <summary>
        /// 标签
        /// </summary>
        public string Tags { get; set; }

        /// <summary>
        /// 品牌
        /// </summary>
        public string Brand { get; set; }

        /// <summary>
        /// 落地页地址
        /// </summary>
        public string LandingPageUrl { get; set; }

        /// <summary>
        /// UPC
        /// </summary>
        public string UPC { get; set; }

        /// <summary>
        /// 主图是否需要更新
        /// </summary>
        public bool IsUpdateMainImage { get; set; }

        /// <summary>
        /// 主图
        /// </summary>
        public WishProductImage MainImage { get; set; }

        /// <summary>
        /// 附图是否需要更新
        /// </summary>
        public bool IsUpdateExtraImage { get; set; }

        /// <summary>
        /// 附图
        /// </summary>
        public WishProductImage[] ExtraImage { get; set; }

        /// <summary>
        /// 本地状态
        /// </summary>
        public WSProductLocalStatus ProductLocaStatus { get; set; }

        /// <summary>
        /// 是否启用
        /// </summary>
        public bool IsEnable { get; set; }

        /// <summary>
        /// 图片是否需要更新
        /// </summary>
        public bool IsUpdateImage { get; set; }

        /// <summary>
        /// 本地更新时间
        /// </summary>
        public DateTime LocaUpdateTime { get; set; }

        /// <summary>
        /// 错误信息
        /// </summary>
        public string ProductErrorMessage { get; set; }

        /// <summary>
        /// 审核状态
        /// </summary>
        public ReviewStatusEnum ReviewStatus { get; set; }

        /// <summary>
        /// 运送国家列表
        /// </summary>
        public CountryShipping[] Shippings { get; set; }

        /// <summary>
        /// 运送设置是否修改
        /// </summary>
        public bool ShippingIsChange { get; set; }

        /// <summary>
        /// 运费
        /// </summary>
        public double ShippingCost { get; set; }

        /// <summary>
        /// 最长运送时间（天）
        /// </summary>
        public int ShippingMaxTime { get; set; }

        /// <summary>
        /// 最短运送时间（天）
        /// </summary>
        public int ShippingMinTime { get; set; }

        /// <summary>
        /// 变体
        /// </summary>
        public WishProductVariants[] Variants { get; set; }
    }
}
