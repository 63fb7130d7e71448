using System;
using Newtonsoft.Json;

namespace JSON.GTA.Wish.Entity
{
    /// <summary>
    /// Wish订单（一个订单为一个变体的购买）
    /// </summary>
    public class WishOrder
    {
        /// <summary>
        /// 构造订单，收件人为空
        /// </summary>
        public WishOrder()
        {
            Receiver = new WishReceiver();
        }

        /// <summary>
        /// 订单ID
        /// </summary>
        public string OrderID { get; set; }

        /// <summary>
        /// 交易ID
        /// </summary>
        public string TransactionID { get; set; }

        /// <summary>
        /// 产品ID
        /// </summary>
        public string ProductID { get; set; }

        /// <summary>
        /// 变体ID
        /// </summary>
        public string VariantID { get; set; }

        /// <summary>
        /// 参考号
        /// </summary>
        public long ReferencenNo { get; set; }

        /// <summary>
        /// 数量
        /// </summary>
        public int Quantity { get; set; }

        /// <summary>
        /// SKU
        /// </summary>
        public string SKU { get; set; }

        /// <summary>
        /// 尺寸
        /// </summary>
        public string Size { get; set; }

        /// <summary>
        /// 颜色
        /// </summary>
        public string Color { get; set; }

        /// <summary>
        /// 线上状态
        /// </summary>
        public WishOrderOnlineState OnlineState { get; set; }

        /// <summary>
        /// 发货时间
        /// </summary>
        public DateTime? ShippingDate { get; set; }

        /// <summary>
        /// 发货备注
        /// </summary>
        public string ShipNote { get; set; }

        /// <summary>
        /// 线上最后更新时间
        /// </summary>
        public DateTime LastUpdate { get; set; }

        /// <summary>
        /// 订单总额
        /// </summary>
        public double OrderTotal { get; set; }

        /// <summary>
        /// 发货期限（天）
        /// </summary>
        public int DaysToFulfill { get; set; }

        /// <summary>
        /// 单价
        /// </summary>
        public double Price { get; set; }

        /// <summary>
        /// 成本
        /// </summary>
        public double Cost { get; set; }

        /// <summary>
        /// 物流供应商
        /// </summary>
        public string ShippingProvider { get; set; }

        /// <summary>
        /// 跟踪号
        /// </summary>
        public string TrackingNumber { get; set; }

        /// <summary>
        /// 运费
        /// </summary>
        public double Shipping { get; set; }

        /// <summary>
        /// 运费成本
        /// </summary>
        public double ShippingCost { get; set; }

        /// <summary>
        /// 产品名称
        /// </summary>
        public string ProductName { get; set; }

        /// <summary>
        /// 产品图片地址
        /// </summary>
        public string ProductImageUrl { get; set; }

        /// <summary>
        /// 下单时间
        /// </summary>
        public DateTime OrderTime { get; set; }

        /// <summary>
        /// 发货详情
        /// </summary>
        public string ShippingDetails { get; set; }

        /// <summary>
        /// 收件人
        /// </summary>
        public WishReceiver Receiver { get; set; }

        /// <summary>
        /// 买家ID
        /// </summary>
        public string BuyerID { get; set; }

        /// <summary>
        /// 退款人
        /// </summary>
        public string RefundedBy { get; set; }

        /// <summary>
        /// 退款原因
        /// </summary>
        public string RefundedReason { get; set; }

        /// <summary>
        /// 退款时间
        /// </summary>
        public DateTime? RefundedTime { get; set; }

        /// <summary>
        /// 是否Wish Express订单
        /// </summary>
        public bool IsWishExpress { get; set; }

        /// <summary>
        /// 是否合并订单
        /// </summary>
        public bool IsCombinedOrder { get; set; }

        /// <summary>
        /// 是否FBW订单
        /// </summary>
        public bool IsFbw { get; set; }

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

        /// <summary>
        /// 返回申报信息的JSON字符串；订单没有申报信息时返回null
        /// </summary>
        public string GetDeclareJson()
        {
            if (DeclarePrice == null && DeclareWeight == null && DeclareCost == null && DeclareTradeName == null && DeclareTradeNameCN == null && DeclareRemark == null)
            {
                return null;
            }
            return JsonConvert.SerializeObject(new ProductDeclare
            {
                SKU = SKU,
                DeclarePrice = DeclarePrice,
                DeclareWeight = DeclareWeight,
                DeclareCost = DeclareCost,
                DeclareTradeName = DeclareTradeName,
                DeclareTradeNameCN = DeclareTradeNameCN,
                DeclareRemark = DeclareRemark
            });
        }

        /// <summary>
        /// 从JSON字符串设置申报信息
        /// </summary>
        /// <param name="json">GetDeclareJson返回的字符串</param>
        public void SetDeclare(string json)
        {
            var declare = JsonConvert.DeserializeObject<ProductDeclare>(json);
            DeclarePrice = declare.DeclarePrice;
            DeclareWeight = declare.DeclareWeight;
            DeclareCost = declare.DeclareCost;
            DeclareTradeName = declare.DeclareTradeName;
            DeclareTradeNameCN = declare.DeclareTradeNameCN;
            DeclareRemark = declare.DeclareRemark;
        }
    }
}
