/*
 * Holds declaration and cost reference data for a product: English and Chinese declared names,
 * cost price, declared price and weight, a remark and the last update time. Copy overwrites one
 * instance with the values of another.
 */
using System;

namespace JSON.GTA.Ali.Entity
{
    /// <summary>
    /// 产品的申报、成本参考信息
    /// </summary>
    public class AliProductRefrence
    {
        /// <summary>
        /// 英文申报名
        /// </summary>
        public string TradeName { get; set; }

        /// <summary>
        /// 中文申报名
        /// </summary>
        public string TradeNameCN { get; set; }

        public decimal? CostPrice { get; set; }

        public double? DeclarePrice { get; set; }

        public double? DeclareWeight { get; set; }

        public string Remark { get; set; }

        public DateTime? UpdateTime { get; set; }

        /// <summary>
        /// 复制另一参考信息的全部内容
        /// </summary>
        public void Copy(AliProductRefrence source)
        {
            // Every field, including nulls and UpdateTime, is overwritten from source with no
            // merge. A null source throws a NullReferenceException on this first read.
            this.TradeName = source.TradeName;
            this.TradeNameCN = source.TradeNameCN;
            this.CostPrice = source.CostPrice;
            this.DeclarePrice = source.DeclarePrice;
            this.DeclareWeight = source.DeclareWeight;
            this.Remark = source.Remark;
            this.UpdateTime = source.UpdateTime;
        }
    }
}
