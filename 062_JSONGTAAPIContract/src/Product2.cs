using System;
using System.Runtime.Serialization;

namespace JSON.GTA.API.Contract
{
    /// <summary>
    /// 库存产品的报关信息
    /// </summary>
    [Serializable]
    [DataContract]
    public class Product2
    {
        [DataMember]
        public string Name { get; set; }

        /// <summary>
        /// 英文报关名
        /// </summary>
        [DataMember]
        public string ENDeclareName { get; set; }

        /// <summary>
        /// 中文报关名
        /// </summary>
        [DataMember]
        public string CHDeclareName { get; set; }

        /// <summary>
        /// 海关编码
        /// </summary>
        [DataMember]
        public string CustomsCode { get; set; }

        /// <summary>
        /// 仓位
        /// </summary>
        [DataMember]
        public string Positions { get; set; }

        /// <summary>
        /// 带电池
        /// </summary>
        [DataMember]
        public bool Battery { get; set; }

        /// <summary>
        /// 液体
        /// </summary>
        [DataMember]
        public bool IsLiquid { get; set; }

        /// <summary>
        /// 纯电池
        /// </summary>
        [DataMember]
        public bool IsPureBattery { get; set; }

        /// <summary>
        /// 成本
        /// </summary>
        [DataMember]
        public decimal UnitCost { get; set; }

        [DataMember]
        public double? Weight { get; set; }

        /// <summary>
        /// 申报价值
        /// </summary>
        [DataMember]
        public double? DeclaredValue { get; set; }
    }
}
