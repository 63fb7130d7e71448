using Newtonsoft.Json;

namespace JSON.GTA.DHGate.Entity
{
    /// <summary>
    /// 订单产品
    /// </summary>
    public class DHOrderProduct
    {
        /// <summary>
        /// 构造订单产品
        /// </summary>
        /// <param name="ownerOrder">所属订单</param>
        public DHOrderProduct(DHOrder ownerOrder)
        {
            OwnerOrder = ownerOrder;
        }

        /// <summary>
        /// 所属订单
        /// </summary>
        public DHOrder OwnerOrder { get; private set; }

        /// <summary>
        /// 订单产品内码
        /// </summary>
        public int SeqId { get; set; }

        /// <summary>
        /// 产品ID
        /// </summary>
        public long ProductId { get; set; }

        /// <summary>
        /// 产品编号
        /// </summary>
        public string ProductKey { get; set; }

        /// <summary>
        /// 毛重
        /// </summary>
        public double GrossWeight { get; set; }

        /// <summary>
        /// 图片地址
        /// </summary>
        public string ImageUrl { get; set; }

        /// <summary>
        /// 计量单位ID
        /// </summary>
        public long MeasureId { get; set; }

        /// <summary>
        /// 批数
        /// </summary>
        public long Lots { get; set; }

        /// <summary>
        /// 产品属性
        /// </summary>
        public DHOrderProductAttr[] ProAttrDTOLst { get; set; }

        /// <summary>
        /// 每批数量
        /// </summary>
        public long PackingQuantity { get; set; }

        /// <summary>
        /// 产品折扣
        /// </summary>
        public double ProductDiscount { get; set; }

        /// <summary>
        /// 产品名称
        /// </summary>
        public string ProductName { get; set; }

        /// <summary>
        /// 数量
        /// </summary>
        public int Quantity { get; set; }

        /// <summary>
        /// 运费
        /// </summary>
        public double Shipcost { get; set; }

        /// <summary>
        /// 运输方式
        /// </summary>
        public string ShippingType { get; set; }

        /// <summary>
        /// SKU编码
        /// </summary>
        public string SkuCode { get; set; }

        /// <summary>
        /// 规格
        /// </summary>
        public string Specification { get; set; }

        /// <summary>
        /// 供货价
        /// </summary>
        public double SupplierPrice { get; set; }

        /// <summary>
        /// 目标价
        /// </summary>
        public double TargetPrice { get; set; }

        /// <summary>
        /// 长
        /// </summary>
        public double Length { get; set; }

        /// <summary>
        /// 宽
        /// </summary>
        public double Width { get; set; }

        /// <summary>
        /// 高
        /// </summary>
        public double Height { get; set; }

        /// <summary>
        /// 申报英文品名
        /// </summary>
        public string DeclareTradeName { get; set; }

        /// <summary>
        /// 申报中文品名
        /// </summary>
        public string DeclareTradeNameCN { get; set; }

        /// <summary>
        /// 申报价值
        /// </summary>
        public double? DeclarePrice { get; set; }

        /// <summary>
        /// 申报重量
        /// </summary>
        public double? DeclareWeight { get; set; }

        /// <summary>
        /// 返回申报信息的JSON字符串
        /// </summary>
        public string GetDeclareJson()
        {
            return JsonConvert.SerializeObject(new { DeclareTradeName, DeclareTradeNameCN, DeclarePrice, DeclareWeight });
        }

        /// <summary>
        /// 从JSON字符串设置申报信息
        /// </summary>
        /// <param name="json">GetDeclareJson返回的字符串</param>
        public void SetDeclare(string json)
        {
            var declare = JsonConvert.DeserializeAnonymousType(json, new { DeclareTradeName = "", DeclareTradeNameCN = "", DeclarePrice = (double?)null, DeclareWeight = (double?)null });
            DeclareTradeName = declare.DeclareTradeName;
            DeclareTradeNameCN = declare.DeclareTradeNameCN;
            DeclarePrice = declare.DeclarePrice;
            DeclareWeight = declare.DeclareWeight;
        }
    }
}
