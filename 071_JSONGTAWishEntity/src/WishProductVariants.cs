namespace JSON.GTA.Wish.Entity
{
    /// <summary>
    /// 产品变体
    /// </summary>
    public class WishProductVariants
    {
        /// <summary>
        /// 构造变体
        /// </summary>
        /// <param name="ownerProduct">所属产品</param>
        public WishProductVariants(WishProduct ownerProduct)
        {
            OwnerProduct = ownerProduct;
        }

        /// <summary>
        /// 所属产品
        /// </summary>
        public WishProduct OwnerProduct { get; private set; }

        /// <summary>
        /// 本地变体内码
        /// </summary>
        public long SeqID { get; set; }

        /// <summary>
        /// 线上变体ID
        /// </summary>
        public string VariantsID { get; set; }

        /// <summary>
        /// SKU
        /// </summary>
        public string SKU { get; set; }

        /// <summary>
        /// 颜色
        /// </summary>
        public string Color { get; set; }

        /// <summary>
        /// 尺寸
        /// </summary>
        public string Size { get; set; }

        /// <summary>
        /// 库存
        /// </summary>
        public int Inventory { get; set; }

        /// <summary>
        /// 价格
        /// </summary>
        public double Price { get; set; }

        /// <summary>
        /// 运费
        /// </summary>
        public double ShippingCost { get; set; }

        /// <summary>
        /// 建议零售价
        /// </summary>
        public double Msrp { get; set; }

        /// <summary>
        /// 是否启用
        /// </summary>
        public bool Enabled { get; set; }

        /// <summary>
        /// 最长运送时间（天）
        /// </summary>
        public int ShippingMaxTime { get; set; }

        /// <summary>
        /// 最短运送时间（天）
        /// </summary>
        public int ShippingMinTime { get; set; }

        /// <summary>
        /// 图片是否需要更新
        /// </summary>
        public bool IsUpdateImage { get; set; }

        /// <summary>
        /// 变体是否需要更新
        /// </summary>
        public bool IsUpdateVariants { get; set; }

        /// <summary>
        /// 变体图片
        /// </summary>
        public WishProductImage MainImage { get; set; }

        /// <summary>
        /// 错误信息
        /// </summary>
        public string VariantsErrorMessage { get; set; }
    }
}
