using System.Collections.ObjectModel;
using JSON.GTA.Entity;

namespace JSON.GTA.Logistics
{
    /// <summary>
    /// 交给物流插件的订单（包裹）：收件人、商品、申报信息、店铺原物流和下单后的新物流。
    /// </summary>
    public class LogisticsOrder2
    {
        /// <summary>
        /// 订单（包裹）号
        /// </summary>
        public string Number { get; set; }

        /// <summary>
        /// 订单所属店铺
        /// </summary>
        public OnlineShop CurrentShop { get; set; }

        /// <summary>
        /// 店铺平台的原始订单（包裹）对象，如速卖通的 OrderPacketInfo
        /// </summary>
        public object Source { get; set; }

        /// <summary>
        /// 备注
        /// </summary>
        public string Remark { get; set; }

        /// <summary>
        /// 收件人
        /// </summary>
        public LogisticsReceiver Receiver { get; set; }

        /// <summary>
        /// 商品
        /// </summary>
        public ReadOnlyCollection<LogisticsProduct2> Products { get; set; }

        /// <summary>
        /// 申报重量
        /// </summary>
        public double DeclareWeight { get; set; }

        /// <summary>
        /// 申报价值
        /// </summary>
        public double DeclareValue { get; set; }

        /// <summary>
        /// 商品数量
        /// </summary>
        public int Quantity { get; set; }

        /// <summary>
        /// 英文品名
        /// </summary>
        public string TradeName { get; set; }

        /// <summary>
        /// 中文品名
        /// </summary>
        public string TradeNameCN { get; set; }

        /// <summary>
        /// 店铺原来的物流方式和跟踪号
        /// </summary>
        public LogisticsResult2 OldLogistics { get; set; }

        /// <summary>
        /// 插件下单成功后的物流结果
        /// </summary>
        public LogisticsResult2 NewLogistics { get; set; }

        /// <summary>
        /// 第三方渠道（已选定的物流渠道）
        /// </summary>
        public LogisticsThirdChannel ThirdChannel { get; set; }

        /// <summary>
        /// 下单提示信息
        /// </summary>
        public string Message { get; set; }

        /// <summary>
        /// 是否已下单
        /// </summary>
        public bool IsSubmited { get; set; }
    }

    /// <summary>
    /// 收件人
    /// </summary>
    public class LogisticsReceiver
    {
        public string Name { get; set; }

        public string Company { get; set; }

        public string Tel { get; set; }

        public string Mobile { get; set; }

        public string Email { get; set; }

        public string Postcode { get; set; }

        /// <summary>
        /// 完整街道地址
        /// </summary>
        public string Street { get; set; }

        /// <summary>
        /// 街道地址第一行
        /// </summary>
        public string Street1 { get; set; }

        /// <summary>
        /// 街道地址第二行
        /// </summary>
        public string Street2 { get; set; }

        public string City { get; set; }

        public string Province { get; set; }

        public Country2 Country { get; set; }
    }

    /// <summary>
    /// 第三方物流渠道
    /// </summary>
    public class LogisticsThirdChannel
    {
        public string ChannelCode { get; set; }

        public string ChannelName { get; set; }
    }
}
