namespace JSON.GTA.Wish.Entity
{
    /// <summary>
    /// 按SKU保存的申报信息
    /// </summary>
    public class ProductDeclare
    {
        /// <summary>
        /// SKU
        /// </summary>
        public string SKU { get; set; }

        /// <summary>
        /// 申报价值
        /// </summary>
        public double? DeclarePrice { get; set; }

        /// <summary>
        /// 申报重量
        /// </summary>
        public double? DeclareWeight { get; set; }

        /// <summary>
        /// 申报成本
        /// </summary>
        public double? DeclareCost { get; set; }

        /// <summary>
        /// 申报英文品名
        /// </summary>
        public string DeclareTradeName { get; set; }

        /// <summary>
        /// 申报中文品名
        /// </summary>
        public string DeclareTradeNameCN { get; set; }

        /// <summary>
        /// 申报备注
        /// </summary>
        public string DeclareRemark { get; set; }
    }
}
