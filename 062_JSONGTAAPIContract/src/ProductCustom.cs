/*
 * Data-contract record of a product's customs settings: English and Chinese declaration names,
 * customs code, category descriptions, cost, declared price and weight, handling flags, and
 * per-product amount, weight and count. Every property carries DataMember, so each one takes part
 * in data-contract serialization. The class has no logic.
 */
using System;
using System.Runtime.Serialization;

namespace JSON.GTA.Entity
{
    /// <summary>
    /// 产品的报关设置
    /// </summary>
    [Serializable]
    [DataContract]
    public class ProductCustom
    {
        [DataMember]
        public string ProductId { get; set; }

        /// <summary>
        /// 英文报关名
        /// </summary>
        [DataMember]
        public string TradeName { get; set; }

        /// <summary>
        /// 中文报关名
        /// </summary>
        [DataMember]
        public string TradeNameCN { get; set; }

        /// <summary>
        /// 海关编码
        /// </summary>
        [DataMember]
        public string HsCode { get; set; }

        [DataMember]
        public string CustomsTitle { get; set; }

        [DataMember]
        public string CustomsTitleEn { get; set; }

        [DataMember]
        public string CategoryCnDesc { get; set; }

        [DataMember]
        public string CategoryEnDesc { get; set; }

        /// <summary>
        /// 成本价
        /// </summary>
        [DataMember]
        public decimal? CostPrice { get; set; }

        /// <summary>
        /// 申报价格
        /// </summary>
        [DataMember]
        public double? DeclarePrice { get; set; }

        /// <summary>
        /// 申报重量
        /// </summary>
        [DataMember]
        public double? DeclareWeight { get; set; }

        /// <summary>
        /// 含非液体化妆品
        /// </summary>
        [DataMember]
        public bool AneroidMarkup { get; set; }

        /// <summary>
        /// 易碎
        /// </summary>
        [DataMember]
        public bool Breakable { get; set; }

        /// <summary>
        /// 带电池
        /// </summary>
        [DataMember]
        public bool ContainsBattery { get; set; }

        /// <summary>
        /// 纯电池
        /// </summary>
        [DataMember]
        public bool OnlyBattery { get; set; }

        /// <summary>
        /// Unlike the nullable CostPrice, DeclarePrice and DeclareWeight, this and ProductWeight
        /// are non-nullable decimals, so an unset value reads as 0 rather than null.
        /// </summary>
        [DataMember]
        public decimal ProductDeclareAmount { get; set; }

        [DataMember]
        public decimal ProductWeight { get; set; }

        /// <summary>
        /// Plain int count that reads as 0 when it is never set.
        /// </summary>
        [DataMember]
        public int ProductNum { get; set; }
    }
}
